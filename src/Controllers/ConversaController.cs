/*
 * Serves the chat feature: it lists the open conversations that the logged-in user's person or
 * their company's person takes part in, shows and appends messages, records per-user read state,
 * and opens conversations tied to a delivery route. Access checks for a single conversation go
 * through ParticipaConversa, which accepts either of those two person ids. The list actions build
 * ConversaView rows whose DataAtualizacao is the newest non-deleted message's time, or the
 * conversation start when there is none, and sort on it newest first. A message counts as unread
 * for a user when someone else created it and that user has no MensagemUsuario row with LidaEm
 * set. MarcarMensagensLidas adds those rows, so the unread counts in Conversas, Conversa and
 * NotificacoesMensagens drop once it has run.
 */
#pragma warning disable 8602

using Microsoft.AspNetCore.Mvc;
using TransportadoraWeb.BD;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Authorization;
using TransportadoraWeb.Models;
using TransportadoraWeb.Constantes;
using System.Net;

namespace TransportadoraWeb.Controllers
{
    [Authorize]
    public class ConversaController : BaseController
    {
        private readonly TransportadoraContext _context;

        public ConversaController(TransportadoraContext context)
        {
            _context = context;

        }

        /// <summary>
        /// True when any ConversaPessoa row of the conversation belongs to the user's person or the
        /// company's person. Rows are matched whatever their DataFim, so a participation that has
        /// ended still passes here.
        /// </summary>
        private bool ParticipaConversa(int? idConversa, int? idPessoaUsuario, int? idPessoaEmpresa)
        {
            return _context.ConversaPessoas.Any(cp => cp.IdConversa == idConversa && (cp.IdPessoa == idPessoaUsuario || cp.IdPessoa == idPessoaEmpresa));
        }

        /// <summary>
        /// Loads no conversation data. It only forwards divPadrao, mensagem and the selected
        /// conversation id to the view.
        /// </summary>
        public IActionResult Index(string divPadrao, string mensagem, int? idConversaSelecionada)
        {
            this.DIV(divPadrao);
            this.MENSAGEM(mensagem);
            ViewData["IdConversaSelecionada"] = idConversaSelecionada;
            return this.VIEW();
        }

