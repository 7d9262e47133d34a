/*
 * Extends BaseResponse with a list of Rotum and DataConsulta. The constructor sets only Sucesso,
 * so Rotas stays null and DataConsulta stays DateTime.MinValue until assigned.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using TransportadoraWeb.APIs.Core;
using TransportadoraWeb.Models;

namespace TransportadoraWeb.APIs.Entregas.Response
{
    public class RotasResponse : BaseResponse
    {
        public List<Rotum> Rotas { get; set; }
        public DateTime DataConsulta { get; set; }

        public RotasResponse(bool sucesso)
        {
            Sucesso = sucesso;
        }
    }
}
