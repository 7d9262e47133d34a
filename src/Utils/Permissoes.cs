/*
 * Decides access from a user's profile strings. BASICA compares the accessed Pessoa with the
 * user's own; BASICA_LISTA_PJ looks only at the profiles and does no prefix check.
 */
using System.Collections.Generic;
using System.Linq;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.Models;

namespace TransportadoraWeb.Utils
{
    public class Permissoes
    {
        public static bool BASICA(List<string> perfis, Pessoa empresaUsuario, Pessoa empresaAcessada)
        {
            // Checked first: with no profile starting with the ADMINISTRADOR prefix, even an
            // ADM_SIS or ADM_TDC entry returns false.
            int totalPerfis = perfis.Where(p => p.StartsWith(Perfis.ADMINISTRADOR)).Count();
            if (totalPerfis == 0)
            {
                return false;
            }

            if (empresaUsuario.IdPessoa == empresaAcessada.IdPessoa)
            {
                return true;
            }

            if (perfis.Contains(Perfis.ADM_SIS))
            {
                return true;
            }

            // ADM_TDC reaches another Pessoa only if one of its roles is PJ_CLIENTE or
            // PJ_TRANSPORTADORA; otherwise the result is false.
            if (perfis.Contains(Perfis.ADM_TDC))
            {
                if (empresaAcessada.PapelPessoas.Any(pp => pp.IdPapel == Papeis.PJ_CLIENTE || pp.IdPapel == Papeis.PJ_TRANSPORTADORA))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool BASICA_LISTA_PJ(List<string> perfis)
        {
            if (perfis.Contains(Perfis.ADM_SIS) || perfis.Contains(Perfis.ADM_TDC))
            {
                return true;
            }
            return false;
        }
    }
}
