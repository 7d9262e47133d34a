/*
 * Entity for an entry appointment: which company, driver and vehicle are expected and when, with
 * creation and deletion stamps and its list of status records.
 */
using System;
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class AgendamentoEntrada
{
    /// <summary>
    /// Starting the status collection empty lets a new appointment take status records without a
    /// null check.
    /// </summary>
    public AgendamentoEntrada()
    {
        SituacaoAgendamentoEntrada = new HashSet<SituacaoAgendamentoEntrada>();
    }

    public int IdAgendamentoEntrada { get; set; }

    public DateTime? DataChegadaPrevista { get; set; }

    public DateTime? DataCriacao { get; set; }

    public DateTime? DataEntrega { get; set; }

    public DateTime? DataExclusao { get; set; }

    public int? IdPessoaEmpresa { get; set; }

    public int? IdPessoaMotorista { get; set; }

    public int? IdUsuarioCriacao { get; set; }

    public int? IdUsuarioExclusao { get; set; }

    public int? IdVeiculo { get; set; }

    /// <summary>
    /// Two navigations to Pessoa, one for the company and one for the driver, each tied to its own
    /// Id field.
    /// </summary>
    public virtual Pessoa IdPessoaEmpresaNavigation { get; set; }

    public virtual Pessoa IdPessoaMotoristaNavigation { get; set; }

    public virtual Usuario IdUsuarioCriacaoNavigation { get; set; }

    public virtual Usuario IdUsuarioExclusaoNavigation { get; set; }

    public virtual Veiculo IdVeiculoNavigation { get; set; }

    public virtual ICollection<SituacaoAgendamentoEntrada> SituacaoAgendamentoEntrada { get; set; }
}
