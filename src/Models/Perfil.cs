/*
 * Describes an access profile with a name, description, creation data, an active flag and an
 * excluding user. It is linked to features and users through two join sets, which the constructor
 * starts empty.
 */
using System;
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class Perfil
{
    public Perfil()
    {
        PerfilFuncionalidades = new HashSet<PerfilFuncionalidade>();
        PerfilUsuarios = new HashSet<PerfilUsuario>();
    }

    public int IdPerfil { get; set; }

    public string? Nome { get; set; }

    public string? Descricao { get; set; }

    public DateTime? DataCriacao { get; set; }

    public int? IdUsuarioCriacao { get; set; }

    /// <summary>
    /// A nullable bool, so callers must handle null separately from true and false.
    /// </summary>
    public bool? Ativo { get; set; }

    public int? IdUsuarioExclusao { get; set; }

    public virtual Usuario? IdUsuarioCriacaoNavigation { get; set; }

    public virtual Usuario? IdUsuarioExclusaoNavigation { get; set; }

    public virtual ICollection<PerfilFuncionalidade> PerfilFuncionalidades { get; set; }

    public virtual ICollection<PerfilUsuario> PerfilUsuarios { get; set; }
}
