/*
 * Records one status of an AgendamentoEntrada over a period, with a required start, an optional
 * end, the including user and a comment.
 */
using System;

namespace TransportadoraWeb.Models;

public partial class SituacaoAgendamentoEntrada
{
    public int IdSituacao { get; set; }

    public int IdAgendamentoEntrada { get; set; }

    /// <summary>
    /// Required; if unset, it stays default(DateTime).
    /// </summary>
    public DateTime DataInicio { get; set; }

    public DateTime? DataFim { get; set; }

    public int? IdUsuarioInclusao { get; set; }

    public string? Comentario { get; set; }

    public virtual AgendamentoEntrada IdAgendamentoEntradaNavigation { get; set; }

    public virtual Situacao IdSituacaoNavigation { get; set; }

    public virtual Usuario IdUsuarioInclusaoNavigation { get; set; }
}
