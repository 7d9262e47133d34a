/*
 * MVC controller for the contacts of a person: it lists, creates, edits and soft-deletes Contato
 * rows through TransportadoraContext. Each action first passes divPadrao, mensagem and idPessoa to
 * DIV, MENSAGEM and PESSOA from BaseController, and the redirects send idPessoa and divPadrao back
 * to Index. Deletion never removes a row; it stamps DataExclusao and IdUsuarioExclusao, and Index
 * hides every row whose DataExclusao is set. Writes take the acting user from the session key
 * Sessao.USUARIO_LOGADO, and edit and delete then pass the old and new contact to
 * Logger.AdicionaContato.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Authorization;
using TransportadoraWeb.BD;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;
using static Microsoft.EntityFrameworkCore.DbLoggerCategory;
using System.Data;

namespace TransportadoraWeb.Controllers
{
    [Authorize]
    public class ContatoController : BaseController
    {

       private readonly TransportadoraContext _context;

        public ContatoController( TransportadoraContext context )
        {
            _context = context;
        }

        // GET: Contato
        [Authorize( Roles = "ADM_SIS,ADM_TDC,ADM_TRA,ADM_CLI" )]
        public async Task<IActionResult> Index( int? idPessoa, string? divPadrao, string? mensagem )
        {
            DIV( divPadrao );
            MENSAGEM( mensagem );
            PESSOA( idPessoa );

            // A null idPessoa lists the contacts of all persons, while idPessoa 7 keeps only rows
            // with IdPessoa 7; in both cases soft-deleted rows are left out.
            var contatos = _context.Contatos
                                  .Include( c => c.IdPessoaNavigation )
                                  .Include( c => c.IdTipoContatoNavigation )
                                  .Include( c => c.IdUsuarioCriacaoNavigation )
                                  .Where( c => ( idPessoa == null || c.IdPessoa == idPessoa ) && c.DataExclusao == null );

            return VIEW(await contatos.ToListAsync());
        }

        public IActionResult Create( int? idPessoa, string? divPadrao, string? mensagem )
        {
            DIV( divPadrao );
            MENSAGEM( mensagem );
            PESSOA( idPessoa );

            // The type drop-down lists every TipoContatos row, using IdTipoContato as the value
            // and Nome as the text.
            ViewData["IdTipoContato"] = new SelectList( _context.TipoContatos, "IdTipoContato", "Nome" );
            return VIEW();
        }

        // POST: Contato/Create
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> Create( Contato contato, int? idPessoa, string? divPadrao, string? mensagem )
        {

            DIV( divPadrao );
            MENSAGEM( mensagem );
            PESSOA( idPessoa );

            if ( ModelState.IsValid )
            {
                try
                {
                    // The creator and creation time are set here on the server, so any values the
                    // form posted for them are replaced.
                    Usuario? usu = Sessao.Get<Usuario>(HttpContext.Session, Sessao.USUARIO_LOGADO);

                    contato.IdUsuarioCriacao = usu.IdUsuario;
                    contato.DataCriacao = DateTime.Now;

                    _context.Add( contato );
                    await _context.SaveChangesAsync();
                    // After saving, the redirect goes to the person stored on the new contact,
                    // with a success message built by MENSAGEM_PARAMETRO.
                    return RedirectToAction( "Index", "Contato", new { idPessoa = contato.IdPessoa, divPadrao, mensagem = MENSAGEM_PARAMETRO( TIPO_MSG_SUCESSO, "Contato criado com sucesso." ) } );
                }
                catch ( Exception )
                {
                    MENSAGEM_ERRO( "Não foi possível alterar o contato." );
                }
            }
            // Reached when validation fails or saving throws; the drop-down is rebuilt because
            // ViewData does not survive into the re-rendered form.
            ViewData["IdTipoContato"] = new SelectList( _context.TipoContatos, "IdTipoContato", "Nome" );

            return VIEW();
        }


        public async Task<IActionResult> Edit( int? id, int? idPessoa, string? divPadrao, string? mensagem )
        {
            DIV( divPadrao );
            MENSAGEM( mensagem );
            PESSOA( idPessoa );

            // Both a missing id and an id with no matching row produce NotFound.
            if ( id == null || _context.Contatos == null )
            {
                return NotFound();
            }

            // The creator navigation is loaded so the edit view can show who created the contact.
            Contato? contato = _context.Contatos
                .Include( c => c.IdUsuarioCriacaoNavigation )
                .FirstOrDefault( c => c.IdContato == id );
            if ( contato == null )
            {
                return NotFound();
            }
            ViewData["IdTipoContato"] = new SelectList( _context.TipoContatos, "IdTipoContato", "Nome", contato.IdTipoContato );
            return VIEW( contato );
        }

        // POST: Contato/Edit/5
        [HttpPost]
        [ValidateAntiForgeryToken]
        [Authorize( Roles = "ADM_SIS,ADM_TDC,ADM_TRA,ADM_CLI" )]
        public async Task<IActionResult> Edit( int id, Contato contato, int? idPessoa, string? divPadrao, string? mensagem )
        {
            DIV( divPadrao );
            MENSAGEM( mensagem );
            PESSOA( idPessoa );

            // The id from the route must equal the IdContato in the posted body, or the request
            // ends in NotFound.
            if ( id != contato.IdContato )
            {
                return NotFound();
            }


            
            // Kept so the creator can be put back on the model when the form is shown again after
            // a failure.
            var usuarioCriacao = contato.IdUsuarioCriacaoNavigation;

            if ( ModelState.IsValid )
            {
                try
                {
                    Usuario? usu = Sessao.Get<Usuario>(HttpContext.Session, Sessao.USUARIO_LOGADO);
                    // The stored row is read before the posted entity is attached, so the logger
                    // can receive both the old and the new values.
                    Contato? contatoAntigo = _context.Contatos.FirstOrDefault( c => c.IdContato == contato.IdContato );
                    // Attach walks navigation properties, so clearing this stops the posted
                    // Usuario graph from being tracked together with the contact.
                    contato.IdUsuarioCriacaoNavigation = null;

                    _context.Contatos.Attach( contato );
                    // Only Nome, Contato1 and IdTipoContato are marked modified, so the UPDATE
                    // writes just these three columns and every other posted field is left as
                    // stored.
                    _context.Entry( contato ).Property( x => x.Nome ).IsModified = true;
                    _context.Entry( contato ).Property( x => x.Contato1 ).IsModified = true;

                    _context.Entry( contato ).Property( x => x.IdTipoContato ).IsModified = true;

                    await _context.SaveChangesAsync();
                    new Logger( _context, usu.IdUsuario ).AdicionaContato( contatoAntigo, contato );
                    return RedirectToAction( "Index", "Contato", new { idPessoa = contato.IdPessoa, divPadrao, mensagem = MENSAGEM_PARAMETRO( TIPO_MSG_SUCESSO, "Contato alterado com sucesso." ) } );
                }
                catch ( DbUpdateConcurrencyException )
                {
                    MENSAGEM_ERRO( "Não foi possível alterar o contato." );
                }
            }
            // Restores the navigation that was cleared before the attach, so the re-rendered view
            // still has the creator.
            contato.IdUsuarioCriacaoNavigation = usuarioCriacao;

            ViewData["IdTipoContato"] = new SelectList( _context.TipoContatos, "IdTipoContato", "Nome", contato.IdTipoContato );
            return VIEW( contato );
        }

        // POST: Contato/Delete/5
        [HttpPost, ActionName( "Delete" )]
        [ValidateAntiForgeryToken]
        [Authorize( Roles = "ADM_SIS,ADM_TDC,ADM_TRA,ADM_CLI" )]
        public async Task<IActionResult> DeleteConfirmed( int id, int? idPessoa, string? divPadrao, string? mensagem )
        {
            DIV( divPadrao );
            MENSAGEM( mensagem );
            PESSOA( idPessoa );

            string msg = "";
            Contato? contatoAntigo = _context.Contatos.FirstOrDefault( c => c.IdContato == id );
            // When no row has this id, contato stays null, nothing is saved, and msg remains
            // empty.
            var contato = await _context.Contatos.FindAsync( id );
            if ( contato != null )
            {
                try
                {
                    Usuario? usu = Sessao.Get<Usuario>(HttpContext.Session, Sessao.USUARIO_LOGADO);

                    // Soft delete: the row stays in the table, and Index filters it out by
                    // DataExclusao.
                    contato.DataExclusao = DateTime.Now;
                    contato.IdUsuarioExclusao = usu.IdUsuario;

                    _context.Contatos.Attach( contato );

                    // Only the two deletion columns are flagged, so the UPDATE touches just these
                    // fields.
                    _context.Entry( contato ).Property( x => x.IdUsuarioExclusao ).IsModified = true;
                    _context.Entry( contato ).Property( x => x.DataExclusao ).IsModified = true;

                    await _context.SaveChangesAsync();
                    new Logger( _context, usu.IdUsuario ).AdicionaContato( contatoAntigo, contato );
                    msg = MENSAGEM_PARAMETRO( TIPO_MSG_SUCESSO, "Contato excluído com sucesso." );
                }
                catch ( Exception )
                {
                    msg = MENSAGEM_PARAMETRO( TIPO_MSG_ERRO, "Não foi possível alterar o contato." );
                }
            }

            // When the contact exists, the redirect uses its own IdPessoa; otherwise it falls back
            // to the idPessoa from the request.
            return RedirectToAction( "Index", "Contato", new { idPessoa = contato?.IdPessoa ?? idPessoa, divPadrao, mensagem = msg } );
        }
    }
}