        public IActionResult Conversas(string divPadrao, string mensagem, int? idConversaSelecionada)
        {
            this.DIV(divPadrao);
            this.MENSAGEM(mensagem);

            var usuarioLogado = this.USUARIO_LOGADO();
            var perfisUsuario = this.PERFIS_USUARIO();
            var empresa = this.EMPRESA_USUARIO();
            this.EMPRESA(empresa);
            this.USUARIO(usuarioLogado);

            ViewData["IdConversaSelecionada"] = idConversaSelecionada;

            List<Pessoa> pessoas = new List<Pessoa>();
            // Keeps conversations that are still open (DataFim null), that the user or the company
            // takes part in, and that started after the user's own DataCriacao. A conversation the
            // company joined before this user was created is therefore left out for this user.
            List<Conversa> conversas = _context.Conversas.Include(c => c.IdRotaNavigation).ThenInclude(r => r.IdVeiculoNavigation).Where(c =>
                c.ConversaPessoas.Any(cp => cp.IdPessoa == usuarioLogado.IdPessoa || cp.IdPessoa == empresa.IdPessoa) &&
                c.DataInicio > usuarioLogado.DataCriacao &&
                c.DataFim == null
            ).ToList<Conversa>();

            List<ConversaView> lista = new List<ConversaView>();

            foreach (var conversa in conversas)
            {
                // Only participants whose DataFim is null are loaded here, unlike the unfiltered
                // check in ParticipaConversa.
                var conversaPessoas = _context.ConversaPessoas.Where(cp =>
                    cp.IdConversa == conversa.IdConversa &&
                    cp.DataFim == null
                ).ToList();
  
                foreach(var cp in conversaPessoas)
                {
                    // The pessoas list caches people across all conversations in this request, so
                    // a person who appears in several conversations is queried once.
                    var pessoa = pessoas.FirstOrDefault(p => p.IdPessoa == cp.IdPessoa);
                    if (pessoa == null)
                    {
                        pessoa = _context.Pessoas.Include(p => p.PapelPessoas).FirstOrDefault(p => p.IdPessoa == cp.IdPessoa);
                        pessoas.Add(pessoa);
                    }
                    // The navigation is attached by hand so that the destinatario lookup below can
                    // read IdPessoaNavigation from these rows.
                    cp.IdPessoaNavigation = pessoa;
                }

                // Newest message by DataCriacao that is not deleted and carries text or binary
                // content. The type navigation is included for the view.
                var ultimaMensagem = _context.Mensagems.Include(m => m.IdTipoMensagemNavigation).OrderByDescending(m => m.DataCriacao)
                    .FirstOrDefault(m => m.IdConversa == conversa.IdConversa && m.DataExclusao == null && (m.ValorBinario != null || m.ValorTexto != null));

                // Counts messages written by others that this user has not marked as read. There
                // is no DataExclusao filter, so soft-deleted messages still count.
                var mensagensNaoLidas = _context.Mensagems
                    .Include(m => m.MensagemUsuarios)
                    .Where(m => m.IdConversa == conversa.IdConversa && m.IdUsuarioCriacao != usuarioLogado.IdUsuario && !m.MensagemUsuarios.Any(mu => mu.IdUsuario == usuarioLogado.IdUsuario && mu.LidaEm != null)).Select(m => m.IdMensagem).Count();


                // The other party is the first active participant that is neither the user's
                // person nor the company's person. It is null when only those two take part.
                var destinatario = conversaPessoas.FirstOrDefault(cp => cp.IdPessoa != usuarioLogado.IdPessoa && cp.IdPessoa != empresa.IdPessoa)?.IdPessoaNavigation;

                // A null IdTipoConversa or IdRota becomes 0 through ?? default. For
                // DataAtualizacao, a last message with a null DataCriacao falls back to
                // DateTime.Now. With no last message it uses DataInicio, or DateTime.Now if that
                // is null too.
                lista.Add(new ConversaView { 
                    Id = conversa.IdConversa,
                    IdTipoConversa = (int)(conversa.IdTipoConversa ?? default),
                    IdRota = (int)(conversa.IdRota ?? default),
                    Destinatario = destinatario,
                    UltimaMensagem = ultimaMensagem,
                    MensagensNaoLidas = mensagensNaoLidas,
                    DataAtualizacao = ultimaMensagem != null ? ultimaMensagem.DataCriacao ?? DateTime.Now : conversa.DataInicio ?? DateTime.Now,
                    Placa = conversa.IdRotaNavigation?.IdVeiculoNavigation?.Placa
                    }
                );

            }
            
            // Sorting happens in memory after the per-conversation queries, so the most recently
            // active conversation comes first.
            lista = lista.OrderByDescending(c => c.DataAtualizacao).ToList();
            return this.VIEW(lista);
        }

