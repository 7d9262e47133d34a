/*
 * Carries the body of the profile-image endpoint: the user id and the new image as a base64
 * string.
 */
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.APIs.Auth.Request
{
    public class PerfilRequest
    {
        [Required]
        public int IdUsuario { get; set; }

        [Required]
        public string Imagem { get; set; }

        public PerfilRequest(int idUsuario, string imagem)
        {
            IdUsuario = idUsuario;
            Imagem = imagem;
        }
    }
}
