/*
 * Extends BaseResponse with DataAlteracao. The constructor sets only Sucesso, so DataAlteracao and
 * Mensagem keep their defaults until assigned.
 */
using System;
using System.Text.Json;
using TransportadoraWeb.APIs.Core;

namespace TransportadoraWeb.APIs.Entregas.Response
{
    public class EntregaResponse : BaseResponse
    {
        public DateTime DataAlteracao { get; set; }

        public EntregaResponse(bool sucesso)
        {
            Sucesso = sucesso;
        }
    }
}