        public IActionResult Mensagens(int idConversa, string tituloConversa, string divPadrao, string mensagem)
        {
            this.DIV(divPadrao);
            this.MENSAGEM(mensagem);


            var usuarioLogado = this.USUARIO_LOGADO();
            var perfisUsuario = this.PERFIS_USUARIO();
            var empresa = this.EMPRESA_USUARIO();
            this.USUARIO(usuarioLogado);
            this.EMPRESA(empresa);

            // Participation is checked before any conversation data is loaded or put into
            // ViewData.
            if (!ParticipaConversa(idConversa, usuarioLogado.IdPessoa, empresa.IdPessoa))
            {
                return Forbid();
            }

            // Unlike Conversas, this loads every participant, including those whose DataFim is
            // set, with their PapelPessoas.
            var conversaPessoas = _context.ConversaPessoas.Include(cp => cp.IdPessoaNavigation.PapelPessoas).Where(cp => cp.IdConversa == idConversa).ToList();
            var conversa = _context.Conversas.FirstOrDefault(c => c.IdConversa == idConversa);
            var destinatarioPessoa = conversaPessoas.FirstOrDefault(cp => cp.IdPessoa != usuarioLogado.IdPessoa && cp.IdPessoa != empresa.IdPessoa);
            ViewData["DestinatarioPessoa"] = destinatarioPessoa;

            // Only motorista-empresa conversations with another party look up that person's
            // non-deleted Usuario account for the view.
            if (conversa.IdTipoConversa == Tipos.CONVERSA_MOTORISTA_EMPRESA && destinatarioPessoa != null)
            {
                var motorista = _context.Usuarios.Include(u => u.IdPessoaNavigation).FirstOrDefault(u => u.IdPessoa == destinatarioPessoa.IdPessoa && u.DataExclusao == null);
                ViewData["DestinatarioMotorista"] = motorista;
            }

            ViewData["TipoConversa"] = conversa?.IdTipoConversa;
            // The title arrives HTML-encoded and is decoded here, so "&amp;" becomes "&". A null
            // title becomes an empty string.
            tituloConversa = tituloConversa != null ? WebUtility.HtmlDecode(tituloConversa) : "";
            ViewData["TituloConversa"] = tituloConversa;
            ViewData["Conversa"] = idConversa;
            ViewData["IdRota"] = conversa?.IdRota;

            // Messages are listed oldest first, and deleted ones are left out.
            var mensagens = _context.Mensagems.Where(m => m.IdConversa == idConversa && m.DataExclusao == null).OrderBy(m => m.DataCriacao).ToList();

            List<Usuario> usuarios = new List<Usuario>();
            List<MensagemView> lista = new List<MensagemView>();

            foreach (var msg in mensagens)
            {
                // Senders are cached by IdUsuario, so each author is queried once even across many
                // messages.
                var remetente = usuarios.FirstOrDefault(u => u.IdUsuario == msg.IdUsuarioCriacao);

                if (remetente == null)
                {
                    remetente = _context.Usuarios.Include(u => u.IdPessoaNavigation).FirstOrDefault(u => u.IdUsuario == msg.IdUsuarioCriacao);
                    usuarios.Add(remetente);
                }

                lista.Add(new MensagemView
                {
                    Id = msg.IdMensagem,
                    IdTipoMensagem = msg.IdTipoMensagem,
                    DataCriacao = msg.DataCriacao,
                    ValorBinario = msg.ValorBinario,
                    ValorTexto = msg.ValorTexto,
                    Remetente = remetente
                });
            }

            return this.VIEW(lista);
        }

        /// <summary>
        /// The caller's IdConversa is checked for participation, and the creation and deletion
        /// fields are then overwritten. Any client-sent values for DataCriacao, IdUsuarioCriacao,
        /// DataExclusao or IdUsuarioExclusao are ignored. The saved entity is returned in the Ok
        /// response.
        /// </summary>
        [HttpPost]
        public async Task<IActionResult> AdicionarMensagens(string divPadrao, string mensagem, Mensagem mensagemConversa)
        {
            this.DIV(divPadrao);
            this.MENSAGEM(mensagem);

            var usuarioLogado = this.USUARIO_LOGADO();
            var perfisUsuario = this.PERFIS_USUARIO();
            var empresa = this.EMPRESA_USUARIO();

            try
            {
                if (!ParticipaConversa(mensagemConversa.IdConversa, usuarioLogado.IdPessoa, empresa.IdPessoa))
                {
                    return Forbid();
                }
                mensagemConversa.DataCriacao = DateTime.Now;
                mensagemConversa.IdUsuarioCriacao = usuarioLogado.IdUsuario;
                mensagemConversa.DataExclusao = null;
                mensagemConversa.IdUsuarioExclusao = null;
                _context.Add(mensagemConversa);
                await _context.SaveChangesAsync();
                return Ok(mensagemConversa);
            }
            catch (Exception e)
            {
                return Problem(e.ToString());
            }
        }

        /// <summary>
        /// A route qualifies when at least one of its deliveries has a current situation (DataFim
        /// null) of EN_EM_ANDAMENTO. When the company person is TORRE_CONTROLE, routes of every
        /// company are returned; otherwise only the company's own routes are returned. Entregas and
        /// SituacaoEntregas are included in the returned routes.
        /// </summary>
        public async Task<IActionResult> RotasConversa()
        {
            var usuarioLogado = this.USUARIO_LOGADO();
            var empresa = this.EMPRESA_USUARIO();

            try
            {
                var rotas = _context.Rota.Include("Entregas.SituacaoEntregas").Where(r => (
                    empresa.IdPessoa == TransportadoraWeb.Constantes.Pessoas.TORRE_CONTROLE || 
                    r.IdPessoaEmpresa == empresa.IdPessoa) && 
                    r.Entregas.Any(e => e.SituacaoEntregas.Any(se => se.DataFim == null && se.IdSituacao == Situacoes.EN_EM_ANDAMENTO))
                ).ToList();
                return Ok(rotas);
            }
            catch (Exception e)
            {
                return Problem(e.ToString());
            }
        }

