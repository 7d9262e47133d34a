/*
 * Manages the postal addresses shown per person in the web app, with listing, creation, editing,
 * soft deletion and a CEP lookup endpoint. Every action except the lookup first passes its person
 * id, target div and message parameters to inherited base-controller helpers, and every redirect
 * sends them back to Index. Writes take the acting user from the session under USUARIO_LOGADO and
 * stamp audit columns with it. Deletion only sets DataExclusao, and Index filters on that column,
 * so deleted rows stay in the database but disappear from lists.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Authorization;
using TransportadoraWeb.BD;
using TransportadoraWeb.Models;
using Endereco = TransportadoraWeb.Models.Endereco;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.Utils;
using static TransportadoraWeb.Utils.APIExterna;
using static TransportadoraWeb.Utils.Funcoes;
using static TransportadoraWeb.Utils.Sessao;

namespace TransportadoraWeb.Controllers
{
    [Authorize]
    public class EnderecoController : BaseController
    {
        /// <summary>
        /// Request-scoped EF Core context supplied by dependency injection; all queries and saves
        /// in this controller go through it.
        /// </summary>
        private readonly TransportadoraContext _context;

        public EnderecoController(TransportadoraContext context)
        {
            _context = context;
        }

        [Authorize(Roles = "ADM_SIS,ADM_TDC,ADM_TRA,ADM_CLI")]
        public async Task<IActionResult> Index(int? idPessoa, string? divPadrao, string? mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);
            PESSOA(idPessoa);

            // With idPessoa null the person filter is skipped and every non-deleted address is
            // returned; otherwise only addresses linked to that person through EnderecoPessoas are
            // returned, e.g. idPessoa 5 keeps an address only if one of its links has IdPessoa 5.
            var enderecos = await _context.Enderecos
                .Where(e => (idPessoa == null || e.EnderecoPessoas.Any(p => p.IdPessoa == idPessoa)) && e.DataExclusao == null)
                .ToListAsync();

            return VIEW(enderecos);
        }

        public IActionResult Create(int? idPessoa, string? divPadrao, string? mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);
            PESSOA(idPessoa);

            // The state and country dropdowns use Sigla as the posted value and Nome as the
            // visible text.
            ViewData["Estados"] = new SelectList(Enderecos.LISTA_ESTATOS(), "Sigla", "Nome");
            ViewData["Paises"] = new SelectList(Enderecos.LISTA_PAISES(), "Sigla", "Nome");

            return VIEW();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> Create(Endereco endereco, int? idPessoa, string? divPadrao, string? mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);
            PESSOA(idPessoa);

            // When validation fails, the code falls through to rebuild the dropdowns and redisplay
            // the posted address.
            if (ModelState.IsValid)
            {
                try
                {
                    //Usuario
                    var usuario = HttpContext.Session.Get<Models.Usuario>(Sessao.USUARIO_LOGADO);

                    //Endereco
                    endereco.Cep = RemoveCaracteres(endereco.Cep);
                    // The address and its single person link are added as one graph, so one
                    // SaveChangesAsync inserts both; a null idPessoa is stored as person id 0.
                    endereco.EnderecoPessoas = new HashSet<EnderecoPessoa> { new EnderecoPessoa() { IdPessoa = idPessoa ?? 0, DataInclusao = DateTime.Now, IdUsuarioInclusao = usuario.IdUsuario } };
                    endereco.IdUsuarioCriacao = usuario.IdUsuario;
                    endereco.DataCriacao = DateTime.Now;
                    _context.Add(endereco);
                    await _context.SaveChangesAsync();

                    // The success text travels as a query-string parameter, which Index reads back
                    // through MENSAGEM.
                    return RedirectToAction("Index", "Endereco", new { idPessoa, divPadrao, mensagem = MENSAGEM_PARAMETRO(TIPO_MSG_SUCESSO, "Endereço criado com sucesso.") });
                }
                catch (Exception)
                {
                    MENSAGEM_ERRO("Não foi possível criar o endereço.");
                }
            }

            // Dropdowns are rebuilt here because ViewData does not survive the POST that came from
            // the form.
            ViewData["Estados"] = new SelectList(Enderecos.LISTA_ESTATOS(), "Sigla", "Nome");
            ViewData["Paises"] = new SelectList(Enderecos.LISTA_PAISES(), "Sigla", "Nome");

            return VIEW(endereco);
        }

        public async Task<IActionResult> Edit(int? id, int? idPessoa, string? divPadrao, string? mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);
            PESSOA(idPessoa);

            if (id == null || _context.Enderecos == null)
            {
                return NotFound();
            }

            // The creator navigation is loaded so the edit view can use the creating user's data
            // alongside the address.
            var endereco = _context.Enderecos.Include(e => e.IdUsuarioCriacaoNavigation).FirstOrDefault(e => e.IdEndereco == id);
            if (endereco == null)
            {
                return NotFound();
            }

            // The fourth argument preselects the address's current state and country in the
            // dropdowns.
            ViewData["Estados"] = new SelectList(Enderecos.LISTA_ESTATOS(), "Sigla", "Nome", endereco.Uf);
            ViewData["Paises"] = new SelectList(Enderecos.LISTA_PAISES(), "Sigla", "Nome", endereco.Pais);

            return VIEW(endereco);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        [Authorize(Roles = "ADM_SIS,ADM_TDC,ADM_TRA,ADM_CLI")]
        public async Task<IActionResult> Edit(int id, Endereco endereco, int? idPessoa, string? divPadrao, string? mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);
            PESSOA(idPessoa);

            // A route id that differs from the posted IdEndereco is refused before any database
            // work.
            if (id != endereco.IdEndereco)
            {
                return NotFound();
            }

            if (ModelState.IsValid)
            {
                try
                {
                    var usuario = HttpContext.Session.Get<Models.Usuario>(Sessao.USUARIO_LOGADO);
                    // The stored row is read before the update so the logger gets both the old and
                    // the new values.
                    var enderecoAntigo = _context.Enderecos.FirstOrDefault(e => e.IdEndereco == endereco.IdEndereco);
                    // The creator navigation is cleared so Attach does not also take a posted user
                    // object into the context.
                    endereco.IdUsuarioCriacaoNavigation = null;
                    endereco.Cep = RemoveCaracteres(endereco.Cep);

                    // After Attach only the nine properties marked below are written, so creation
                    // and deletion audit columns in the posted model never overwrite the database.
                    _context.Enderecos.Attach(endereco);
                    _context.Entry(endereco).Property(x => x.Logradouro).IsModified = true;
                    _context.Entry(endereco).Property(x => x.Numero).IsModified = true;
                    _context.Entry(endereco).Property(x => x.Complemento).IsModified = true;
                    _context.Entry(endereco).Property(x => x.Cep).IsModified = true;
                    _context.Entry(endereco).Property(x => x.Referencia).IsModified = true;
                    _context.Entry(endereco).Property(x => x.Bairro).IsModified = true;
                    _context.Entry(endereco).Property(x => x.Cidade).IsModified = true;
                    _context.Entry(endereco).Property(x => x.Uf).IsModified = true;
                    _context.Entry(endereco).Property(x => x.Pais).IsModified = true;

                    await _context.SaveChangesAsync();
                    // The change log is written only after the save succeeds; an exception in
                    // either step ends in the error message and the form is shown again.
                    new Logger(_context, usuario.IdUsuario).AdicionaEndereco(enderecoAntigo, endereco);

                    return RedirectToAction("Index", "Endereco", new { idPessoa, divPadrao, mensagem = MENSAGEM_PARAMETRO(TIPO_MSG_SUCESSO, "Endereço alterado com sucesso.") });
                }
                catch (Exception)
                {
                    MENSAGEM_ERRO("Não foi possível alterar o endereço.");
                }
            }

            ViewData["Estados"] = new SelectList(Enderecos.LISTA_ESTATOS(), "Sigla", "Nome", endereco.Uf);
            ViewData["Paises"] = new SelectList(Enderecos.LISTA_PAISES(), "Sigla", "Nome", endereco.Pais);

            return VIEW(endereco);
        }

        [Authorize(Roles = "ADM_SIS,ADM_TDC,ADM_TRA,ADM_CLI")]
        [HttpPost, ActionName("Delete"), ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteConfirmed(int id, int? idPessoa, string? divPadrao, string? mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);
            PESSOA(idPessoa);

            // FindAsync returns null for an unknown id; the action then redirects with an empty
            // message and changes nothing.
            var endereco = await _context.Enderecos.FindAsync(id);

            var mensagemParametro = "";

            if (endereco != null)
            {
                try
                {
                    //Usuario
                    var usuario = HttpContext.Session.Get<Models.Usuario>(Sessao.USUARIO_LOGADO);

                    // Soft delete: only the deletion date and the deleting user are set, and only
                    // those two properties are marked modified.
                    endereco.DataExclusao = DateTime.Now;
                    endereco.IdUsuarioExclusao = usuario.IdUsuario;

                    _context.Enderecos.Attach(endereco);
                    _context.Entry(endereco).Property(x => x.IdUsuarioExclusao).IsModified = true;
                    _context.Entry(endereco).Property(x => x.DataExclusao).IsModified = true;

                    await _context.SaveChangesAsync();

                    mensagemParametro = MENSAGEM_PARAMETRO(TIPO_MSG_SUCESSO, "Endereço excluído com sucesso.");
                }
                catch (Exception)
                {
                    mensagemParametro = MENSAGEM_PARAMETRO(TIPO_MSG_ERRO, "Não foi possível excluir o endereço.");
                }
            }

            // Both success and failure redirect to Index, with the outcome carried in the message
            // parameter.
            return RedirectToAction("Index", "Endereco", new { idPessoa, divPadrao, mensagem = mensagemParametro });
        }

        public async Task<IActionResult> BuscaCep(string cep)
        {
            try
            {
                // The lookup helper is called synchronously; whatever it returns is sent back as a
                // 200 result.
                var endereco = BuscaEnderecoPorCepViaCep(_context, cep);
                return Ok(endereco);
            }
            catch (Exception Erro)
            {
                // Any failure in the lookup becomes a problem response that carries the exception
                // message.
                return Problem(Erro.Message);
            }
        }
    }
}
