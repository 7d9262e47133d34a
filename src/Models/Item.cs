/*
 * Describes one line item of a nota fiscal, with its code, description and quantity, plus labels
 * for views.
 */
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.Models;

public partial class Item
{
    [Display(Name = "ID")]
    public int IdItem { get; set; }
    
    [Display(Name = "ID NF")]
    public int? IdNotaFiscal { get; set; }

    /// <summary>
    /// Decimal and nullable, so fractional quantities are allowed and a missing quantity stays
    /// null.
    /// </summary>
    [Display(Name = "Quantidade")]
    public decimal? Quantidade { get; set; }
    
    [Display(Name = "Descrição")]
    public string Descricao { get; set; }

    [Display(Name = "Código")] 
    public string Codigo { get; set; }

    [Display(Name = "Nota Fiscal")]
    public virtual NotaFiscal? IdNotaFiscalNavigation { get; set; }
}
