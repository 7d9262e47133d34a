/*
 * Joins a Pessoa and a Papel, and also records who included or excluded the link and when.
 */
using System;

namespace TransportadoraWeb.Models;

/// <summary>
/// Papel associada a uma pessoa.
/// </summary>
public partial class PapelPessoa
{
    public int IdPessoa { get; set; }

    public int IdPapel { get; set; }

    public int? IdUsuarioInclusao { get; set; }

    public int? IdUsuarioExclcusao { get; set; }

    /// <summary>
    /// Required; if it is never set, it keeps default(DateTime), which is 0001-01-01 00:00:00.
    /// </summary>
    public DateTime DataInclusao { get; set; }

    public DateTime? DataExclusao { get; set; }

    public virtual Papel IdPapelNavigation { get; set; }

    public virtual Pessoa IdPessoaNavigation { get; set; }

    public virtual Usuario IdUsuarioExclcusaoNavigation { get; set; }

    public virtual Usuario IdUsuarioInclusaoNavigation { get; set; }
}
