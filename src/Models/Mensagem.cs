/*
 * Represents a message in a Conversa: its creator and type, a text value and a binary value, the
 * creation, exclusion and sync dates, and per-user delivery records in MensagemUsuarios.
 */
using System;
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class Mensagem
{
    public int IdMensagem { get; set; }

    public int? IdUsuarioCriacao { get; set; }

    public int? IdUsuarioExclusao { get; set; }

    public int? IdTipoMensagem { get; set; }

    public DateTime? DataCriacao { get; set; }

    public DateTime? DataExclusao { get; set; }

    public string? ValorTexto { get; set; }

    public byte[]? ValorBinario { get; set; }

    /// <summary>
    /// DateOnly keeps only the date, unlike the DateTime fields above it.
    /// </summary>
    public DateOnly? DataSincronizacao { get; set; }

    public int? IdConversa { get; set; }

    public virtual Conversa? IdConversaNavigation { get; set; }

    public virtual TipoMensagem? IdTipoMensagemNavigation { get; set; }

    public virtual Usuario? IdUsuarioCriacaoNavigation { get; set; }

    public virtual Usuario? IdUsuarioExclusaoNavigation { get; set; }

    /// <summary>
    /// Initialized inline, so it is an empty set, not null, on a new message.
    /// </summary>
    public virtual ICollection<MensagemUsuario> MensagemUsuarios { get; set; } = new HashSet<MensagemUsuario>();
}
