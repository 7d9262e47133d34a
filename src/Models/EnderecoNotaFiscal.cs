/*
 * Link between an address and an invoice, with inclusion and deletion stamps; DataInclusao is
 * required, while every other date and user id is optional.
 */
using System;

namespace TransportadoraWeb.Models;

public partial class EnderecoNotaFiscal
{
    public int IdEndereco { get; set; }

    public int IdNotaFiscal { get; set; }

    public DateTime DataInclusao { get; set; }

    public DateTime? DataExclusao { get; set; }

    public int? IdUsuarioInclusao { get; set; }

    public int? IdUsuarioExclusao { get; set; }

    public virtual Endereco IdEnderecoNavigation { get; set; }

    public virtual NotaFiscal IdNotaFiscalNavigation { get; set; }

    public virtual Usuario IdUsuarioExclusaoNavigation { get; set; }

    public virtual Usuario IdUsuarioInclusaoNavigation { get; set; }
}