        public async Task<IActionResult> MarcarMensagensLidas(int idConversa)
        {
            var usuarioLogado = this.USUARIO_LOGADO();
            var empresa = this.EMPRESA_USUARIO();

            try
            {
                // Uses the same predicate as the unread counts, so after this runs those counts
                // are zero for this conversation.
                var mensagensParaMarcarLida = _context.Mensagems.Include(m => m.MensagemUsuarios).Where(m => 
                    m.IdConversa == idConversa && 
                    m.IdUsuarioCriacao != usuarioLogado.IdUsuario && 
                    !m.MensagemUsuarios.Any(mu => mu.IdUsuario == usuarioLogado.IdUsuario && mu.LidaEm != null)).ToList();

                // SaveChangesAsync runs only when at least one message needs marking. Every new
                // row shares the single timestamp agora.
                if (mensagensParaMarcarLida.Count() > 0)
                {
                    var agora = DateTime.Now;
                    mensagensParaMarcarLida.ForEach((Mensagem msg) =>
                    {
                        MensagemUsuario mu = new MensagemUsuario { IdMensagem = msg.IdMensagem, IdUsuario = usuarioLogado.IdUsuario, LidaEm = agora };
                        _context.Add(mu);

                    });

                    await _context.SaveChangesAsync();
                }
                return Ok("");
            }
            catch (Exception)
            {
                // Errors are reported with an empty problem detail and no exception text.
                return Problem("");
            }
        }

        /// <summary>
        /// Uses the same company or TORRE_CONTROLE filter as RotasConversa. An unknown or
        /// out-of-scope route yields an empty list rather than an error.
        /// </summary>
        public async Task<IActionResult> ClientesConversa(int idRota)
        {
            var usuarioLogado = this.USUARIO_LOGADO();
            var empresa = this.EMPRESA_USUARIO();

            var rota = _context.Rota.Include("Entregas.NotaFiscals.IdPessoaClienteNavigation").FirstOrDefault(r => r.IdRota == idRota && (
                empresa.IdPessoa == TransportadoraWeb.Constantes.Pessoas.TORRE_CONTROLE ||
                r.IdPessoaEmpresa == empresa.IdPessoa));

            if (rota == null)
            {
                return Ok(new List<Pessoa>());
            }

            try
            {
                List<Pessoa> lista = new List<Pessoa>();
                // Clients are deduplicated by IdPessoaCliente across all deliveries, so two notas
                // fiscais for the same client give one entry.
                foreach (var entrega in rota.Entregas)
                {
                    foreach (var nf in entrega.NotaFiscals)
                    {
                        if (!lista.Any(cli => cli.IdPessoa == nf.IdPessoaCliente))
                        {
                            lista.Add(nf.IdPessoaClienteNavigation);
                        }
                    }
                }
                return Ok(lista);
            }
            catch (Exception e)
            {
                return Problem(e.ToString());
            }
        }

