/*
 * Models a nota fiscal assigned to an Entrega. It holds the number, series, gross weight and
 * dates, and gives the client and the carrier both as Pessoa ids and as codes. It also holds the
 * invoice's addresses, items and status history. The constructor fills the three collections with
 * empty sets so that a new instance can be filled without null checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TransportadoraWeb.Models;

public partial class NotaFiscal
{
    public NotaFiscal()
    {
        EnderecoNotaFiscals = new HashSet<EnderecoNotaFiscal>();
        Items = new HashSet<Item>();
        SituacaoNotaFiscals = new HashSet<SituacaoNotaFiscal>();
    }
    [Display(Name = "ID NF")]
    public int IdNotaFiscal { get; set; }
    [Display(Name = "ID Entrega")]
    public int? IdEntrega { get; set; }
    [Display(Name = "Número NF")]
    public string? Numero { get; set; }
    [Display(Name = "Cliente")]
    public int? IdPessoaCliente { get; set; }
    [Display(Name = "Código Cliente")]
    public string? CodigoCliente { get; set; }
    [Display(Name = "Série")]
    public string? Serie { get; set; }
    /// <summary>
    /// Stored as an int, so fractional weights cannot be held.
    /// </summary>
    [Display(Name = "Peso Bruto")]
    public int? PesoBrutoTotal { get; set; }
    [Display(Name = "Data Saída")]
    public DateTime? DataSaida { get; set; }
    [Display(Name = "Data Integração")]
    public DateTime? DataIntegracao { get; set; }
    [Display(Name = "Transportadora")]
    public int? IdPessoaTransportadora { get; set; }
    [Display(Name = "Código Transportadora")]
    public string? CodigoTransportadora { get; set; } 
    /// <summary>
    /// NotMapped keeps this out of the database mapping, so it is not loaded with the row; unlike
    /// IdPessoaClienteNavigation, it must be set by hand.
    /// </summary>
    [NotMapped]
    public Pessoa? Cliente { get; set; } 
    /// <summary>
    /// Has no Display attribute, so views label it with the property name.
    /// </summary>
    public string? Estabelecimento { get; set; }
    [Display(Name = "Entrega")]
    public virtual Entrega? IdEntregaNavigation { get; set; }
    [Display(Name = "Cliente")]
    public virtual Pessoa? IdPessoaClienteNavigation { get; set; }
    [Display(Name = "Transportadora")]
    public virtual Pessoa? IdPessoaTransportadoraNavigation { get; set; }
    [Display(Name = "Endereço")]
    public virtual ICollection<EnderecoNotaFiscal> EnderecoNotaFiscals { get; set; }
    [Display(Name = "Qtde de Itens")]
    public virtual ICollection<Item> Items { get; set; }
    [Display(Name = "Situação da Nota Fiscal")]
    public virtual ICollection<SituacaoNotaFiscal> SituacaoNotaFiscals { get; set; }
}
