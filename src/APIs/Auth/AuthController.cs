/*
 * Serves login, password-change and profile-image endpoints under api/Auth, reading and writing
 * users and people through the Entity Framework context. Login matches a user by login and
 * password, then loads the person's active company links. ObterPapeisUsuario turns each link into
 * a role code, and GerarToken signs a JWT carrying the claims that ObterClaimsUsuario builds.
 * Senha and Perfil stamp the person's DataAlteracao with the current time. Login compares that
 * stamp against the client's copy to decide whether to send the password and image again.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using TransportadoraWeb.APIs.Auth.Config;
using TransportadoraWeb.APIs.Auth.Request;
using TransportadoraWeb.APIs.Auth.Response;
using TransportadoraWeb.BD;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;

namespace TransportadoraWeb.APIs.Auth
{
    /// <summary>
    /// Every action needs a token from the Bearer scheme unless it opts out, as Login does with
    /// AllowAnonymous.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    [Authorize(AuthenticationSchemes = "Bearer")]
    public class AuthController : ControllerBase
    {
        private readonly JwtConfig _jwtConfig;
        private readonly TransportadoraContext _context;

        public AuthController(IOptionsMonitor<JwtConfig> optionsMonitor,
            TransportadoraContext context)
        {
            _context = context;
            // CurrentValue is read once, so each controller instance keeps the JwtConfig values
            // current when it was built.
            _jwtConfig = optionsMonitor.CurrentValue;
        }

        [HttpPost]
        [Route("Login")]
        [AllowAnonymous]
        public async Task<IActionResult> Login([FromBody] AuthRequest request)
        {
            try
            {
                // Missing fields answer 400, while a wrong login or password below answers 200
                // with Sucesso false.
                if (!ModelState.IsValid)
                    return BadRequest(new AuthResponse(false) { Mensagem = "Usuario ou senha nao informados!" });

                // Both sides drop '.', '-' and '/' and trim, so a typed "123.456.789-00" matches a
                // stored "12345678900". If two active rows match, SingleOrDefaultAsync throws and
                // the catch answers 500.
                Usuario? usuario = await _context.Usuarios
                    .Include(x => x.IdPessoaNavigation)
                    .SingleOrDefaultAsync(x => x.Login.Replace(".", "").Replace("-", "").Replace("/", "").Trim() == request.Login.Replace(".", "").Replace("-", "").Replace("/", "").Trim() &&
                        x.Senha == request.Senha && x.DataExclusao == null);

                if (usuario == null)
                    return Ok(new AuthResponse(false) { Mensagem = "Usuario ou senha invalidos!" });

                // Keeps only undeleted links whose company is also undeleted. The string Include
                // loads each company's roles so ObterPapeisUsuario can read their codes.
                var pessoaPessoas = _context.PessoaPessoas
                    .Include(p => p.IdPessoaEmpresaNavigation)
                    .Include("IdPessoaEmpresaNavigation.PapelPessoas.IdPapelNavigation")
                    .Include(p => p.IdPapelNavigation)
                    .Where(p => p.IdPessoaColaborador == usuario.IdPessoa && p.DataExclusao == null && p.IdPessoaEmpresaNavigation.DataExclusao == null)
                    .ToList();

                var papeis = ObterPapeisUsuario(pessoaPessoas);
                var jwt = GerarToken(usuario, papeis);

                // Password and image are sent only when the client gave no DataAlteracao or an
                // older one. For example, client 08:00 against stored 09:00 returns both, while
                // 09:00 or 10:00 returns nulls. The 5 mirrors the five-day expiry set in
                // GerarToken.
                return Ok(new AuthResponse(true)
                {
                    Token = new TokenResponse(jwt, "bearer", 5),
                    Usuario = new UsuarioResponse(usuario.IdUsuario, usuario.IdPessoa.Value, usuario.Nome, usuario.Login, usuario.IdPessoaNavigation.DataAlteracao,
                        request.DataAlteracao.HasValue && !(request.DataAlteracao < usuario.IdPessoaNavigation.DataAlteracao) ? null : usuario.Senha,
                        request.DataAlteracao.HasValue && !(request.DataAlteracao < usuario.IdPessoaNavigation.DataAlteracao) ? null : usuario.IdPessoaNavigation.Imagem),
                    Mensagem = "Usuario autenticado com sucesso!"
                });
            }
            catch (Exception)
            {
                // Any exception, including a null IdPessoa reaching .Value, ends here with a
                // generic message.
                return StatusCode(500, new AuthResponse(false) { Mensagem = "Ocorreu um erro ao tentar processar sua solicacao de login!" });
            }
        }

        [HttpPost]
        [Route("Senha")]
        public async Task<IActionResult> Senha([FromBody] SenhaRequest request)
        {
            try
            {
                if (!ModelState.IsValid)
                    return BadRequest(new SenhaResponse(false) { Mensagem = "Senha atual, nova senha ou confirmacao de senha nao informadas!" });

                Usuario? usuario = await _context.Usuarios
                    .Include(x => x.IdPessoaNavigation)
                    .SingleOrDefaultAsync(x => x.IdUsuario == request.IdUsuario && x.DataExclusao == null);

                if (usuario == null)
                    return Ok(new SenhaResponse(false) { Mensagem = "Este usuario nao esta mais disponivel no sistema!" });

                // The stored password must equal SenhaAtual exactly before the new pair is
                // checked.
                if (usuario.Senha != request.SenhaAtual)
                    return Ok(new SenhaResponse(false) { Mensagem = "Senha atual incorreta!" });

                if (request.NovaSenha != request.ConfirmacaoSenha)
                    return Ok(new SenhaResponse(false) { Mensagem = "Confirmacao de senha incorreta!" });

                usuario.Senha = request.NovaSenha;
                // The new stamp makes the next Login with an older client date return the new
                // password.
                usuario.IdPessoaNavigation.DataAlteracao = DateTime.Now;
                _context.Usuarios.Update(usuario);
                _context.Pessoas.Update(usuario.IdPessoaNavigation);
                // The user and person changes are written in a single SaveChanges call.
                _context.SaveChanges();

                return Ok(new SenhaResponse(true)
                {
                    Mensagem = "Senha alterada com sucesso!",
                    Usuario = new UsuarioResponse(usuario.IdUsuario, usuario.IdPessoa.Value, usuario.Nome, usuario.Login,
                        usuario.IdPessoaNavigation.DataAlteracao, usuario.Senha)
                });
            }
            catch (Exception)
            {
                return StatusCode(500, new SenhaResponse(false) { Mensagem = "Ocorreu um erro ao tentar processar sua solicacao de alteracao de senha!" });
            }
        }

        [HttpPost]
        [Route("Perfil")]
        public async Task<IActionResult> Perfil([FromBody] PerfilRequest request)
        {
            try
            {
                if (!ModelState.IsValid)
                    return BadRequest(new PerfilResponse(false) { Mensagem = "Nao foi possivel validar os dados!" });

                Usuario? usuario = await _context.Usuarios
                    .Include(x => x.IdPessoaNavigation)
                    .SingleOrDefaultAsync(x => x.IdUsuario == request.IdUsuario && x.DataExclusao == null);

                if (usuario == null)
                    return Ok(new PerfilResponse(false) { Mensagem = "Este usuario nao esta mais disponivel no sistema!" });

                // The person is fetched again by IdPessoa, apart from the IdPessoaNavigation
                // already included above.
                Pessoa? pessoa = await _context.Pessoas.SingleOrDefaultAsync(x => x.IdPessoa == usuario.IdPessoa);
                // Text that is not valid base64 makes FromBase64String throw, and the catch
                // answers 500.
                pessoa.Imagem = Convert.FromBase64String(request.Imagem);
                // The stored and returned image is the output of CompactaImagem, not the uploaded
                // bytes.
                pessoa.Imagem = Funcoes.CompactaImagem(pessoa.Imagem);
                // Updating the stamp lets Login send the new image to clients holding an older
                // date.
                pessoa.DataAlteracao = DateTime.Now;
                _context.Pessoas.Update(pessoa);
                _context.SaveChanges();

                return Ok(new PerfilResponse(true) { Imagem = Convert.ToBase64String(pessoa.Imagem), Mensagem = "Imagem de perfil alterada com sucesso!" });
            }
            catch (Exception ex)
            {
                // Unlike the other actions, this 500 body carries the exception message and stack
                // trace.
                return StatusCode(500, new PerfilResponse(false)
                {
                    Mensagem = "Ocorreu um erro ao tentar processar sua solicacao de alteracao de imagem de perfil! Error:" + ex.Message
                        + " stacktrace:" + ex.StackTrace
                });
            }
        }

        /// <summary>
        /// Builds the claims, signs them with HMAC-SHA256 using the ASCII bytes of the configured
        /// secret, and sets expiry five days after the current UTC time. It returns the compact
        /// serialized token.
        /// </summary>
        private string GerarToken(Usuario usuario, List<string> papeis)
        {
            var tokenHandler = new JwtSecurityTokenHandler();
            var key = Encoding.ASCII.GetBytes(_jwtConfig.Secret ?? "");

            var tokenDescriptor = new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(ObterClaimsUsuario(usuario, papeis)),
                Expires = DateTime.UtcNow.AddDays(5),
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(key), SecurityAlgorithms.HmacSha256)
            };

            var token = tokenHandler.CreateToken(tokenDescriptor);
            string jwtToken = tokenHandler.WriteToken(token);

            return jwtToken;
        }

        /// <summary>
        /// Puts the user id and login under the custom types "id" and "usuario", repeats the login
        /// as NameIdentifier and adds the name. It then adds one Role claim per entry in papeis,
        /// keeping duplicates.
        /// </summary>
        private static List<Claim> ObterClaimsUsuario(Usuario usuario, List<string> papeis)
        {
            List<Claim> claims = new List<Claim>()
            {
                new Claim("id", usuario.IdUsuario.ToString()),
                new Claim("usuario", usuario.Login),
            };

            claims.Add(new Claim(ClaimTypes.NameIdentifier, usuario.Login));
            claims.Add(new Claim(ClaimTypes.Name, usuario.Nome));

            foreach (string papel in papeis)
            {
                claims.Add(new Claim(ClaimTypes.Role, papel));
            }

            return claims;
        }

        /// <summary>
        /// Yields one string per link: the link's role code, an underscore, then the company's
        /// first role code, both upper-cased. A missing code leaves its side empty, so role "adm"
        /// with company role "mat" gives "ADM_MAT", and with no company role gives "ADM_".
        /// </summary>
        private static List<string> ObterPapeisUsuario(List<PessoaPessoa> pessoaPessoas)
        {
            List<string> papeis = new List<string>();
            foreach (PessoaPessoa pp in pessoaPessoas)
            {
                // FirstOrDefault takes whichever company role comes first, so any further company
                // roles are ignored.
                var codigoPapelEmpresa = pp.IdPessoaEmpresaNavigation?.PapelPessoas?.FirstOrDefault()?.IdPapelNavigation.Codigo;
                var codigoPapel = pp.IdPapelNavigation?.Codigo;
                papeis.Add(codigoPapel?.ToUpper() + "_" + codigoPapelEmpresa?.ToUpper());
            }
            return papeis;
        }
    }
}
