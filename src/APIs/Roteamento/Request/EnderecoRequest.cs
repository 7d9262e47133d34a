/*
 * Address to geocode; every field except Complemento carries [Required]. Logradouro, Bairro and
 * Cidade are trimmed and get '+' for spaces before the Nominatim query, and Complemento is
 * appended directly after Numero.
 */
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.APIs.Roteamento.Request
{
    public class EnderecoRequest
    {
        [Required]
        public string Logradouro { get; set; }
        [Required]
        public int Numero { get; set; }
        public string Complemento { get; set; }
        [Required]
        public string Bairro { get; set; }
        [Required]
        public string Cidade { get; set; }
        [Required]
        public string Cep { get; set; }

        public EnderecoRequest(string logradouro, int numero, string complemento, string bairro, string cidade, string cep)
        {
            Logradouro = logradouro;
            Numero = numero;
            Complemento = complemento;
            Bairro = bairro;
            Cidade = cidade;
            Cep = cep;
        }
    }
}
