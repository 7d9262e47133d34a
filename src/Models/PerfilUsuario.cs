/*
 * Assigns a Perfil to a Usuario. The Usuario type is referenced three times here: the assigned
 * user, the user who included the link and the user who excluded it, each with its own id field.
 */
using System;

namespace TransportadoraWeb.Models;

/// <summary>
/// Perfil do usuario
/// </summary>
public partial class PerfilUsuario
{
    public int IdPerfil { get; set; }

    public int IdUsuario { get; set; }

    public int? IdUsuarioExclusao { get; set; }

    public int? IdUsuarioInclusao { get; set; }

    public DateTime DataInclusao { get; set; }

    public DateTime? DataExclusao { get; set; }

    public virtual Perfil IdPerfilNavigation { get; set; }

    public virtual Usuario IdUsuarioExclusaoNavigation { get; set; }

    public virtual Usuario IdUsuarioInclusaoNavigation { get; set; }

    public virtual Usuario IdUsuarioNavigation { get; set; }
}
