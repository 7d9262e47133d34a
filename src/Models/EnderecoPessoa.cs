/*
 * Links a Pessoa to an Endereco, and records the inclusion and exclusion dates and user ids along
 * with references to the linked objects.
 */
using System;

namespace TransportadoraWeb.Models;

/// <summary>
/// Endereço associada a uma Pessoa.
/// </summary>
public partial class EnderecoPessoa
{
    public int IdEndereco { get; set; }

    public int IdPessoa { get; set; }

    /// <summary>
    /// Unlike the exclusion date, this one is required, so if it is never assigned it stays
    /// 0001-01-01 00:00:00.
    /// </summary>
    public DateTime DataInclusao { get; set; }

    public DateTime? DataExclusao { get; set; }

    public int? IdUsuarioExclusao { get; set; }

    public int? IdUsuarioInclusao { get; set; }

    public virtual Endereco IdEnderecoNavigation { get; set; }

    public virtual Pessoa IdPessoaNavigation { get; set; }

    public virtual Usuario IdUsuarioExclusaoNavigation { get; set; }

    public virtual Usuario IdUsuarioInclusaoNavigation { get; set; }
}
