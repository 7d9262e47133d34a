/*
 * Grants a Funcionalidade to a Perfil and keeps the inclusion and exclusion dates and user ids;
 * the inclusion date is required, while the exclusion fields are nullable.
 */
using System;

namespace TransportadoraWeb.Models;

public partial class PerfilFuncionalidade
{
    public int IdPerfil { get; set; }

    public int IdFuncionalidade { get; set; }

    public int? IdUsuarioInclusao { get; set; }

    public int? IdUsuarioExclusao { get; set; }

    public DateTime DataInclusao { get; set; }

    public DateTime? DataExclusao { get; set; }

    public virtual Funcionalidade IdFuncionalidadeNavigation { get; set; }

    public virtual Perfil IdPerfilNavigation { get; set; }

    public virtual Usuario IdUsuarioExclusaoNavigation { get; set; }

    public virtual Usuario IdUsuarioInclusaoNavigation { get; set; }
}
