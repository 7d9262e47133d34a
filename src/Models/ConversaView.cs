/*
 * View model, not an entity: one conversation summarized with the other party, last message,
 * unread count and a vehicle plate.
 */
using System;

namespace TransportadoraWeb.Models
{
    public class ConversaView
    {
        public int Id { get; set; }

        public int IdTipoConversa { get; set; }

        public int IdRota { get; set; }

        public Pessoa Destinatario { get; set; }

        public Mensagem UltimaMensagem { get; set; }

        public int MensagensNaoLidas { get; set; }

        public DateTime DataAtualizacao { get; set; }

        public string Placa { get; set; }
    }
}
