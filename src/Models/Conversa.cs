/*
 * Entity for a conversation, optionally tied to a route, with its participants, its messages and
 * the users who started and ended it.
 */
using System;
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class Conversa
{
    public Conversa()
    {
        // Both collections start empty so participants and messages can be added to a new
        // conversation at once.
        ConversaPessoas = new HashSet<ConversaPessoa>();
        Mensagems = new HashSet<Mensagem>();
    }

    public int IdConversa { get; set; }

    /// <summary>
    /// Holds a Tipos.CONVERSA_* id.
    /// </summary>
    public int? IdTipoConversa { get; set; }

    public int? IdRota { get; set; }

    public DateTime? DataInicio { get; set; }

    public DateTime? DataFim { get; set; }

    public int? IdUsuarioInicio { get; set; }

    public int? IdUsuarioFim { get; set; }

    public virtual Rotum IdRotaNavigation { get; set; }

    public virtual TipoConversa IdTipoConversaNavigation { get; set; }

    public virtual Usuario IdUsuarioFimNavigation { get; set; }

    public virtual Usuario IdUsuarioInicioNavigation { get; set; }

    public virtual ICollection<ConversaPessoa> ConversaPessoas { get; set; }

    public virtual ICollection<Mensagem> Mensagems { get; set; }
}
