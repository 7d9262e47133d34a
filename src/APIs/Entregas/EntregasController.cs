/*
 * HTTP endpoints for a bearer-authenticated driver app: one returns the routes assigned to the
 * caller, and three record status changes for deliveries and invoices, either singly or as a
 * batch. Status history works the same way throughout: the open rows for an entity (DataFim null)
 * are closed with the current server time, then a new open row is added with the device's
 * timestamp as DataInicio and server time as DataSincronizacao. Every action reads and writes
 * through one injected TransportadoraContext. Every action catches all exceptions and returns
 * status 500 with a response whose success flag is false.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using TransportadoraWeb.APIs.Entregas.Request;
using TransportadoraWeb.APIs.Entregas.Response;
using TransportadoraWeb.BD;
using TransportadoraWeb.Models;

namespace TransportadoraWeb.APIs.Entregas
{
    /// <summary>
    /// Every action needs a valid Bearer token and is reached at api/Entregas/ followed by its own
    /// route name.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Bearer")]
    public class EntregasController : ControllerBase
    {
        /// <summary>
        /// Database context shared by all actions in one request; each action queries and saves
        /// through it directly.
        /// </summary>
        private readonly TransportadoraContext _context;

        public EntregasController(TransportadoraContext context) => _context = context;

        /// <summary>
        /// Finds the caller from the "id" claim of the token and returns every route whose driver
        /// is that caller's person, with company, deliveries, invoices and items loaded.
        /// </summary>
        [HttpPost]
        [Route("BuscarRotas")]
        public async Task<IActionResult> BuscarRotas([FromBody] RotaRequest request)
        {
            try
            {
                if (!ModelState.IsValid)
                    return BadRequest(new RotasResponse(false) { Mensagem = "Falha nos dados de request!" });

                // If the "id" claim is missing or not numeric, the parse throws and the catch
                // returns 500 rather than 400.
                var usuario = await _context.Usuarios.SingleOrDefaultAsync(x => x.IdUsuario == int.Parse(User.FindFirst("id").Value));
                if (usuario == null)
                    return BadRequest(new RotasResponse(false) { Mensagem = "Usuario nao encontrado!" });

                // Incremental filter: with UltimaConsulta set, only routes whose DataPrevista is
                // strictly later are returned (last query 10:00 drops a route planned for 09:00);
                // without it, any route with a DataPrevista qualifies.
                var listaRota = _context.Rota.Include(x => x.IdPessoaEmpresaNavigation)
                                             .Include(x => x.Entregas)
                                             .ThenInclude(y => y.NotaFiscals)
                                             .ThenInclude(z => z.Items)
                                             .Where(x => x.IdPessoaMotorista == usuario.IdPessoa &&
                                                         (request.UltimaConsulta != null ? x.DataPrevista > request.UltimaConsulta
                                                                                         : x.DataPrevista != null))
                                             .ToList();

                // Replaces several loaded collections with filtered queries, one delivery and
                // invoice at a time: only open statuses (DataFim null), the client person with
                // roles, and addresses not excluded. Queries grow with the data: 2 deliveries with
                // 3 invoices each issue 2 × (1 + 3 × 3) = 20 queries.
                listaRota.ForEach(x => x.Entregas.ToList().ForEach(y =>
                {
                    y.SituacaoEntregas = _context.SituacaoEntregas.Where(st => st.DataFim == null && st.IdEntrega == y.IdEntrega).ToList();
                    y.NotaFiscals.ToList().ForEach(z =>
                    {
                        z.IdPessoaClienteNavigation = _context.Pessoas
                                                              .Where(pc => pc.IdPessoa == z.IdPessoaCliente)
                                                              .Include(w => w.PapelPessoas)
                                                              .FirstOrDefault();
                        z.SituacaoNotaFiscals = _context.SituacaoNotaFiscals.Where(stn => stn.IdNotaFiscal == z.IdNotaFiscal && stn.DataFim == null).ToList();
                        z.EnderecoNotaFiscals = _context.EnderecoNotaFiscals.Where(end => end.IdNotaFiscal == z.IdNotaFiscal && end.DataExclusao == null)
                                                                            .Include(w => w.IdEnderecoNavigation)
                                                                            .ToList();
                    });
                }));

                // An empty result still answers 200, only with the success flag false and a
                // message.
                if (listaRota.Count > 0)
                    return Ok(new RotasResponse(true) { DataConsulta = DateTime.Now, Rotas = listaRota });

                return Ok(new RotasResponse(false) { DataConsulta = DateTime.Now, Mensagem = "Nenhuma rota disponivel no momento!" });
            }
            catch (Exception)
            {
                return StatusCode(500, new RotasResponse(false) { Mensagem = "Ocorreu um erro ao tentar processar sua solicacao de busca de rota!" });
            }
        }

        /// <summary>
        /// Changes one delivery's status; the user comes from the request body, not from the token.
        /// </summary>
        [HttpPost]
        [Route("StatusEntrega")]
        public async Task<IActionResult> StatusEntrega([FromBody] EntregaRequest request)
        {
            try
            {
                if (!ModelState.IsValid)
                    return BadRequest(new EntregaResponse(false) { Mensagem = "Falha nos dados de request!" });

                var usuario = await _context.Usuarios.SingleOrDefaultAsync(x => x.IdUsuario == request.IdUsuario);
                var entrega = await _context.Entregas.SingleOrDefaultAsync(x => x.IdEntrega == request.IdEntrega);
                // Unknown user or delivery ids give 400 before anything is written.
                if (usuario == null || entrega == null)
                    return BadRequest(new EntregaResponse(false) { Mensagem = "Usuario ou entrega nao encontrados!" });

                // AsTracking makes the context track these rows even if queries default to
                // no-tracking, so the DataFim changes below are written on save.
                var listaSituacaoEntrega = _context.SituacaoEntregas.AsTracking().Where(x => x.IdEntrega == entrega.IdEntrega && x.DataFim == null).ToList();
                if (listaSituacaoEntrega.Count > 0)
                {
                    // Each closed row is saved as soon as it is changed, before the new status is
                    // added.
                    foreach (var situacaoEntrega in listaSituacaoEntrega)
                    {
                        situacaoEntrega.DataFim = DateTime.Now;
                        await _context.SaveChangesAsync();
                    }
                }

                // DataInicio keeps the device's time of the change, while DataSincronizacao
                // records when the server received it.
                SituacaoEntrega situacaoEntregaSalvar = new()
                {
                    IdEntrega = entrega.IdEntrega,
                    IdSituacao = request.IdSituacao,
                    DataInicio = request.DataDispositivo,
                    DataSincronizacao = DateTime.Now,
                    IdUsuarioInclusao = usuario.IdUsuario
                };
                _context.SituacaoEntregas.Add(situacaoEntregaSalvar);
                await _context.SaveChangesAsync();

                // The response echoes the device time stored as the start of the new status.
                return Ok(new EntregaResponse(true) { DataAlteracao = situacaoEntregaSalvar.DataInicio, Mensagem = "Status da entrega alterado com sucesso!" });
            }
            catch (Exception)
            {
                return StatusCode(500, new EntregaResponse(false) { Mensagem = "Ocorreu um erro ao tentar processar sua solicacao de alteracao de status de entrega!" });
            }
        }

        /// <summary>
        /// Same flow as StatusEntrega, applied to an invoice's status history.
        /// </summary>
        [HttpPost]
        [Route("StatusNF")]
        public async Task<IActionResult> StatusNF([FromBody] NFRequest request)
        {
            try
            {
                if (!ModelState.IsValid)
                    return BadRequest(new NFResponse(false) { Mensagem = "Falha nos dados de request!" });

                var usuario = await _context.Usuarios.SingleOrDefaultAsync(x => x.IdUsuario == request.IdUsuario);
                var notaFiscal = await _context.NotaFiscals.SingleOrDefaultAsync(x => x.IdNotaFiscal == request.IdNotaFiscal);
                if (usuario == null || notaFiscal == null)
                    return BadRequest(new NFResponse(false) { Mensagem = "Usuario ou nota fiscal nao encontrados!" });

                var listaSituacaoNotaFiscal = _context.SituacaoNotaFiscals.AsTracking().Where(x => x.IdNotaFiscal == notaFiscal.IdNotaFiscal && x.DataFim == null).ToList();
                // Closing the open rows and adding the new one are sent in the single
                // SaveChangesAsync below.
                if (listaSituacaoNotaFiscal.Count > 0)
                    listaSituacaoNotaFiscal.ForEach(x => x.DataFim = DateTime.Now);

                SituacaoNotaFiscal situacaoNotaFiscalSalvar = new()
                {
                    IdNotaFiscal = notaFiscal.IdNotaFiscal,
                    IdSituacao = request.IdSituacao,
                    DataInicio = request.DataDispositivo,
                    DataSincronizacao = DateTime.Now,
                    IdUsuarioInclusao = usuario.IdUsuario
                };
                _context.SituacaoNotaFiscals.Add(situacaoNotaFiscalSalvar);
                await _context.SaveChangesAsync();

                return Ok(new NFResponse(true) { DataAlteracao = situacaoNotaFiscalSalvar.DataInicio, Mensagem = "Status da nota fiscal alterado com sucesso" });
            }
            catch (Exception)
            {
                return StatusCode(500, new NFResponse(false) { Mensagem = "Ocorreu um erro ao tentar processar sua solicacao de alteracao de status de nota fiscal!" });
            }
        }

        /// <summary>
        /// Applies a batch of queued delivery and invoice status changes inside one database
        /// transaction, so either all of them are stored or none.
        /// </summary>
        [HttpPost]
        [Route("Sincronizacao")]
        public async Task<IActionResult> Sincronizacao([FromBody] ListaSituacaoRequest request)
        {
            // The using declaration disposes the transaction on every exit, including the early
            // BadRequest returns that never commit.
            using var transaction = await _context.Database.BeginTransactionAsync();

            try
            {
                if (!ModelState.IsValid)
                    return BadRequest(new ListaSituacaoResponse(false) { Mensagem = "Falha nos dados de request!" });

                Usuario usuario = null;
                // The user is taken from the first delivery entry, or when that list is null or
                // empty, from the first invoice entry; every row in the batch is credited to that
                // user.
                if (request.ListaSituacoesEntrega?.Count > 0)
                    usuario = await _context.Usuarios.SingleOrDefaultAsync(x => x.IdUsuario == request.ListaSituacoesEntrega.First().IdUsuario);
                else if (request.ListaSituacoesNotaFiscal?.Count > 0)
                    usuario = await _context.Usuarios.SingleOrDefaultAsync(x => x.IdUsuario == request.ListaSituacoesNotaFiscal.First().IdUsuario);

                // Also reached when both lists are null or empty, since no user is looked up then.
                if (usuario == null)
                    return BadRequest(new ListaSituacaoResponse(false) { Mensagem = "Usuario nao encontrados!" });

                // A null list is treated as empty; an entry whose delivery id is not found is
                // skipped without error.
                foreach (var entregaRequest in request.ListaSituacoesEntrega ?? new())
                {
                    var entrega = await _context.Entregas.SingleOrDefaultAsync(x => x.IdEntrega == entregaRequest.IdEntrega);
                    if (entrega != null)
                    {
                        var listaSituacaoEntrega = _context.SituacaoEntregas.AsTracking().Where(x => x.IdEntrega == entrega.IdEntrega && x.DataFim == null).ToList();
                        if (listaSituacaoEntrega.Count > 0)
                            listaSituacaoEntrega.ForEach(x => x.DataFim = DateTime.Now);

                        SituacaoEntrega situacaoEntregaSalvar = new()
                        {
                            IdEntrega = entrega.IdEntrega,
                            IdSituacao = entregaRequest.IdSituacao,
                            DataInicio = entregaRequest.DataDispositivo,
                            DataSincronizacao = DateTime.Now,
                            IdUsuarioInclusao = usuario.IdUsuario
                        };
                        _context.SituacaoEntregas.Add(situacaoEntregaSalvar);
                        // Saves per entry inside the open transaction, so rows are visible to
                        // later queries in this request but stay uncommitted until the end.
                        await _context.SaveChangesAsync();
                    }
                }

                // Invoice entries are applied after all delivery entries, with the same rules:
                // unknown ids are skipped and open statuses are closed first.
                foreach (var nfRequest in request.ListaSituacoesNotaFiscal ?? new())
                {
                    var notaFiscal = await _context.NotaFiscals.SingleOrDefaultAsync(x => x.IdNotaFiscal == nfRequest.IdNotaFiscal);
                    if (notaFiscal != null)
                    {
                        var listaSituacaoNotaFiscal = _context.SituacaoNotaFiscals.AsTracking().Where(x => x.IdNotaFiscal == notaFiscal.IdNotaFiscal && x.DataFim == null).ToList();
                        if (listaSituacaoNotaFiscal.Count > 0)
                            listaSituacaoNotaFiscal.ForEach(x => x.DataFim = DateTime.Now);

                        SituacaoNotaFiscal situacaoNotaFiscalSalvar = new()
                        {
                            IdNotaFiscal = notaFiscal.IdNotaFiscal,
                            IdSituacao = nfRequest.IdSituacao,
                            DataInicio = nfRequest.DataDispositivo,
                            DataSincronizacao = DateTime.Now,
                            IdUsuarioInclusao = usuario.IdUsuario
                        };
                        _context.SituacaoNotaFiscals.Add(situacaoNotaFiscalSalvar);
                        await _context.SaveChangesAsync();
                    }
                }

                // Commit happens only after both loops finish; any earlier exception skips it.
                transaction.Commit();

                return Ok(new ListaSituacaoResponse(true) { Mensagem = "Sincronizacao executada com sucesso" });
            }
            catch (Exception)
            {
                // Undoes every status row closed or added in this batch before the 500 response.
                transaction.Rollback();
                return StatusCode(500, new NFResponse(false) { Mensagem = "Ocorreu um erro ao tentar executar a sincronizacao!" });
            }
        }
    }
}
