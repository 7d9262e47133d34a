/*
 * Parameter row ids; APIExterna parses the API_ENDERECO row's Valor into the CEP service URL.
 */
namespace TransportadoraWeb.Constantes
{
    public static class Parametros
    {
        public const int API_ENDERECO = 1;
    }
}
