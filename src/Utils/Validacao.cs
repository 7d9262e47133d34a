/*
 * Validates document codes into the model state: CPF and CNPJ codes are reduced to digits and
 * checked by length and both check digits; any other type only needs a non-empty code.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using TransportadoraWeb.BD;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.Models;

namespace TransportadoraWeb.Utils
{
    public class Validacao
    {
        /// <summary>
        /// Adds a model error on campo when the code is not a valid document of its type (CPF and
        /// CNPJ by their check digits).
        /// </summary>
        public static void DOCUMENTO(TransportadoraContext context, Documento documento, ModelStateDictionary modelState, string campo)
        {
            string codigo = Funcoes.Numeros(documento.Codigo);

            // A null IdTipoDocumento falls to the default branch, which tests the raw Codigo, not
            // the digits.
            bool valido = documento.IdTipoDocumento switch
            {
                Tipos.DOCUMENTO_CPF => DigitosValidos(codigo, 11),
                Tipos.DOCUMENTO_CNPJ => DigitosValidos(codigo, 14),
                _ => !string.IsNullOrEmpty(documento.Codigo)
            };

            if (!valido)
            {
                modelState.AddModelError(campo, documento.IdTipoDocumento == Tipos.DOCUMENTO_CNPJ ? "CNPJ inválido." : documento.IdTipoDocumento == Tipos.DOCUMENTO_CPF ? "CPF inválido." : "Documento inválido.");
            }
        }

        private static bool DigitosValidos(string codigo, int tamanho)
        {
            // Codes made of one repeated digit are refused outright.
            if (codigo.Length != tamanho || codigo.Distinct().Count() == 1)
            {
                return false;
            }

            // n takes the last two positions; each check digit covers all digits before it, so the
            // second one includes the first.
            for (int n = tamanho - 2; n < tamanho; n++)
            {
                int soma = 0;
                for (int i = 0; i < n; i++)
                {
                    // CPF: pesos n+1 .. 2; CNPJ: pesos 2..9 repetidos da direita para a esquerda.
                    int peso = tamanho == 11 ? n + 1 - i : 2 + (n - 1 - i) % 8;
                    soma += (codigo[i] - '0') * peso;
                }
                int resto = soma % 11;
                // Example, CPF 11144477735: the first sum is 162, 162 % 11 = 8, so the digit is 11
                // - 8 = 3, which matches; remainders 0 and 1 give 0.
                int digito = resto < 2 ? 0 : 11 - resto;
                if (codigo[n] - '0' != digito)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
