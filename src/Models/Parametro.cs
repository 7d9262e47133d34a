/*
 * Stores a named setting whose name and value are both optional strings.
 */
namespace TransportadoraWeb.Models;

public partial class Parametro
{
    public int IdParametro { get; set; }

    public string? Nome { get; set; }

    public string? Valor { get; set; }
}
