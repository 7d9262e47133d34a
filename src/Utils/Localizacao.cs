/*
 * Geocodes a postal address through the routing client's HttpAdapter and returns the first match
 * as latitude and longitude, with a status message.
 */
using System.Threading.Tasks;
using TransportadoraWeb.APIs.Roteamento.Client;

namespace TransportadoraWeb.Utils
{
    public class Localizacao
    {
        /// <summary>
        /// When no match is found, Latitude and Longitude stay 0 and only Mensagem is set, so a
        /// miss is told apart from a real point at 0,0 only by the message.
        /// </summary>
        public class Coordenada
        {
            public double Latitude { get; set; }
            public double Longitude { get; set; }
            public string Mensagem { get; set; }
        }

        public static async Task<Coordenada> ObterCoordenada(string logradouro, int numero, string complemento,
                                                string bairro, string cidade, string cep)
        {
            var httpAdapter = new HttpAdapter();
            var geoJsonResponse = await httpAdapter.ObterCoordenadas(logradouro, numero, complemento, bairro, cidade, cep);
            if (geoJsonResponse == null || geoJsonResponse.features.Count == 0) {
                return new Coordenada() {
                    Mensagem = "Endereco nao encontrado!"
                };
            }
            
            // GeoJSON stores coordinates as longitude then latitude, hence index 1 for Latitude
            // and 0 for Longitude; only the first feature is used.
            return new Coordenada() {
                    Latitude = geoJsonResponse.features[0].geometry.coordinates[1],
                    Longitude = geoJsonResponse.features[0].geometry.coordinates[0],
                    Mensagem = "Coordenadas carregadas com sucesso"
                };
        }

    }
}
