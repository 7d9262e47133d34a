/*
 * One route point. The coordinate endpoint copies it into the route body as [Longitude, Latitude],
 * in that order.
 */
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.APIs.Roteamento.Request
{
    public class CoordenadaRequest
    {
        [Required]
        public double Latitude { get; set; }
        [Required]
        public double Longitude { get; set; }

        public CoordenadaRequest(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }
    }
}
