/*
 * Holds the login form input, checked by data annotations, and a slot for the Usuario found for
 * those credentials.
 */
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.Models
{
    public class LoginView
    {
        /// <summary>
        /// Required, so null, empty or whitespace input fails; input over 255 characters fails with
        /// the message given.
        /// </summary>
        [Required]
        [StringLength(255, ErrorMessage = "Usuário não encontrado.")]
        [Display(Name = "Usuário: ")]
        public string? Usuario { get; set; }

        [Required]
        [StringLength(255, ErrorMessage = "Senha inválida.")]
        [Display(Name = "Senha: ")]
        public string? Senha { get; set; }

        [StringLength(255, ErrorMessage = "Empresa inválida.")]
        [Display(Name = "Empresa: ")]
        public string? Empresa { get; set; }

        public Usuario UsuarioValidado { get; set; }

        public LoginView(){ }
    }
}
