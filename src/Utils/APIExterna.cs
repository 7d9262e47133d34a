/*
 * Looks up an address by CEP through an external JSON service whose URL comes from the Parametros
 * table, and maps the reply onto a new Endereco that is not added to the context.
 */
using Newtonsoft.Json.Linq;
using TransportadoraWeb.BD;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.Models;

namespace TransportadoraWeb.Utils
{
    public class APIExterna
    {
        /// <summary>
        /// Asks the CEP service named by the API_ENDERECO parameter ("url=...;endpoint=&lt;cep&gt;/json;")
        /// for the address of a CEP. Null when the service does not know the CEP.
        /// </summary>
        public static Endereco BuscaEnderecoPorCepViaCep(TransportadoraContext context, string cep)
        {
            // Valor is split into key=value pairs at ';' and at the first '=', so a URL containing
            // '=' survives; First throws when the parameter row is absent.
            var valores = context.Parametros.First(p => p.IdParametro == Parametros.API_ENDERECO).Valor
                                 .Split(';', StringSplitOptions.RemoveEmptyEntries)
                                 .Select(v => v.Split('=', 2))
                                 .ToDictionary(v => v[0], v => v[1]);
            // The endpoint's <cep> placeholder is replaced by the CEP after Funcoes.Numeros, and
            // the result is appended to url.
            string url = valores["url"] + valores["endpoint"].Replace("<cep>", Funcoes.Numeros(cep));

            using var client = new HttpClient();
            var json = JObject.Parse(client.GetStringAsync(url).Result);
            // An "erro" key in the reply means the CEP is unknown.
            if (json["erro"] != null)
            {
                return null;
            }

            return new Endereco
            {
                Cep = (string)json["cep"],
                Logradouro = (string)json["logradouro"],
                Complemento = (string)json["complemento"],
                Bairro = (string)json["bairro"],
                Cidade = (string)json["localidade"],
                Uf = (string)json["uf"],
                Pais = "Brasil"
            };
        }
    }
}
