/*
 * Lookup entity for document kinds, holding an optional name and description, its Documento rows,
 * which start as an empty set, and an optional link to a TipoPessoa.
 */
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class TipoDocumento
{
    public TipoDocumento()
    {
        Documentos = new HashSet<Documento>();
    }

    public int IdTipoDocumento { get; set; }

    public string? Nome { get; set; }

    public string? Descricao { get; set; }

    public int? IdTipoPessoa { get; set; }

    public virtual ICollection<Documento> Documentos { get; set; }

    public virtual TipoPessoa? IdTipoPessoaNavigation { get; set; }
}
