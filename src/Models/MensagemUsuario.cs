/*
 * Holds the per-user state of a message: when it was delivered and when it was read, and a
 * deletion flag that can be true, false or null.
 */
using System;

namespace TransportadoraWeb.Models;

public partial class MensagemUsuario
{
    public int IdMensagem { get; set; }

    public DateTime? LidaEm { get; set; }

    public bool? Excluida { get; set; }

    public DateTime? EntregueEm { get; set; }

    public int IdUsuario { get; set; }

    public virtual Mensagem IdMensagemNavigation { get; set; }

    public virtual Usuario IdUsuarioNavigation { get; set; }
}
