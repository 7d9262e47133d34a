/*
 * Links a collaborator Pessoa to a company Pessoa, optionally with the Papel held there, and
 * records the inclusion and exclusion dates and users.
 */
using System;

namespace TransportadoraWeb.Models;

public partial class PessoaPessoa
{
    public DateTime DataInclusao { get; set; }
    /// <summary>
    /// Both ends point to Pessoa, which matches the two PessoaPessoa collections on that class.
    /// </summary>
    public int IdPessoaColaborador { get; set; }

    public int IdPessoaEmpresa { get; set; }

    public DateTime? DataExclusao { get; set; }

    public int? IdUsuarioInclusao { get; set; }

    public int? IdUsuarioExclusao { get; set; }

    public int? IdPapel { get; set; }

    public virtual Papel? IdPapelNavigation { get; set; }

    public virtual Pessoa IdPessoaColaboradorNavigation { get; set; }

    public virtual Pessoa IdPessoaEmpresaNavigation { get; set; }

    public virtual Usuario? IdUsuarioExclusaoNavigation { get; set; }

    public virtual Usuario? IdUsuarioInclusaoNavigation { get; set; }
}
