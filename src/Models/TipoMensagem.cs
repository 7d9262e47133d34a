/*
 * Lookup entity for message kinds, holding an optional name and description plus its Mensagem
 * rows, which the constructor starts as an empty set.
 */
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class TipoMensagem
{
    public TipoMensagem()
    {
        Mensagems = new HashSet<Mensagem>();
    }

    public int IdTipoMensagem { get; set; }

    public string? Nome { get; set; }

    public string? Descricao { get; set; }

    public virtual ICollection<Mensagem> Mensagems { get; set; }
}
