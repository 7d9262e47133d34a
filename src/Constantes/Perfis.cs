/*
 * Builds a user's role strings, one per person-to-company link, from the person's role code and
 * the company's first role code, upper-cased and joined by an underscore; the constants are
 * compared with that output.
 */
using TransportadoraWeb.Models;

namespace TransportadoraWeb.Constantes
{
    /// <summary>
    /// Role strings: "&lt;person's Papel.Codigo&gt;_&lt;company's Papel.Codigo&gt;".
    /// </summary>
    public static class Perfis
    {
        public const string ADMINISTRADOR = "ADM";
        public const string ADM_SIS = "ADM_SIS";
        public const string ADM_TDC = "ADM_TDC";

        public static List<string> GetPapeisUsuario(List<PessoaPessoa> pessoaPessoas)
        {
            List<string> papeis = new List<string>();
            foreach (PessoaPessoa pp in pessoaPessoas)
            {
                var papelEmpresa = pp.IdPessoaEmpresaNavigation?.PapelPessoas?.FirstOrDefault()?.IdPapelNavigation.Codigo;
                var papel = pp.IdPapelNavigation?.Codigo;
                // Example: person code "adm" and company code "sis" give "ADM_SIS"; a missing code
                // leaves its side empty, as in "ADM_".
                papeis.Add(papel?.ToUpper() + "_" + papelEmpresa?.ToUpper());
            }
            return papeis;
        }
    }
}
