/*
 * Records chat messages between two people and marks them as delivered or read, through HTTP POST
 * endpoints backed by an Entity Framework context. GravarMensagem finds the conversation for a
 * route and a pair of participants. When none exists it creates the conversation and its two
 * participant rows, then stores the message, all inside one database transaction.
 * AlterarStatusRecebido and AlterarStatusLido differ only in the flag they pass to
 * MarcarMensagens, which finds the same conversation and stamps per-user delivery or read times.
 * Exceptions in each endpoint become a MensagemResponse with a false flag and status 500.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using TransportadoraWeb.APIs.Mensagens.Enums;
using TransportadoraWeb.APIs.Mensagens.Request;
using TransportadoraWeb.APIs.Mensagens.Response;
using TransportadoraWeb.BD;
using TransportadoraWeb.Models;

namespace TransportadoraWeb.APIs.Mensagens
{
    [ApiController]
    [Route("api/[controller]")]
    public class MensagensController : ControllerBase
    {
        /// <summary>
        /// Injected context that every endpoint reads and writes through; GravarMensagem also opens
        /// its transaction on it.
        /// </summary>
        private readonly TransportadoraContext _context;

        public MensagensController(TransportadoraContext context)
        {
            _context = context;
        }

        [HttpPost]
        [Route("GravarMensagem")]
        public async Task<IActionResult> GravarMensagem([FromBody] MensagemRequest request)
        {
            // Every SaveChangesAsync below runs in this transaction, so a conversation created
            // here is not kept if storing the message later fails.
            using var transaction = await _context.Database.BeginTransactionAsync();

            try
            {
                if (!this.ModelState.IsValid)
                {
                    await transaction.DisposeAsync();
                    return BadRequest(new MensagemResponse(false)
                    {
                        Mensagem = "Dados insuficientes para gravar a mensagem!"
                    });
                }

                // One timestamp is shared by the conversation, both participant rows, the message
                // and the response, so they all carry the same instant.
                var dataCriacao = DateTime.Now;

                //Se nao for definida uma rota, buscar conversa geral de envio entre as pessoas
                var conversa = await _context.Conversas
                    .Include(x => x.ConversaPessoas)
                    .SingleOrDefaultAsync(x => x.IdRota == (request.IdRota == 0 ? null : request.IdRota) &&
                                               x.ConversaPessoas.Any(y => y.IdPessoa == request.IdPessoaPrimeiroParticipante) &&
                                               x.ConversaPessoas.Any(y => y.IdPessoa == request.IdPessoaSegundoParticipante));

                // The lookup above matches the two people in either order, since each is checked
                // with its own Any. SingleOrDefaultAsync throws if more than one conversation
                // matches, which ends in the 500 branch.
                if (conversa == null)
                {
                    // IdRota 0 means no route. For example, IdRota 0 gives EmpresaEmpresa with a
                    // null route, while IdRota 12 gives MotoristaEmpresa with route 12.
                    conversa = new Conversa()
                    {
                        IdTipoConversa = request.IdRota > 0 ? (int)TipoConversaEnum.MotoristaEmpresa : (int)TipoConversaEnum.EmpresaEmpresa,
                        IdRota = request.IdRota == 0 ? null : request.IdRota,
                        DataInicio = dataCriacao,
                        IdUsuarioInicio = request.IdUsuarioRemetente
                    };

                    await _context.Conversas.AddAsync(conversa);
                    // Saved here so the database assigns IdConversa before the participant rows
                    // that need it are built.
                    await _context.SaveChangesAsync();


                    var conversaPessoaRemetente = new ConversaPessoa()
                    {
                        IdPessoa = request.IdPessoaPrimeiroParticipante,
                        IdConversa = conversa.IdConversa,
                        DataInicio = dataCriacao
                    };

                    var conversaPessoaDestinatario = new ConversaPessoa()
                    {
                        IdPessoa = request.IdPessoaSegundoParticipante,
                        IdConversa = conversa.IdConversa,
                        DataInicio = dataCriacao
                    };


                    await _context.ConversaPessoas.AddRangeAsync(conversaPessoaRemetente, conversaPessoaDestinatario);
                    await _context.SaveChangesAsync();
                }


                // At most one of ValorTexto and ValorBinario is filled, chosen by TipoMensagem,
                // and any other type leaves both null. Audio arrives as Base64; invalid Base64
                // makes Convert.FromBase64String throw FormatException, which rolls the whole
                // transaction back.
                var mensagem = new Mensagem()
                {
                    IdConversa = conversa.IdConversa,
                    IdUsuarioCriacao = request.IdUsuarioRemetente,
                    DataCriacao = dataCriacao,
                    IdTipoMensagem = request.TipoMensagem,
                    ValorTexto = request.TipoMensagem == (int)TipoMensagemEnum.Texto ? request.ConteudoMensagem : null,
                    ValorBinario = request.TipoMensagem == (int)TipoMensagemEnum.Audio ? Convert.FromBase64String(request.ConteudoMensagem) : null
                };
                await _context.Mensagems.AddAsync(mensagem);
                await _context.SaveChangesAsync();

                // Commits only after the message is saved, so the IdMensagem in the response
                // refers to a stored row.
                await transaction.CommitAsync();

                return Ok(new MensagemResponse(true)
                {
                    IdConversa = conversa.IdConversa,
                    IdMensagem = mensagem.IdMensagem,
                    DataGravacao = dataCriacao
                });

            }
            catch (Exception)
            {
                // Undoes any conversation, participants or message written in this request before
                // reporting the failure.
                await transaction.RollbackAsync();
                await transaction.DisposeAsync();

                return StatusCode(StatusCodes.Status500InternalServerError, new MensagemResponse(false)
                {
                    Mensagem = "Ocorreu um erro ao tentar processar a solicacao de gravacao de mensagem!"
                });
            }
        }


        /// <summary>
        /// Marks messages as delivered for the caller. A missing conversation still comes back with
        /// status 200, carrying the false flag set by MarcarMensagens.
        /// </summary>
        [HttpPost]
        [Route("AlterarStatusRecebido")]
        public async Task<IActionResult> AlterarStatusRecebido([FromBody] MensagemRequest request)
        {
            try
            {
                if (!this.ModelState.IsValid)
                {
                    return BadRequest(new MensagemResponse(false)
                    {
                        Mensagem = "Dados insuficientes para alterar a mensagem!"
                    });
                }

                return Ok(await MarcarMensagens(request, false));

            }
            catch (Exception)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, new MensagemResponse(false)
                {
                    Mensagem = "Ocorreu um erro ao tentar processar a solicacao de alterar mensagem!"
                });
            }
        }


        /// <summary>
        /// Same flow as AlterarStatusRecebido, but stamps the read time instead of the delivery
        /// time.
        /// </summary>
        [HttpPost]
        [Route("AlterarStatusLido")]
        public async Task<IActionResult> AlterarStatusLido([FromBody] MensagemRequest request)
        {
            try
            {
                if (!this.ModelState.IsValid)
                {
                    return BadRequest(new MensagemResponse(false)
                    {
                        Mensagem = "Dados insuficientes para alterar a mensagem!"
                    });
                }

                return Ok(await MarcarMensagens(request, true));

            }
            catch (Exception)
            {
                return StatusCode(StatusCodes.Status500InternalServerError, new MensagemResponse(false)
                {
                    Mensagem = "Ocorreu um erro ao tentar processar a solicacao de alterar mensagem!"
                });
            }
        }

        /// <summary>
        /// Marca, para o usuario remetente, as mensagens da conversa enviadas pelos outros como entregues (EntregueEm) ou lidas (LidaEm).
        /// </summary>
        private async Task<MensagemResponse> MarcarMensagens(MensagemRequest request, bool lida)
        {
            // Uses the same conversation match as GravarMensagem but does not load participants.
            // It only reads, so nothing is created when no conversation exists.
            var conversa = await _context.Conversas
                .SingleOrDefaultAsync(x => x.IdRota == (request.IdRota == 0 ? null : request.IdRota) &&
                                           x.ConversaPessoas.Any(y => y.IdPessoa == request.IdPessoaPrimeiroParticipante) &&
                                           x.ConversaPessoas.Any(y => y.IdPessoa == request.IdPessoaSegundoParticipante));

            if (conversa == null)
                return new MensagemResponse(false) { Mensagem = "Conversa nao encontrada!" };

            var agora = DateTime.Now;
            // Picks messages in the conversation that someone other than the caller wrote and that
            // the caller has not yet marked in the requested way. The filtered Include loads only
            // the caller's MensagemUsuario rows. Marking as read checks only LidaEm, so a message
            // can be marked read without ever being marked delivered.
            var mensagens = _context.Mensagems.Include(m => m.MensagemUsuarios.Where(mu => mu.IdUsuario == request.IdUsuarioRemetente))
                .Where(m => m.IdConversa == conversa.IdConversa &&
                            m.IdUsuarioCriacao != request.IdUsuarioRemetente &&
                            !m.MensagemUsuarios.Any(mu => mu.IdUsuario == request.IdUsuarioRemetente && (lida ? mu.LidaEm != null : mu.EntregueEm != null)))
                .ToList();

            foreach (var msg in mensagens)
            {
                // The first loaded row belongs to the caller, if there is one; when there is none,
                // a new row is added for this message and user.
                var mensagemUsuario = msg.MensagemUsuarios.FirstOrDefault();
                if (mensagemUsuario == null)
                    _context.MensagemUsuarios.Add(mensagemUsuario = new MensagemUsuario { IdMensagem = msg.IdMensagem, IdUsuario = request.IdUsuarioRemetente });
                else
                    _context.MensagemUsuarios.Attach(mensagemUsuario);

                // Only one of the two time fields changes per call; the other keeps its previous
                // value.
                if (lida)
                    mensagemUsuario.LidaEm = agora;
                else
                    mensagemUsuario.EntregueEm = agora;
            }
            await _context.SaveChangesAsync();

            // All stamped rows share the time agora, which is returned as DataGravacao, and
            // IdMensagem stays unset because several messages may change. If no messages match,
            // nothing is written and the response is still true.
            return new MensagemResponse(true) { IdConversa = conversa.IdConversa, DataGravacao = agora };
        }
    }
}
