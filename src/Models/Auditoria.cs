/*
 * One audited change: the table, column and row id of a value, its old and new text, when, and by
 * which user.
 */
using System;

namespace TransportadoraWeb.Models;

public partial class Auditoria
{
    public int IdAuditoria { get; set; }

    public string Tabela { get; set; }

    public string Coluna { get; set; }

    public int IdObjeto { get; set; }

    public string ValorAntigo { get; set; }

    public string ValorNovo { get; set; }

    public DateTime? DataAlteracao { get; set; }

    public int? IdUsuarioAlteracao { get; set; }

    public virtual Usuario IdUsuarioAlteracaoNavigation { get; set; }
}
