/*
 * Holds a status description under a Topico; the status history records of schedules, deliveries
 * and notas fiscais refer to it.
 */
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class Situacao
{
    /// <summary>
    /// The collections are marked nullable but start here as empty sets, so they are non-null on a
    /// new instance.
    /// </summary>
    public Situacao()
    {
        this.SituacaoAgendamentoEntrada = new HashSet<SituacaoAgendamentoEntrada>();
        SituacaoEntregas = new HashSet<SituacaoEntrega>();
        SituacaoNotaFiscals = new HashSet<SituacaoNotaFiscal>();
    }

    public int IdSituacao { get; set; }

    public int? IdTopico { get; set; }

    public string? Descricao { get; set; }

    public virtual Topico IdTopicoNavigation { get; set; }

    public virtual ICollection<SituacaoAgendamentoEntrada>? SituacaoAgendamentoEntrada { get; set; }

    public virtual ICollection<SituacaoEntrega>? SituacaoEntregas { get; set; }

    public virtual ICollection<SituacaoNotaFiscal>? SituacaoNotaFiscals { get; set; }
}
