/*
 * Record tying one Situacao to one NotaFiscal, with start and synchronization times, an optional
 * end time, an optional including user, and navigation properties to all three related rows.
 */
using System;

namespace TransportadoraWeb.Models;

public partial class SituacaoNotaFiscal
{
    public int IdSituacao { get; set; }

    public int IdNotaFiscal { get; set; }

    public int? IdUsuarioInclusao { get; set; }

    public DateTime DataInicio { get; set; }

    public DateTime DataSincronizacao { get; set; }

    public DateTime? DataFim { get; set; }

    public virtual NotaFiscal IdNotaFiscalNavigation { get; set; } = null!;

    public virtual Situacao IdSituacaoNavigation { get; set; } = null!;

    public virtual Usuario? IdUsuarioInclusaoNavigation { get; set; }
}
