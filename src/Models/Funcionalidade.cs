/*
 * Describes a system feature with a name, description and code, linked to profiles through
 * PerfilFuncionalidade; the constructor starts that link set empty.
 */
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class Funcionalidade
{
    public Funcionalidade()
    {
        PerfilFuncionalidades = new HashSet<PerfilFuncionalidade>();
    }

    public int IdFuncionalidade { get; set; }

    public string? Nome { get; set; }

    public string? Descricao { get; set; }

    public string Codigo { get; set; }

    public virtual ICollection<PerfilFuncionalidade> PerfilFuncionalidades { get; set; }
}
