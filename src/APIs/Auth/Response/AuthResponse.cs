/*
 * Defines response bodies for the auth endpoints, each deriving from BaseResponse and setting
 * Sucesso through its constructor, plus the token and user payloads nested in them.
 */
using TransportadoraWeb.APIs.Core;

namespace TransportadoraWeb.APIs.Auth.Response
{
    public class AuthResponse : BaseResponse
    {
        public TokenResponse? Token { get; set; }
        public UsuarioResponse? Usuario { get; set; }

        public AuthResponse(bool sucesso)
        {
            Sucesso = sucesso;
        }
    }

    public class PerfilResponse : BaseResponse
    {
        public string Imagem { get; set; }

        public PerfilResponse(bool sucesso)
        {
            Sucesso = sucesso;
        }
    }

    public class SenhaResponse : BaseResponse
    {
        public UsuarioResponse? Usuario { get; set; }

        public SenhaResponse(bool sucesso)
        {
            Sucesso = sucesso;
        }
    }

    public class TokenResponse
    {
        public string Token { get; set; }
        public string Tipo { get; set; }
        /// <summary>
        /// Login always sets this to 5, matching the expiry GerarToken writes into the token.
        /// </summary>
        public int ValidadeEmDias { get; set; }

        public TokenResponse(string token, string tipo, int validadeEmDias)
        {
            Token = token;
            Tipo = tipo;
            ValidadeEmDias = validadeEmDias;
        }
    }

    public class UsuarioResponse
    {
        public int Id { get; set; }
        public int IdPessoa { get; set; }
        public string Nome { get; set; }
        public string Login { get; set; }
        /// <summary>
        /// Null when Login finds the client's DataAlteracao to be current.
        /// </summary>
        public string Senha { get; set; }
        /// <summary>
        /// Login leaves this null under the same rule as Senha, and the password-change response
        /// never sets it.
        /// </summary>
        public byte[]? Imagem { get; set; }
        /// <summary>
        /// Holds the person's last change time, which the client sends back as DataAlteracao on its
        /// next login.
        /// </summary>
        public DateTime? DataAlteracao { get; set; }

        public UsuarioResponse(int id, int idPessoa, string nome, string login, DateTime? dataAlteracao, string? senha, byte[]? imagem = null)
        {
            Id = id;
            IdPessoa = idPessoa;
            Nome = nome;
            Login = login;
            Senha = senha;
            Imagem = imagem;
            DataAlteracao = dataAlteracao;
        }
    }
}
