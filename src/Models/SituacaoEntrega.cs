/*
 * Links an Entrega to a Situacao with a required start, a required sync time, an optional end and
 * the including user.
 */
using System;

namespace TransportadoraWeb.Models;

/// <summary>
/// Situação de uma Entrega em um determinado momento.
/// </summary>
public partial class SituacaoEntrega
{
    public int IdSituacao { get; set; }

    public int IdEntrega { get; set; }

    public DateTime DataInicio { get; set; }

    /// <summary>
    /// Non-nullable, so every record carries a sync time; if it is unset, the value is 0001-01-01.
    /// </summary>
    public DateTime DataSincronizacao { get; set; }

    public DateTime? DataFim { get; set; }

    public int? IdUsuarioInclusao { get; set; }

    public virtual Entrega IdEntregaNavigation { get; set; }

    public virtual Situacao IdSituacaoNavigation { get; set; }

    public virtual Usuario IdUsuarioInclusaoNavigation { get; set; }
}
