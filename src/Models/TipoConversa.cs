/*
 * Lookup entity for conversation kinds, holding an optional name and description plus its Conversa
 * rows, which the constructor starts as an empty set.
 */
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class TipoConversa
{
    public TipoConversa()
    {
        Conversas = new HashSet<Conversa>();
    }

    public int IdTipoConversa { get; set; }

    public string? Nome { get; set; }

    public string? Descricao { get; set; }

    public virtual ICollection<Conversa> Conversas { get; set; }
}
