/*
 * Lookup entity for contact kinds, holding an optional name and description plus its Contato rows,
 * which the constructor starts as an empty set.
 */
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class TipoContato
{
    public TipoContato()
    {
        Contatos = new HashSet<Contato>();
    }

    public int IdTipoContato { get; set; }

    public string? Nome { get; set; }

    public string? Descricao { get; set; }

    public virtual ICollection<Contato> Contatos { get; set; }
}
