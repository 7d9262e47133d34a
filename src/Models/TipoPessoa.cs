/*
 * Lookup entity for person kinds, holding an optional name and description and three collections,
 * of Papel, Pessoa and TipoDocumento rows, that the constructor starts as empty sets.
 */
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class TipoPessoa
{
    public TipoPessoa()
    {
        Papels = new HashSet<Papel>();
        Pessoas = new HashSet<Pessoa>();
        TipoDocumentos = new HashSet<TipoDocumento>();
    }

    public int IdTipoPessoa { get; set; }

    public string? Nome { get; set; }

    public string? Descricao { get; set; }

    public virtual ICollection<Papel> Papels { get; set; }

    public virtual ICollection<Pessoa> Pessoas { get; set; }

    public virtual ICollection<TipoDocumento> TipoDocumentos { get; set; }
}
