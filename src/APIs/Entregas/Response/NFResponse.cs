/*
 * Same shape as EntregaResponse: BaseResponse plus DataAlteracao, with only Sucesso set by the
 * constructor.
 */
using System;
using System.Text.Json;
using TransportadoraWeb.APIs.Core;

namespace TransportadoraWeb.APIs.Entregas.Response
{
    public class NFResponse : BaseResponse
    {
        public DateTime DataAlteracao { get; set; }

        public NFResponse(bool sucesso)
        {
            Sucesso = sucesso;
        }
    }
}
