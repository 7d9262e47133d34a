/*
 * Entity for a person's identity document; IdTipoDocumento holds a Tipos.DOCUMENTO_* id, and
 * Validacao.DOCUMENTO checks Codigo according to that type.
 */
using System;

namespace TransportadoraWeb.Models;

public partial class Documento
{
    public int IdDocumento { get; set; }

    public int? IdPessoa { get; set; }

    public int? IdTipoDocumento { get; set; }

    public string Codigo { get; set; }

    public DateTime? DataEmissao { get; set; }

    public string OrgaoEmissor { get; set; }

    public DateTime? DataCriacao { get; set; }

    public DateTime? DataExclusao { get; set; }

    public int? IdUsuarioCriacao { get; set; }

    public int? IdUsuarioExclusao { get; set; }

    public virtual Pessoa IdPessoaNavigation { get; set; }

    public virtual TipoDocumento IdTipoDocumentoNavigation { get; set; }

    public virtual Usuario IdUsuarioCriacaoNavigation { get; set; }

    public virtual Usuario IdUsuarioExclusaoNavigation { get; set; }
}