        public async Task<IActionResult> IniciaConversa(int idRota, int idCliente, string tipoConversa)
        {
            var usuarioLogado = this.USUARIO_LOGADO();
            var empresa = this.EMPRESA_USUARIO();
            // The code is upper-cased, so "mot" and "MOT" select the same case.
            tipoConversa = tipoConversa.ToUpper();

            var rota = _context.Rota.Include(r => r.IdPessoaMotoristaNavigation).Include(r => r.IdPessoaEmpresaNavigation).Include(r => r.IdVeiculoNavigation).FirstOrDefault(r => r.IdRota == idRota);

            Pessoa contato = null;
            // CLI uses idCliente, MOT the route's driver, TRA the route's company and TDC the
            // TORRE_CONTROLE person. Any other code leaves contato null, which ends in "Contato
            // inválida".
            switch (tipoConversa)
            {
                case "CLI":
                    contato = _context.Pessoas.FirstOrDefault(p => p.IdPessoa == idCliente);
                    break;
                case "MOT":
                    contato = rota?.IdPessoaMotoristaNavigation;
                    break;
                case "TRA":
                    contato = rota?.IdPessoaEmpresaNavigation;
                    break;
                case "TDC":
                    contato = _context.Pessoas.FirstOrDefault(p => p.IdPessoa == Constantes.Pessoas.TORRE_CONTROLE);
                    break;
            }
            
            // The route is checked before the contact, so a missing route reports "Rota inválida"
            // even when a CLI or TDC contact was found.
            if (rota == null)
            {
                return PROBLEMA("Rota inválida");
            }

            if (contato == null)
            {
                return PROBLEMA("Contato inválida");
            }

            try
            {
                // Reuses an open conversation on this route that has both the company and the
                // contact as participants. A new one is created only when none exists.
                var conversa = _context.Conversas.Include(c => c.ConversaPessoas).Include(c => c.IdRotaNavigation).ThenInclude(r => r.IdVeiculoNavigation).FirstOrDefault(c =>
                    c.IdRota == idRota &&
                    c.DataFim == null &&
                    c.ConversaPessoas.Any(cp => cp.IdPessoa == empresa.IdPessoa) &&
                    c.ConversaPessoas.Any(cp => cp.IdPessoa == contato.IdPessoa)
                );

                if (conversa == null)
                {
                    var agora = DateTime.Now;
                    var novaConversa = new Conversa() { 
                        IdRota = idRota, 
                        DataInicio = agora, 
                        IdUsuarioInicio = usuarioLogado.IdUsuario, 
                        IdTipoConversa = tipoConversa.Equals("MOT") ? Tipos.CONVERSA_MOTORISTA_EMPRESA : Tipos.CONVERSA_EMPRESA_EMPRESA
                    };
                    
                    // Both participants are added to the new conversation's collection and saved
                    // with it in one SaveChangesAsync, each starting at the same agora.
                    novaConversa.ConversaPessoas.Add(new ConversaPessoa() { DataInicio = agora, IdPessoa = empresa.IdPessoa});
                    novaConversa.ConversaPessoas.Add(new ConversaPessoa() { DataInicio = agora, IdPessoa = contato.IdPessoa});
                    _context.Add(novaConversa);
                    await _context.SaveChangesAsync();
                    conversa = novaConversa;
                }

                // MensagensNaoLidas is set to 0 whether the conversation is new or reused. Placa
                // comes from the route loaded at the start of the action.
                var conversaView = new ConversaView() { 
                    Id = conversa.IdConversa, 
                    IdTipoConversa = conversa.IdTipoConversa ?? default, 
                    IdRota = conversa.IdRota ?? default, 
                    Destinatario = contato, 
                    MensagensNaoLidas = 0,
                    Placa = rota.IdVeiculoNavigation.Placa
                };

                return Ok(conversaView);
            } 
            catch (Exception e)
            {
                return Problem(e.ToString());
            }
        }

        /// <summary>
        /// Deletion is a soft delete: the row stays, stamped with DataExclusao and the deleting
        /// user. Mensagens and the last-message queries then skip it because they filter on
        /// DataExclusao.
        /// </summary>
        public async Task<IActionResult> ExcluirMensagens(int id, string divPadrao, string mensagem)
        {
            this.DIV(divPadrao);
            this.MENSAGEM(mensagem);

            var usuarioLogado = this.USUARIO_LOGADO();
            var perfisUsuario = this.PERFIS_USUARIO();
            var empresa = this.EMPRESA_USUARIO();

            try
            {
                var mensagemConversa = _context.Mensagems.FirstOrDefault(m => m.IdMensagem == id);
                if (!ParticipaConversa(mensagemConversa.IdConversa, usuarioLogado.IdPessoa, empresa.IdPessoa))
                {
                    return Forbid();
                }
                mensagemConversa.DataExclusao = DateTime.Now;
                mensagemConversa.IdUsuarioExclusao = usuarioLogado.IdUsuario;
                _context.Update(mensagemConversa);
                await _context.SaveChangesAsync();
                return Ok(mensagemConversa);
            }
            catch (Exception e)
            {
                return Problem(e.ToString());
            }
        }

