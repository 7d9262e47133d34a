/*
 * Result of a routing call. Latitude and Longitude are set by address lookup, Geometria by route
 * lookup, and whichever is unset stays null.
 */
using TransportadoraWeb.APIs.Core;
using TransportadoraWeb.APIs.Roteamento.Client.Response.OpenRoute;

namespace TransportadoraWeb.APIs.Roteamento.Response
{
    public class RoteamentoResponse : BaseResponse
    {
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public GeometriaOR Geometria { get; set; }

        public RoteamentoResponse(bool sucesso)
        {
            Sucesso = sucesso;
        }
    }
}
