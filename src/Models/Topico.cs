/*
 * Lookup entity for topics, holding an optional name and description plus its Situacao rows, which
 * the constructor starts as an empty set.
 */
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class Topico
{
    public Topico()
    {
        Situacaos = new HashSet<Situacao>();
    }

    public int IdTopico { get; set; }

    public string? Nome { get; set; }

    public string? Descricao { get; set; }

    public virtual ICollection<Situacao> Situacaos { get; set; }
}
