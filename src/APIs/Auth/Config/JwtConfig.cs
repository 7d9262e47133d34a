/*
 * Carries the secret key string for JWT settings as one property.
 */
namespace TransportadoraWeb.APIs.Auth.Config
{
    public class JwtConfig
    {
        public string Secret { get; set; } // Chave secreta
    }
}
