/*
 * Holds three text values: message, type and title.
 */
namespace TransportadoraWeb.Utils
{
    public class MensagemPagina
    {
        public string Mensagem { get; set; }
        public string Tipo { get; set; }
        public string Titulo { get; set; }
    }
}
