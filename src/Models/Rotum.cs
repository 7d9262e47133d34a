/*
 * Models a vehicle route with its carrier company, vehicle, driver, planned date and code, along
 * with the deliveries on it and its conversations. The constructor starts both collections empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.Models;

/// <summary>
/// Rota de um veículo.
/// </summary>
public partial class Rotum
{
    public Rotum()
    {
        Entregas = new HashSet<Entrega>();
        Conversas = new HashSet<Conversa>();
    }
    
    [Display(Name = "ID")]
    public int IdRota { get; set; }

    /// <summary>
    /// The company id and the driver id both point to Pessoa, which is why Pessoa has a separate
    /// collection for each.
    /// </summary>
    public int? IdPessoaEmpresa { get; set; }

    public int? IdVeiculo { get; set; }

    public int? IdPessoaMotorista { get; set; }

    [Display(Name = "Data Prevista")]
    [DataType(DataType.Date)]
    public DateTime? DataPrevista { get; set; }
    
    [Display(Name = "Código")]
    public string? Codigo { get; set; }

    /// <summary>
    /// Labeled Transportadora in views, although the property refers to the company.
    /// </summary>
    [Display(Name = "Transportadora")]
    public virtual Pessoa? IdPessoaEmpresaNavigation { get; set; }

    [Display(Name = "Motorista")]
    public virtual Pessoa? IdPessoaMotoristaNavigation { get; set; }

    [Display(Name = "Veículo")]
    public virtual Veiculo? IdVeiculoNavigation { get; set; }

    [Display(Name = "Entregas")]
    public virtual ICollection<Entrega> Entregas { get; set; }
    
    public virtual ICollection<Conversa> Conversas { get; set; }
}
