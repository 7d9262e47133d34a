/*
 * Holds the input for a message sent by a user between two participant people, with an optional
 * route id, an integer type code and the text.
 */
using TransportadoraWeb.Models;

namespace TransportadoraWeb.APIs.Mensagens.Request
{
    public class MensagemRequest
    {
        public  int IdUsuarioRemetente { get; set; }

        public  int IdPessoaPrimeiroParticipante { get; set; }

        public int IdPessoaSegundoParticipante { get; set; }

        public int? IdRota { get; set; }

        public int TipoMensagem { get; set; }

        public string ConteudoMensagem { get; set; }

        /// <summary>
        /// Only the content is set here; the ids stay 0 and IdRota stays null until assigned.
        /// </summary>
        public MensagemRequest(string conteudoMensagem)
        {
            this.ConteudoMensagem = conteudoMensagem;
        }
    }
}
