/*
 * Extends BaseResponse with no new members. The constructor sets only Sucesso, leaving Mensagem
 * null.
 */
using TransportadoraWeb.APIs.Core;

namespace TransportadoraWeb.APIs.Entregas.Response
{
    public class ListaSituacaoResponse : BaseResponse
    {
        public ListaSituacaoResponse(bool sucesso)
        {
            Sucesso = sucesso;
        }
    }
}
