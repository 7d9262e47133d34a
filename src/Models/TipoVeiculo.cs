/*
 * Lookup entity for vehicle kinds, holding an optional name and description plus its Veiculo rows,
 * which the constructor starts as an empty set.
 */
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class TipoVeiculo
{
    public TipoVeiculo()
    {
        Veiculos = new HashSet<Veiculo>();
    }

    public int IdTipoVeiculo { get; set; }

    public string? Nome { get; set; }

    public string? Descricao { get; set; }

    public virtual ICollection<Veiculo> Veiculos { get; set; }
}
