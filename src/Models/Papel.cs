/*
 * Describes a role with a name, code and description, optionally bound to a TipoPessoa. Roles are
 * given to people through PapelPessoa and can also qualify person-to-company links in
 * PessoaPessoa.
 */
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class Papel
{
    public Papel()
    {
        PapelPessoas = new HashSet<PapelPessoa>();
        PessoaPessoas = new HashSet<PessoaPessoa>();
    }

    public int IdPapel { get; set; }

    public string? Nome { get; set; }

    public string? Codigo { get; set; }

    public string? Descricao { get; set; }

    public int? IdTipoPessoa { get; set; }

    public virtual TipoPessoa? IdTipoPessoaNavigation { get; set; }

    public virtual ICollection<PapelPessoa> PapelPessoas { get; set; }

    public virtual ICollection<PessoaPessoa> PessoaPessoas { get; set; }
}