        /// <summary>
        /// Builds one ConversaView with the same rules as the Conversas list. A missing
        /// conversation returns NotFound before participation is checked.
        /// </summary>
        public IActionResult Conversa(int idConversa)
        {
            var usuarioLogado = this.USUARIO_LOGADO();
            var perfisUsuario = this.PERFIS_USUARIO();
            var empresa = this.EMPRESA_USUARIO();
            this.EMPRESA(empresa);
            this.USUARIO(usuarioLogado);

            var conversa = _context.Conversas.Include(c => c.ConversaPessoas).Include(c => c.IdRotaNavigation).ThenInclude(r => r.IdVeiculoNavigation).FirstOrDefault(c => c.IdConversa == idConversa);

            if (conversa == null)
            {
                return NotFound();
            }

            if (!ParticipaConversa(idConversa, usuarioLogado.IdPessoa, empresa.IdPessoa))
            {
                return Forbid();
            }

            // Only active participants are used to find the other party, matching the Conversas
            // list.
            var conversaPessoas = _context.ConversaPessoas.Include(cp => cp.IdPessoaNavigation).Include(cp => cp.IdPessoaNavigation.PapelPessoas).Where(cp => cp.IdConversa == idConversa && cp.DataFim == null).ToList();

            var ultimaMensagem = _context.Mensagems.Include(m => m.IdTipoMensagemNavigation).OrderByDescending(m => m.DataCriacao)
                            .FirstOrDefault(m => m.IdConversa == idConversa && m.DataExclusao == null && (m.ValorBinario != null || m.ValorTexto != null));

            var mensagensNaoLidas = _context.Mensagems
                            .Include(m => m.MensagemUsuarios)
                            .Where(m => m.IdConversa == idConversa && m.IdUsuarioCriacao != usuarioLogado.IdUsuario && !m.MensagemUsuarios.Any(mu => mu.IdUsuario == usuarioLogado.IdUsuario && mu.LidaEm != null)).Select(m => m.IdMensagem).Count();

            // Only the id is taken here. The person is then loaded again with PapelPessoas when
            // the view model is filled.
            var idDestinatario = conversaPessoas.FirstOrDefault(cp => cp.IdPessoa != usuarioLogado.IdPessoa && cp.IdPessoa != empresa.IdPessoa)?.IdPessoa;
            ConversaView conversaView = new ConversaView
            {
                Id = conversa.IdConversa,
                IdTipoConversa = (int)(conversa.IdTipoConversa ?? default),
                IdRota = (int)(conversa.IdRota ?? default),
                Destinatario = _context.Pessoas.Include(p => p.PapelPessoas).FirstOrDefault(p => p.IdPessoa == idDestinatario),
                UltimaMensagem = ultimaMensagem,
                MensagensNaoLidas = mensagensNaoLidas,
                DataAtualizacao = ultimaMensagem != null ? ultimaMensagem.DataCriacao ?? DateTime.Now : conversa.DataInicio ?? DateTime.Now,
                Placa = conversa.IdRotaNavigation?.IdVeiculoNavigation?.Placa
            };

            return this.VIEW(conversaView);
        }
        


        /// <summary>
        /// Returns a message's binary content as Ogg Opus audio. A missing message, a message
        /// without binary content and a caller outside the conversation all give the same NotFound.
        /// </summary>
        public IActionResult ObterGravacao(int idMensagem)
        {
            Byte[] bytesArquivo;
            var mensagemConversa = _context.Mensagems.FirstOrDefault(m => m.IdMensagem == idMensagem);
            var usuarioLogado = this.USUARIO_LOGADO();
            var empresa = this.EMPRESA_USUARIO();

            if (mensagemConversa != null && mensagemConversa.ValorBinario != null && ParticipaConversa(mensagemConversa.IdConversa, usuarioLogado.IdPessoa, empresa.IdPessoa))
            {
                bytesArquivo = mensagemConversa.ValorBinario;
            } 
            else
            {
                return NotFound();
            }
            
            return File(bytesArquivo, "audio/ogg;codecs=opus");
        }

