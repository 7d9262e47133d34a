/*
 * Handles account actions: sign-in, sign-out, the signed-in user's own profile and the profile of
 * the company they are working in. Login checks the credentials against the database and resolves
 * which company the user acts for. It then stores the user, that company and the user's roles in
 * the session and issues a cookie principal. The other actions read those three session entries
 * back. Each must therefore run after a successful login in the same session, and Logout clears
 * the entries again. Profile edits save the changes, write an audit entry through Logger and
 * refresh the session copy so later requests see the new data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using TransportadoraWeb.BD;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;

namespace TransportadoraWeb.Controllers
{
    /// <summary>
    /// Every action requires an authenticated user except the two Login actions, which opt out with
    /// AllowAnonymous.
    /// </summary>
    [Authorize]
    public class ContaController : BaseController
    {
        /// <summary>
        /// Database context supplied by dependency injection. Every query and save in this
        /// controller goes through it.
        /// </summary>
        private readonly TransportadoraContext _context;
        public ContaController(TransportadoraContext context)
        {
            _context = context;
        }

        #region Login e logout
        /// <summary>
        /// Shows the login form. The optional flag is passed to the view, which can use it to say
        /// the previous session expired.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        public IActionResult Login(bool? sessaoExpirada)
        {
            ViewData["SessaoExpirada"] = sessaoExpirada;
            return View();
        }

        /// <summary>
        /// Posted login. It may run twice: first without a company, and again with one chosen from
        /// the list shown when the user belongs to several companies.
        /// </summary>
        [AllowAnonymous]
        [HttpPost]
        public IActionResult Login([Bind("Usuario,Senha,Empresa")] LoginView login, bool? sessaoExpirada)
        {
            // Folds a missing flag into false, so the view always gets true or false.
            sessaoExpirada = sessaoExpirada.HasValue && sessaoExpirada.Value;
            // An empty company field becomes 0, meaning no company chosen yet. A non-numeric value
            // makes int.Parse throw.
            int idEmpresa = int.Parse(string.IsNullOrEmpty(login.Empresa) ? "0" : login.Empresa);

            ViewData["SessaoExpirada"] = sessaoExpirada;

            if (!ModelState.IsValid)
            {
                return View(login);
            }

            // The login is compared with dots and dashes removed on both sides. For example,
            // typing 123.456.789-00 matches a stored 12345678900. Users or people marked as
            // deleted (DataExclusao set) are never found.
            Usuario usuario = _context.Usuarios.Include(x => x.IdPessoaNavigation)
                                               .Include(x => x.IdPessoaNavigation.PessoaPessoaIdPessoaColaboradorNavigations)
                                               .FirstOrDefault(x => x.Login.Replace("-", "").Replace(".", "")
                                                                   .Equals(login.Usuario.Replace("-", "").Replace(".", "")) &&
                                                                    x.IdPessoaNavigation.DataExclusao == null &&
                                                                    x.DataExclusao == null);

            if (usuario == null)
            {
                ModelState.AddModelError("Usuario", "Usuário inválido");
                return View(login);
            }

            // The stored value is a hash, so the typed password is hashed with the same function
            // and the two results are compared.
            if (!usuario.Senha.Equals(Funcoes.GeraSenhaHash(login.Senha)))
            {
                ModelState.AddModelError("Senha", "Senha inválida");
                return View(login);
            }

            // Lists the active links between this person and active companies. With idEmpresa 0
            // every company qualifies; otherwise only the chosen one. Links to the SISTEMA company
            // are kept only when the collaborator is ADMINISTRADOR.
            List<PessoaPessoa> empresasUsuario = _context.PessoaPessoas.Include(p => p.IdPessoaEmpresaNavigation)
                                                              .Include("IdPessoaEmpresaNavigation.PapelPessoas.IdPapelNavigation")
                                                              .Include(p => p.IdPapelNavigation)
                                                              .Where(p => p.IdPessoaColaborador == usuario.IdPessoa &&
                                                                          p.DataExclusao == null &&
                                                                          p.IdPessoaEmpresaNavigation.DataExclusao == null &&
                                                                          (idEmpresa == 0 || p.IdPessoaEmpresa == idEmpresa) &&
                                                                          (p.IdPessoaEmpresa != Constantes.Pessoas.SISTEMA ||
                                                                           p.IdPessoaColaborador == Constantes.Pessoas.ADMINISTRADOR))
                                                              .ToList();

            // With more than one company the user must pick one. The form is shown again with a
            // list whose first entry has Id 0, and picking a company sends a non-zero idEmpresa
            // that narrows the query above to that company.
            if (empresasUsuario.Count > 1)
            {
                List<object> empresas = new List<object>();
                empresas.Add(new { Id = 0, Nome = "Selecione a empresa" });
                foreach (PessoaPessoa pp in empresasUsuario)
                {
                    // Labels each company with the name of its first role link not marked deleted.
                    // The label shows empty parentheses when there is none.
                    PapelPessoa papel = pp.IdPessoaEmpresaNavigation.PapelPessoas.FirstOrDefault(pa => pa.DataExclusao == null);
                    var item = new { Id = pp.IdPessoaEmpresa, Nome = $"{pp.IdPessoaEmpresaNavigation.Nome} ({papel?.IdPapelNavigation.Nome})" };
                    empresas.Add(item);
                }
                ViewData["Empresas"] = new SelectList(empresas, "Id", "Nome");

                return View(login);
            }

            // Clears the hash before the user object is written to the session.
            usuario.Senha = null;

            // Busca os papéis do usuário
            List<string> papeis = Constantes.Perfis.GetPapeisUsuario(empresasUsuario);

            // Uses the same filter as the query, so this is the first row of a list that has at
            // most one entry here. With no rows the company is null.
            Pessoa empresa = empresasUsuario.FirstOrDefault(pp => pp.IdPessoaEmpresa != Constantes.Pessoas.SISTEMA || pp.IdPessoaColaborador == Constantes.Pessoas.ADMINISTRADOR)?.IdPessoaEmpresaNavigation;

            // Busca os Claims do usuário
            List<Claim> claims = GetClaimsUsuario(usuario, empresa, papeis);

            // Cria a identidade do usuário
            var identidade = new ClaimsIdentity(claims, "Cookies");
            var principal = new ClaimsPrincipal(identidade);

            // The three session entries are what ImagemPerfil, MeuPerfil and MinhaEmpresa read
            // later. The stored user includes the person navigation loaded by the query above.
            Sessao.Set<Usuario>(HttpContext.Session, Sessao.USUARIO_LOGADO, usuario);
            Sessao.Set<Pessoa>(HttpContext.Session, Sessao.EMPRESA_USUARIO, empresa);
            Sessao.Set<List<string>>(HttpContext.Session, Sessao.PERFIS_USUARIO, papeis);

            // Adiciona o usuário no contexto de segurança da aplicação (logado)
            HttpContext.SignInAsync(principal);

            // Successful logins always land on the Home index of the Administrativo area.
            return RedirectToAction("Index", "Home", new { area = "Administrativo" });
        }

        /// <summary>
        /// Builds the claims for the authentication cookie: login, company id, display name and one
        /// Role claim per role.
        /// </summary>
        private List<Claim> GetClaimsUsuario(Usuario usuario, Pessoa empresa, List<string> papeis)
        {
            // With no company the Empresa claim is "-1". A company with IdPessoa 42 gives "42".
            string idEmpresa = empresa?.IdPessoa.ToString() ?? "-1";
            var claims = new List<Claim>();

            claims.Add(new Claim("username", usuario.Login));
            claims.Add(new Claim("Empresa", idEmpresa));

            // Colocar o login do usuário na claim de nameidentifier
            claims.Add(new Claim(ClaimTypes.NameIdentifier, usuario.Login));

            // Colocar o nome do usuário na claim de name
            claims.Add(new Claim(ClaimTypes.Name, usuario.Nome));

            // Adiciona as roles do usuário
            foreach (string role in papeis)
            {
                // Each role becomes its own Role claim, so role checks can match any of them.
                claims.Add(new Claim(ClaimTypes.Role, role));
            }

            return claims;
        }

        /// <summary>
        /// Signs out of the cookie scheme and then sets the three session entries to null, so
        /// nothing from the previous user stays in the session.
        /// </summary>
        public async Task<IActionResult> Logout()
        {
            await HttpContext.SignOutAsync();
            Sessao.Set<Usuario>(HttpContext.Session, Sessao.USUARIO_LOGADO, null);
            Sessao.Set<Pessoa>(HttpContext.Session, Sessao.EMPRESA_USUARIO, null);
            Sessao.Set<List<string>>(HttpContext.Session, Sessao.PERFIS_USUARIO, null);
            
            return View("Login");
        }
        #endregion

        #region Meu perfil
        /// <summary>
        /// Renders the profile-image partial from the session user's person record, which was
        /// loaded during Login.
        /// </summary>
        [HttpGet]
        public IActionResult ImagemPerfil()
        {
            Usuario usuario = Sessao.Get<Usuario>(HttpContext.Session, Sessao.USUARIO_LOGADO);

            return PartialView(usuario.IdPessoaNavigation);
        }

        /// <summary>
        /// Returns the image for any user id as a string the client can use as an image source. The
        /// default is the URL of a stock icon.
        /// </summary>
        [HttpGet]
        public IActionResult ImagemUsuario(int idUsuario)
        {
            try
            {
                Usuario usuario = _context.Usuarios.Include(u => u.IdPessoaNavigation).FirstOrDefault(u => u.IdUsuario == idUsuario);
                string imagemBase64 = Url.Content("~/images/user/icone-usuario.jpg");

                if (usuario?.IdPessoaNavigation?.Imagem != null)
                { 
                    // Stored bytes are sent as a data URI labelled image/gif, whatever format the
                    // bytes are in.
                    string dadosImagemBase64 = Convert.ToBase64String(usuario?.IdPessoaNavigation?.Imagem);
                    imagemBase64 = String.Format("data:image/gif;base64,{0}", dadosImagemBase64);
                }

                return Ok(imagemBase64);
            }
            catch (Exception)
            {
                // Any exception while loading or encoding returns the base controller's PROBLEMA
                // result instead of an image.
                return PROBLEMA();
            }
        }

        /// <summary>
        /// Shows the signed-in user's own profile. It needs both the user and the company in the
        /// session, because the role shown comes from the link between the two.
        /// </summary>
        public async Task<IActionResult> MeuPerfil(string divPadrao, string mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);
            
            Usuario usuarioLogado = Sessao.Get<Usuario>(HttpContext.Session, Sessao.USUARIO_LOGADO);
            Pessoa empresaUsuario = Sessao.Get<Pessoa>(HttpContext.Session, Sessao.EMPRESA_USUARIO);
            Pessoa pessoa = _context.Pessoas.Include(p => p.IdUsuarioCriacaoNavigation)
                                            .FirstOrDefault(p => p.IdPessoa == usuarioLogado.IdPessoa);
            // The active link between the current company and this person supplies the role
            // (IdPapel and its navigation).
            PessoaPessoa pp = _context.PessoaPessoas.Include(p => p.IdPapelNavigation)
                                                    .Where(p => p.IdPessoaEmpresa == empresaUsuario.IdPessoa &&
                                                                p.IdPessoaColaborador == pessoa.IdPessoa &&
                                                                p.DataExclusao == null).FirstOrDefault();

            // The stored image bytes are converted back into a form-file object so the edit form
            // can display them.
            PessoaFisicaView colaborador = new TransportadoraWeb.Models.PessoaFisicaView()
            {
                Id = pessoa.IdPessoa,
                IdPapel = pp.IdPapel.GetValueOrDefault(),
                Papel = pp.IdPapelNavigation,
                Nome = pessoa.Nome,
                DataNascimento = pessoa.DataOrigem,
                DataCriacao = pessoa.DataCriacao,
                UsuarioCriacao = pessoa.IdUsuarioCriacaoNavigation,
                Imagem = Funcoes.GetFormFile(pessoa.Imagem)
            };

            ViewData["Empresa"] = empresaUsuario;
            ViewData["IdPessoa"] = pessoa.IdPessoa;

            return VIEW(colaborador);
        }

        /// <summary>
        /// Saves the signed-in user's own profile: name, birth date, optional new image and
        /// optional new password.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> MeuPerfil(int? id, PessoaFisicaView colaborador, int? idEmpresa, string divPadrao)
        {
            DIV(divPadrao);
            
            Usuario usuarioLogado = USUARIO_LOGADO();

            // The route id and the form id must match, and both must be the person of the
            // signed-in user. Otherwise the result is NotFound, so no one can edit another
            // person's profile through this action.
            if (id != colaborador.Id)
            {
                return NotFound();
            }

            if (colaborador.Id != usuarioLogado.IdPessoa) 
            {
                return NotFound();
            }

            ViewData["UsuarioEditado"] = false;

            if (ModelState.IsValid)
            {
                Pessoa pessoa = _context.Pessoas.FirstOrDefault(p => p.IdPessoa == colaborador.Id);
                Pessoa pessoaAntiga = _context.Pessoas.FirstOrDefault(p => p.IdPessoa == colaborador.Id);
                // The name is also stored on the user row, so both the person and the user are
                // updated.
                Usuario usuario = _context.Usuarios.FirstOrDefault(u => u.IdPessoa == colaborador.Id && u.DataExclusao == null);

                pessoa.Nome = colaborador.Nome;
                pessoa.DataOrigem = colaborador.DataNascimento;
                // Only the properties flagged IsModified below are written, so other columns of
                // the person are left as they are.
                _context.Pessoas.Attach(pessoa);
                if (colaborador.Imagem != null)
                {
                    byte[] imagemByte = Funcoes.GetBytes(colaborador.Imagem);
                    // New images are compressed before being stored.
                    pessoa.Imagem = Funcoes.CompactaImagem(imagemByte);
                    _context.Entry(pessoa).Property(x => x.Imagem).IsModified = true;
                }
                _context.Entry(pessoa).Property(x => x.Nome).IsModified = true;
                _context.Entry(pessoa).Property(x => x.DataOrigem).IsModified = true;

                usuario.Nome = colaborador.Nome;
                _context.Usuarios.Attach(usuario);
                _context.Entry(usuario).Property(x => x.Nome).IsModified = true;
                // A blank password field keeps the current password. A filled one replaces it with
                // its hash.
                if (!string.IsNullOrEmpty(colaborador.Senha))
                {
                    usuario.Senha = Funcoes.GeraSenhaHash(colaborador.Senha);
                    _context.Entry(usuario).Property(x => x.Senha).IsModified = true;
                }


                PessoaPessoa pp = _context.PessoaPessoas.FirstOrDefault(pp => pp.IdPessoaEmpresa == idEmpresa &&
                                                                              pp.IdPessoaColaborador == colaborador.Id && 
                                                                              pp.DataExclusao == null);

                // The audit entry is written only after the save succeeds, recording the person
                // before and after the change.
                await _context.SaveChangesAsync();
                new Logger(_context, usuarioLogado.IdUsuario).AdicionaPessoa(pessoaAntiga, pessoa);

                // Alterar informações da claim do usuário logado antes de atualizar o usuarioLogado
                usuarioLogado.IdPessoaNavigation.Nome = pessoa.Nome;
                usuarioLogado.IdPessoaNavigation.DataOrigem = pessoa.DataOrigem;
                usuarioLogado.IdPessoaNavigation.Imagem = pessoa.Imagem;
                usuarioLogado.Nome = colaborador.Nome;
                colaborador.Imagem = Funcoes.GetFormFile(pessoa.Imagem);
                ViewData["UsuarioEditado"] = true;

                // The session copy of the user is overwritten so pages that read USUARIO_LOGADO
                // show the new name and image without another login.
                Sessao.Set<Usuario>(HttpContext.Session, Sessao.USUARIO_LOGADO, usuarioLogado);
            }

            // This runs whether or not the model was valid, so the re-rendered form always has the
            // role, company and person id it needs.
            Pessoa empresaUsuario = EMPRESA_USUARIO();

            PessoaPessoa pp2 = _context.PessoaPessoas.Include(p => p.IdPapelNavigation)
                                                    .Where(p => p.IdPessoaEmpresa == empresaUsuario.IdPessoa &&
                                                                p.IdPessoaColaborador == usuarioLogado.IdPessoa &&
                                                                p.DataExclusao == null).FirstOrDefault();
            colaborador.Papel = pp2.IdPapelNavigation;
            Pessoa empresa = _context.Pessoas.Include(e => e.PapelPessoas).FirstOrDefault(e => e.IdPessoa == idEmpresa);
            ViewData["Empresa"] = empresaUsuario;
            ViewData["IdPessoa"] = usuarioLogado.IdPessoa;

            // AJAX requests get only the partial view, so the client can replace part of the page;
            // other requests get the full page.
            if (Request.IsAjaxRequest())
                return PartialView(colaborador);

            return View(colaborador);
        }

        /// <summary>
        /// Shows the profile of the company chosen at login, read from the session.
        /// </summary>
        public async Task<IActionResult> MinhaEmpresa(string divPadrao, string mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);

            Usuario usuarioLogado = USUARIO_LOGADO();
            List<string> perfisSistema = PERFIS_USUARIO();
            Pessoa empresaUsuario = EMPRESA_USUARIO();

            Pessoa pessoa = _context.Pessoas.Include(p => p.IdUsuarioCriacaoNavigation)
                                            .Include(p => p.IdUsuarioExclusaoNavigation)
                                            .Include(p => p.PapelPessoas)
                                            .Include(p => p.Documentos)
                                            .FirstOrDefault(p => p.IdPessoa == empresaUsuario.IdPessoa);

            // Cnpj is taken from the first document of the CNPJ type not marked deleted. It is
            // null if there is none.
            PessoaJuridicaView pessoaJuridica = new TransportadoraWeb.Models.PessoaJuridicaView()
            {
                Id = pessoa.IdPessoa,
                DataAbertura = pessoa.DataOrigem,
                DataCriacao = pessoa.DataCriacao,
                Nome = pessoa.Nome,
                NomeFantasia = pessoa.Apelido,
                Codigo = pessoa.Codigo,
                Imagem = Funcoes.GetFormFile(pessoa.Imagem),
                UsuarioCriacao = pessoa.IdUsuarioCriacaoNavigation,
                Cnpj = pessoa.Documentos.FirstOrDefault(d => d.IdTipoDocumento == Constantes.Tipos.DOCUMENTO_CNPJ && d.DataExclusao == null)?.Codigo,
            };

            // The company's role links go to the view as a list.
            ViewData["PapelPessoas"] = pessoa.PapelPessoas.ToList();

            if (pessoa == null)
            {
                return NotFound();
            }

            return VIEW(pessoaJuridica);
        }

        /// <summary>
        /// Saves the company profile: founding date, legal name, trade name and optional logo.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> MinhaEmpresa(int? id, PessoaJuridicaView pessoaJuridica, string divPadrao, string mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);

            Usuario usuarioLogado = USUARIO_LOGADO();
            List<string> perfisSistema = PERFIS_USUARIO();
            Pessoa empresaUsuario = EMPRESA_USUARIO();

            // Only the company held in the session can be edited. Any other posted id, or no
            // company in the session, gives NotFound.
            if (empresaUsuario == null || pessoaJuridica.Id != empresaUsuario.IdPessoa)
            {
                return NotFound();
            }

            Pessoa pessoa = _context.Pessoas.Include(p => p.IdUsuarioCriacaoNavigation)
                                            .Include(p => p.IdUsuarioExclusaoNavigation)
                                            .FirstOrDefault(p => p.IdPessoa == pessoaJuridica.Id);
            Pessoa pessoaAntiga = _context.Pessoas.FirstOrDefault(p => p.IdPessoa == pessoaJuridica.Id);

            // The creator and deleter navigations are kept aside and cleared, so Attach and the
            // save act on the person row alone.
            Usuario usuarioCriacao = pessoa.IdUsuarioCriacaoNavigation;
            Usuario usuarioExclusao = pessoa.IdUsuarioExclusaoNavigation;

            pessoa.IdUsuarioExclusaoNavigation = null;
            pessoa.IdUsuarioCriacaoNavigation = null;

            // These values are copied before validation, so an invalid post still leaves them on
            // the tracked entity. Only a valid post saves them.
            pessoa.DataOrigem = pessoaJuridica.DataAbertura;
            pessoa.Nome = pessoaJuridica.Nome;
            pessoa.Apelido = pessoaJuridica.NomeFantasia;

            ViewData["EmpresaEditada"] = false;

            if (ModelState.IsValid)
            {
                try
                {
                    _context.Pessoas.Attach(pessoa);
                    _context.Entry(pessoa).Property(x => x.Nome).IsModified = true;
                    _context.Entry(pessoa).Property(x => x.Apelido).IsModified = true;
                    if (pessoaJuridica.Imagem != null)
                    {
                        pessoa.Imagem = Funcoes.GetBytes(pessoaJuridica.Imagem);
                        pessoa.Imagem = Funcoes.CompactaImagem(pessoa.Imagem);
                        _context.Entry(pessoa).Property(x => x.Imagem).IsModified = true;
                    }
                    _context.Entry(pessoa).Property(x => x.DataOrigem).IsModified = true;

                    // On success the action redirects (post-redirect-get) with a success message
                    // in the query string instead of rendering the form.
                    await _context.SaveChangesAsync();
                    new Logger(_context, usuarioLogado.IdUsuario).AdicionaPessoa(pessoaAntiga, pessoa);

                    ViewData["EmpresaEditada"] = true;

                    return RedirectToAction("MinhaEmpresa", "Conta", new
                    {
                        divPadrao = divPadrao,
                        mensagem = MENSAGEM_PARAMETRO(BaseController.TIPO_MSG_SUCESSO, "Empresa alterada com sucesso.")
                    });
                }
                catch (Exception)
                {
                    // A failed save shows an error message and the form is rendered again with the
                    // values the user typed.
                    MENSAGEM_ERRO("Não foi possível alterar a empresa.");
                }
            }

            // The navigations cleared earlier are restored before the form is rendered again.
            pessoa.IdUsuarioExclusaoNavigation = usuarioExclusao;
            pessoa.IdUsuarioCriacaoNavigation = usuarioCriacao;

            return VIEW(pessoaJuridica);
        }
        #endregion
    }
}
