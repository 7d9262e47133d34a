/*
 * Common result shape shared by responses: a success flag and a message.
 */
namespace TransportadoraWeb.APIs.Core
{
    public class BaseResponse
    {
        public bool Sucesso { get; set; }

        public string Mensagem { get; set; }
    }
}