        public async Task<IActionResult> GravaConversa(string fileName, int id)
        {
            return Ok("");
        }

        /// <summary>
        /// Uses the same filter as Conversas, plus the need for at least one message this user has
        /// not read. Messages, their types and their read rows are eager-loaded, so the loop below
        /// runs in memory.
        /// </summary>
        public IActionResult NotificacoesMensagens()
        {
            var usuarioLogado = this.USUARIO_LOGADO();
            var perfisUsuario = this.PERFIS_USUARIO();
            var empresa = this.EMPRESA_USUARIO();

            if (usuarioLogado == null)
            {
                // The check happens before the user and company are stored for the view.
                return PROBLEMA("");
            }

            this.EMPRESA(empresa);
            this.USUARIO(usuarioLogado);

            List<Pessoa> pessoas = new List<Pessoa>();
            List<Conversa> conversas = _context.Conversas
                .Include(c => c.IdRotaNavigation).ThenInclude(r => r.IdVeiculoNavigation)
                .Include(c => c.ConversaPessoas).ThenInclude(cp => cp.IdPessoaNavigation)
                .Include(c => c.IdRotaNavigation).Include("Mensagems.IdTipoMensagemNavigation").Include("Mensagems.MensagemUsuarios")
                .Where(c =>
                    c.ConversaPessoas.Any(cp => cp.IdPessoa == usuarioLogado.IdPessoa || cp.IdPessoa == empresa.IdPessoa) &&
                    c.DataInicio > usuarioLogado.DataCriacao &&
                    c.DataFim == null && 
                    c.Mensagems.Any(m => m.IdUsuarioCriacao != usuarioLogado.IdUsuario && !m.MensagemUsuarios.Any(mu => mu.IdUsuario == usuarioLogado.IdUsuario && mu.LidaEm != null))
                ).ToList<Conversa>();

            

            List<ConversaView> lista = new List<ConversaView>();

            foreach (var conversa in conversas)
            {
                // Replaces the loaded Mensagems collection in memory with only the unread
                // messages. From here on, the count and the last message refer to unread messages
                // only.
                conversa.Mensagems = conversa.Mensagems.Where(m => m.IdUsuarioCriacao != usuarioLogado.IdUsuario && !m.MensagemUsuarios.Any(mu => mu.IdUsuario == usuarioLogado.IdUsuario && mu.LidaEm != null)).ToList();

                // The query already requires one such message, so this guard only skips a
                // conversation if the in-memory filter finds none.
                if (conversa.Mensagems.Count() > 0)
                {
                    var mensagensNaoLidas = conversa.Mensagems.Count();
                    var destinatario = conversa.ConversaPessoas.FirstOrDefault(cp => cp.IdPessoa != usuarioLogado.IdPessoa && cp.IdPessoa != empresa.IdPessoa)?.IdPessoaNavigation;
                    // Picks the newest unread message that is not deleted and has content. If
                    // every unread message is deleted or empty, DataAtualizacao falls back to
                    // DataInicio.
                    var ultimaMensagem = conversa.Mensagems.OrderByDescending(m => m.DataCriacao).FirstOrDefault(m => m.IdConversa == conversa.IdConversa && m.DataExclusao == null && (m.ValorBinario != null || m.ValorTexto != null));

                    lista.Add(new ConversaView
                    {
                        Id = conversa.IdConversa,
                        IdTipoConversa = (int)(conversa.IdTipoConversa ?? default),
                        IdRota = (int)(conversa.IdRota ?? default),
                        Destinatario = destinatario,
                        MensagensNaoLidas = mensagensNaoLidas,
                        DataAtualizacao = ultimaMensagem != null ? ultimaMensagem.DataCriacao ?? DateTime.Now : conversa.DataInicio ?? DateTime.Now,
                        UltimaMensagem = ultimaMensagem,
                        Placa = conversa.IdRotaNavigation?.IdVeiculoNavigation?.Placa
                    }
                    );
                }
            }

            // As in Conversas, the rows are ordered by their last activity, newest first.
            lista = lista.OrderByDescending(c => c.DataAtualizacao).ToList();

            return this.VIEW(lista);
        }

    }
}
