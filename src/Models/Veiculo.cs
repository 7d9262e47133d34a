/*
 * Vehicle entity that also serves as a form model: validation and display attributes supply
 * required fields, error messages and labels, while the constructor starts its Rota, PessoaVeiculo
 * and AgendamentoEntrada collections as empty sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.Models;

public partial class Veiculo
{
    public Veiculo()
    {
        Rota = new HashSet<Rotum>();
        PessoaVeiculoIdVeiculoNavigations = new HashSet<PessoaVeiculo>();
        AgendamentoEntradaIdVeiculoNavigations = new HashSet<AgendamentoEntrada>();
    }

    public int IdVeiculo { get; set; }

    /// <summary>
    /// Required properties are nullable so an empty form can bind, but DataAnnotations validation
    /// reports the given message on null; for strings, Required also rejects empty or whitespace
    /// text by default.
    /// </summary>
    [Required(ErrorMessage = "Tipo de Veículo é obrigatório.")]
    [Display(Name = "Tipo de Veículo")]
    public int? IdTipoVeiculo { get; set; }

    [Required(ErrorMessage = "Modelo é obrigatório.")]
    [Display(Name = "Modelo")]
    public string? Modelo { get; set; }

    /// <summary>
    /// Ano is held as text, so Required checks only presence, not that it is a number or a year.
    /// </summary>
    [Required(ErrorMessage = "Ano é obrigatório.")]
    [Display(Name = "Ano")]
    public string? Ano { get; set; }

    [Required(ErrorMessage = "Placa é obrigatória.")]
    [Display(Name = "Placa")]
    public string? Placa { get; set; }

    [Required(ErrorMessage = "Renavam é obrigatório.")]
    [Display(Name = "Renavam")]
    public string? Renavam { get; set; }

    /// <summary>
    /// Tara and Cubagem are optional whole numbers; their labels give kilograms and cubic metres,
    /// with no range check here.
    /// </summary>
    [Display(Name = "Tara (Kg)")]
    public int? Tara { get; set; }

    [Display(Name = "Cubagem (m³)")]
    public int? Cubagem { get; set; }

    /// <summary>
    /// Non-nullable booleans default to false, so a missing form value leaves both Fechado and
    /// Refrigerado false.
    /// </summary>
    [Display(Name = "Fechado")]
    public bool Fechado { get; set; }

    [Display(Name = "Refrigerado")]
    public bool Refrigerado { get; set; }

    /// <summary>
    /// Creation and exclusion fields carry labels but no Required attribute, and nothing in this
    /// class sets them.
    /// </summary>
    [Display(Name = "Criado em")]
    public DateTime? DataCriacao { get; set; }

    [Display(Name = "Excluído em")]
    public DateTime? DataExclusao { get; set; }

    [Display(Name = "Excluído por")]
    public int? IdUsuarioExclusao { get; set; }

    [Display(Name = "Criado por")]
    public int? IdUsuarioCriacao { get; set; }

    [Display(Name = "Tipo de Veículo")]
    public virtual TipoVeiculo? IdTipoVeiculoNavigation { get; set; }

    [Display(Name = "Criado por")]
    public virtual Usuario? IdUsuarioCriacaoNavigation { get; set; }

    [Display(Name = "Excluído por")]
    public virtual Usuario? IdUsuarioExclusaoNavigation { get; set; }

    public virtual ICollection<Rotum> Rota { get; set; }

    public virtual ICollection<PessoaVeiculo> PessoaVeiculoIdVeiculoNavigations { get; set; }

    public virtual ICollection<AgendamentoEntrada> AgendamentoEntradaIdVeiculoNavigations { get; set; }
}
