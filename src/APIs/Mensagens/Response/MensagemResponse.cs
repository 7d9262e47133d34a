/*
 * Returns a success flag from BaseResponse, plus message and conversation ids and a recorded time.
 */
using TransportadoraWeb.APIs.Core;

namespace TransportadoraWeb.APIs.Mensagens.Response
{
    public class MensagemResponse : BaseResponse
    {
        public int IdMensagem { get; set; }

        public int IdConversa { get; set; }

        public DateTime DataGravacao { get; set; }

        /// <summary>
        /// Only Sucesso is set here; the ids stay 0 until assigned.
        /// </summary>
        public MensagemResponse(bool sucesso)
        {
            Sucesso = sucesso;
        }
    }
}
