/*
 * Base for the MVC controllers: helpers put page data into ViewData, carry a page message across a
 * redirect, and read the logged user, its company and its role strings from session. Before every
 * action it checks that an authenticated cookie still has its session user, because cookie and
 * session expire separately. The getters only read the Sessao keys; this class never writes them.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;

namespace TransportadoraWeb.Controllers
{
    /// <summary>
    /// Helpers shared by the MVC controllers: page values for the views, the page message and the
    /// logged user's session values.
    /// </summary>
    public class BaseController : Controller
    {
        /// <summary>
        /// Values for MensagemPagina.Tipo; MENSAGEM_ERRO always uses TIPO_MSG_ERRO.
        /// </summary>
        public const string TIPO_MSG_SUCESSO = "sucesso";
        public const string TIPO_MSG_ERRO = "erro";

        /// <summary>
        /// A sign-in cookie that outlived its session (idle timeout, restart) is signed out and sent
        /// to the login page with the expired-session message.
        /// </summary>
        public override async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
        {
            // Both conditions are needed: an anonymous request has no session user either and must
            // still reach the action.
            if (User.Identity?.IsAuthenticated == true && USUARIO_LOGADO() == null)
            {
                // With no scheme this signs out of the default scheme set in Program, the cookie
                // one, so the stale cookie is dropped before the redirect.
                await HttpContext.SignOutAsync();
                context.Result = RedirectToAction("Login", "Conta", new { area = "", sessaoExpirada = true });
                // Setting Result and returning without calling next skips the action.
                return;
            }
            await next();
        }

        [NonAction]
        public void DIV(string divPadrao)
        {
            ViewData["DivPadrao"] = Funcoes.AjustaDivPadrao(divPadrao);
        }

        /// <summary>
        /// Shows the message that came as the `mensagem` route value (see MENSAGEM_PARAMETRO).
        /// </summary>
        [NonAction]
        public void MENSAGEM(string mensagem)
        {
            // An empty value leaves ViewData["Mensagem"] unset.
            if (!string.IsNullOrEmpty(mensagem))
            {
                ViewData["Mensagem"] = Funcoes.DeserializaObjeto<MensagemPagina>(mensagem);
            }
        }

        [NonAction]
        public string MENSAGEM_PARAMETRO(string tipo, string texto)
        {
            // Counterpart of MENSAGEM: the serialized text goes in a redirect's route values and
            // comes back through MENSAGEM's mensagem argument.
            return Funcoes.SerializaObjeto(new MensagemPagina { Tipo = tipo, Mensagem = texto });
        }

        [NonAction]
        public void MENSAGEM_ERRO(string texto)
        {
            // Same ViewData key as MENSAGEM, set directly, for a message shown by the current
            // response without a redirect.
            ViewData["Mensagem"] = new MensagemPagina { Tipo = TIPO_MSG_ERRO, Mensagem = texto };
        }

        [NonAction]
        public void PESSOA(int? idPessoa)
        {
            ViewData["IdPessoa"] = idPessoa;
        }

        [NonAction]
        public void EMPRESA(Pessoa pessoa)
        {
            ViewData["Empresa"] = pessoa;
        }

        [NonAction]
        public void USUARIO(Usuario usuario)
        {
            ViewData["Usuario"] = usuario;
        }

        [NonAction]
        public Usuario USUARIO_LOGADO()
        {
            return HttpContext.Session.Get<Usuario>(Sessao.USUARIO_LOGADO);
        }

        [NonAction]
        public Pessoa EMPRESA_USUARIO()
        {
            return HttpContext.Session.Get<Pessoa>(Sessao.EMPRESA_USUARIO);
        }

        [NonAction]
        public List<string> PERFIS_USUARIO()
        {
            return HttpContext.Session.Get<List<string>>(Sessao.PERFIS_USUARIO);
        }

        [NonAction]
        public bool ADMIN_SIS()
        {
            // Comparing with true turns a missing role list into false instead of a null-reference
            // error.
            return PERFIS_USUARIO()?.Contains(Perfis.ADM_SIS) == true;
        }

        [NonAction]
        public bool ADMIN_SYSAZA()
        {
            // These roles are matched by literal strings in the same format Perfis builds: person
            // code, underscore, company code.
            return PERFIS_USUARIO()?.Contains("ADM_SYSAZA") == true;
        }

        [NonAction]
        public bool OPERADOR_SYSAZA()
        {
            return PERFIS_USUARIO()?.Contains("OPE_SYSAZA") == true;
        }

        /// <summary>
        /// The action's view, as a partial for an AJAX request.
        /// </summary>
        [NonAction]
        public IActionResult VIEW(object model = null)
        {
            // A partial view is rendered without the layout, so content loaded by script is not
            // wrapped in a second page.
            if (Request.IsAjaxRequest())
                return PartialView(model);

            return View(model);
        }

        [NonAction]
        public IActionResult PROBLEMA(string mensagem = null)
        {
            // Shows the shared Error view with the request's trace identifier and an optional
            // message.
            return View("Error", new ErrorViewModel { RequestId = HttpContext.TraceIdentifier, Mensagem = mensagem });
        }
    }
}
