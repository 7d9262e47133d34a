/*
 * Represents one delivery of notas fiscais. It holds an optional route, the delivery's position in
 * that route and a planned date, together with the invoices and status records that point to it.
 * The Display attributes give the labels that views show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.Models;

/// <summary>
/// Entrega de notas fiscais.
/// </summary>
public partial class Entrega
{
    /// <summary>
    /// Sets both collections to empty sets so that a new delivery can be filled with Add without
    /// null checks.
    /// </summary>
    public Entrega()
    {
        NotaFiscals = new HashSet<NotaFiscal>();
        SituacaoEntregas = new HashSet<SituacaoEntrega>();
    }
    
    [Display(Name = "ID")]
    public int IdEntrega { get; set; }
    
    [Display(Name = "ID Rota")]
    public int? IdRota { get; set; }

    [Display(Name = "Ordem")]
    public int? Ordem { get; set; }
    
    [Display(Name = "Data Prevista")]
    [DataType(DataType.Date)]
    public DateTime? DataPrevista { get; set; }

    [Display(Name = "Rota")]
    public virtual Rotum? IdRotaNavigation { get; set; }
    
    [Display(Name = "Notas Fiscais")]
    public virtual ICollection<NotaFiscal> NotaFiscals { get; set; }
    
    [Display(Name = "Situação da Entrega")]
    public virtual ICollection<SituacaoEntrega> SituacaoEntregas { get; set; }
}
