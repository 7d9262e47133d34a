/*
 * Flattens a message for display: id, text and binary content, type id, sender and creation time.
 */
using System;

namespace TransportadoraWeb.Models
{
    public class MensagemView
    {
        public int Id { get; set; }
        public string? ValorTexto { get; set; }
        public byte[]? ValorBinario { get; set; }
        public int? IdTipoMensagem { get; set; }
        public Usuario Remetente { get; set; }
        public DateTime? DataCriacao { get; set; }
    }
}
