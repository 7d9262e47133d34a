/*
 * Links a Pessoa to a Veiculo with inclusion and exclusion dates and users.
 */
using System;

namespace TransportadoraWeb.Models;

public partial class PessoaVeiculo
{
    /// <summary>
    /// Required; if left unset, it stays 0001-01-01 00:00:00.
    /// </summary>
    public DateTime DataInclusao { get; set; }
    public int IdVeiculo { get; set; }

    public int IdPessoa { get; set; }

    public DateTime? DataExclusao { get; set; }

    public int? IdUsuarioInclusao { get; set; }

    public int? IdUsuarioExclusao { get; set; }

    /// <summary>
    /// This reference is nullable, while the Pessoa reference below it is not.
    /// </summary>
    public virtual Veiculo? IdVeiculoNavigation { get; set; }

    public virtual Pessoa IdPessoaNavigation { get; set; }

    public virtual Usuario? IdUsuarioExclusaoNavigation { get; set; }

    public virtual Usuario? IdUsuarioInclusaoNavigation { get; set; }
}
