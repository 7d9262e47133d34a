/*
 * Supplies the option lists for the address screens' UF and country selects as Sigla/Nome pairs.
 * Each call builds a new list, so a caller may sort or change it without affecting what other
 * callers get. The Sigla values line up with what APIExterna puts in an Endereco: it fills Uf with
 * the two-letter code from the CEP service and Pais with "Brasil", matching the items here.
 */
namespace TransportadoraWeb.Constantes
{
    /// <summary>
    /// Items of the UF and country selects of the address screens.
    /// </summary>
    public static class Enderecos
    {
        public class Item
        {
            public string Sigla { get; set; }
            public string Nome { get; set; }
        }

        /// <summary>
        /// All 27 federative units, the Distrito Federal included, ordered by Nome rather than by
        /// Sigla (AM comes after AP).
        /// </summary>
        public static List<Item> LISTA_ESTATOS()
        {
            return new List<Item>
            {
                new Item { Sigla = "AC", Nome = "Acre" },
                new Item { Sigla = "AL", Nome = "Alagoas" },
                new Item { Sigla = "AP", Nome = "Amapá" },
                new Item { Sigla = "AM", Nome = "Amazonas" },
                new Item { Sigla = "BA", Nome = "Bahia" },
                new Item { Sigla = "CE", Nome = "Ceará" },
                new Item { Sigla = "DF", Nome = "Distrito Federal" },
                new Item { Sigla = "ES", Nome = "Espírito Santo" },
                new Item { Sigla = "GO", Nome = "Goiás" },
                new Item { Sigla = "MA", Nome = "Maranhão" },
                new Item { Sigla = "MT", Nome = "Mato Grosso" },
                new Item { Sigla = "MS", Nome = "Mato Grosso do Sul" },
                new Item { Sigla = "MG", Nome = "Minas Gerais" },
                new Item { Sigla = "PA", Nome = "Pará" },
                new Item { Sigla = "PB", Nome = "Paraíba" },
                new Item { Sigla = "PR", Nome = "Paraná" },
                new Item { Sigla = "PE", Nome = "Pernambuco" },
                new Item { Sigla = "PI", Nome = "Piauí" },
                new Item { Sigla = "RJ", Nome = "Rio de Janeiro" },
                new Item { Sigla = "RN", Nome = "Rio Grande do Norte" },
                new Item { Sigla = "RS", Nome = "Rio Grande do Sul" },
                new Item { Sigla = "RO", Nome = "Rondônia" },
                new Item { Sigla = "RR", Nome = "Roraima" },
                new Item { Sigla = "SC", Nome = "Santa Catarina" },
                new Item { Sigla = "SP", Nome = "São Paulo" },
                new Item { Sigla = "SE", Nome = "Sergipe" },
                new Item { Sigla = "TO", Nome = "Tocantins" }
            };
        }

        /// <summary>
        /// A single country; Sigla and Nome are both "Brasil", not a two-letter code.
        /// </summary>
        public static List<Item> LISTA_PAISES()
        {
            return new List<Item>
            {
                new Item { Sigla = "Brasil", Nome = "Brasil" }
            };
        }
    }
}
