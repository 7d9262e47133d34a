/*
 * Carries a user's id, current password, new password and its confirmation for a password change,
 * each marked required for validation.
 */
using System.ComponentModel.DataAnnotations;
namespace TransportadoraWeb.APIs.Auth.Request
{

    public class SenhaRequest
    {
        [Required]
        public int IdUsuario { get; set; }
        [Required]
        public string SenhaAtual { get; set; }

        [Required]
        public string NovaSenha { get; set; }

        [Required]
        public string ConfirmacaoSenha { get; set; }

        /// <summary>
        /// Copies the four arguments straight into the properties, with no checks.
        /// </summary>
        public SenhaRequest(int idUsuario, string senhaAtual, string novaSenha, string confirmacaoSenha)
        {
            IdUsuario = idUsuario;
            SenhaAtual = senhaAtual;
            NovaSenha = novaSenha;
            ConfirmacaoSenha = confirmacaoSenha;
        }
    }
}
