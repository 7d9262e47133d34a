/*
 * Geocodes a street address with a Nominatim search and fetches a driving-car route as GeoJSON
 * from a directions endpoint. If the first route endpoint fails, it tries a second one. The
 * constructor builds two HttpClient instances, a plain one and one that also carries an
 * Authorization header. It then reloads the public static URL fields from appsettings.json, so
 * each new instance rewrites them for every instance. Response bodies are read as strings and
 * deserialized with Newtonsoft.Json into the GeoJsonN and GeoJsonOR shapes that the routing
 * controller reads.
 */
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using TransportadoraWeb.APIs.Roteamento.Client.Response.Nominatim;
using TransportadoraWeb.APIs.Roteamento.Client.Response.OpenRoute;
using TransportadoraWeb.Utils;
using System.Text;
using System.Net.Http;

namespace TransportadoraWeb.APIs.Roteamento.Client
{
    public class HttpAdapter
    {
        /// <summary>
        /// Sent as the Authorization header value on client2 only, so only the fallback route call
        /// carries it.
        /// </summary>
        private static readonly string API_KEY = "YOUR_OPENROUTESERVICE_API_KEY";
        public static string URL_NOMINATIM = "https://nominatim.openstreetmap.org/";
        /// <summary>
        /// The constructor replaces URL_NOMINATIM and URL_ROUTE_SERVICE with values from
        /// appsettings. URL_ROUTE_SERVICE_2 keeps its initializer.
        /// </summary>
        public static string URL_ROUTE_SERVICE = "http://dev.routing.example:8880/ors/v2/directions/driving-car/geojson";
        public static string URL_ROUTE_SERVICE_2 = "https://api.openrouteservice.org/v2/directions/driving-car/geojson";
        private readonly HttpClient client;
        private readonly HttpClient client2;

        public HttpAdapter()
        {
            client = new HttpClient();
            client.DefaultRequestHeaders.Add("User-Agent", "Central Logistica Admin Web Server");

            client2 = new HttpClient();
            client2.DefaultRequestHeaders.Add("Authorization", API_KEY);
            client2.DefaultRequestHeaders.Add("User-Agent", "Central Logistica Admin Web Server");
            
            var builder = new ConfigurationBuilder()
                 .SetBasePath(Directory.GetCurrentDirectory())
                 .AddJsonFile("appsettings.json");

            var config = builder.Build();
            // GetValue returns null when OpenRouteService:url is absent, and ToString on that null
            // throws, so this key must exist. Nominatim:url, read through the indexer, yields null
            // instead.
            URL_ROUTE_SERVICE = config.GetSection("OpenRouteService").GetValue(typeof(string), "url").ToString();
            URL_NOMINATIM = config["Nominatim:url"];
        }

        public async Task<GeoJsonN> ObterCoordenadas(string logradouro, int numero, string complemento, string bairro, string cidade, string cep)
        {
            try
            {
                logradouro = logradouro.Trim();
                // The class [' '] matches a space or an apostrophe, so "Rua D'Avila Melo" becomes
                // "Rua+D+Avila+Melo". Other characters go into the URL as they are.
                logradouro = Regex.Replace(logradouro, "[' ']", "+");

                bairro = bairro.Trim();
                bairro = Regex.Replace(bairro, "[' ']", "+");

                cidade = cidade.Trim();
                cidade = Regex.Replace(cidade, "[' ']", "+");

                // Number and complement are joined with no separator. Numero 120, complemento "B"
                // and logradouro "Rua+A" give street=120B+Rua+A, and a null complement gives
                // 120+Rua+A.
                string url = $"{URL_NOMINATIM}search?street={numero}{complemento ?? string.Empty}+{logradouro}&" +
                    $"county={bairro}&city={cidade}&format=geojson";

                HttpResponseMessage response = await client.GetAsync(url);

                response.EnsureSuccessStatusCode();

                string responseBody = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<GeoJsonN>(responseBody);
            }
            catch (HttpRequestException e)
            {
                Console.WriteLine("\nException Caught!");
                Console.WriteLine("Message :{0} ", e.Message);
                throw e;
            }
        }

        public async Task<GeoJsonOR> ObterRotaMapa(GeometriaOR geometria)
        {
            try
            {
                var json = JsonConvert.SerializeObject(geometria);
                var postData = new StringContent(json, Encoding.UTF8, "application/json");

                HttpResponseMessage response = await client.PostAsync(URL_ROUTE_SERVICE, postData);
                response.EnsureSuccessStatusCode();

                string responseBody = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<GeoJsonOR>(responseBody);
            }
            catch (HttpRequestException e)
            {
                // Only an HttpRequestException, including a non-success status from
                // EnsureSuccessStatusCode, reaches this fallback. A JSON error from the first body
                // propagates without it. The same geometry is serialized again and posted through
                // client2.
                try
                {
                    var json = JsonConvert.SerializeObject(geometria);
                    var postData = new StringContent(json, Encoding.UTF8, "application/json");

                    HttpResponseMessage response = await client2.PostAsync(URL_ROUTE_SERVICE_2, postData);
                    response.EnsureSuccessStatusCode();

                    string responseBody = response.Content.ReadAsStringAsync().Result;
                    return JsonConvert.DeserializeObject<GeoJsonOR>(responseBody);
                }
                catch (HttpRequestException e2)
                {
                    // When the fallback also fails, its message is logged, but the exception
                    // rethrown is the one from the first endpoint.
                    Console.WriteLine("\nException Caught!");
                    Console.WriteLine("Message :{0} ", e2.Message);
                    throw e;
                }


            }
        }
    }
}
