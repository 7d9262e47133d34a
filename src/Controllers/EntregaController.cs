/*
 * Serves delivery-tracking pages and polling endpoints over invoices (NotaFiscal), their
 * deliveries (Entrega) and routes (Rotum), using a scheduled-date window and a company filter. The
 * list actions all follow the same order. They pass divPadrao to DIV and default both dates to
 * today. They then choose the company filter, either from the roles of the logged-in user's
 * company or, for system admins and operators, from the requested company, and hand that company
 * to EMPRESA. Finally they query _context with eager loads and fill ViewData. The current status
 * of an invoice or delivery is the situation record whose DataFim is null, and initial-status
 * constants stand in when there is none. The polling endpoints build semicolon-separated status
 * strings and turn any exception into a Problem response.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json.Linq;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.BD;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;
using Microsoft.Extensions.Options;


namespace TransportadoraWeb.Controllers
{
    /// <summary>
    /// Class-level role list. Actions without their own Authorize attribute (the detail and polling
    /// actions) are reachable by every role listed here.
    /// </summary>
    [Authorize(Roles = "ADM_SIS,ADM_SYSAZA,ADM_TRA,ADM_CLI,OPE_CLI,OPE_SYSAZA,OPE_TRA")]
    public class EntregaController : BaseController
    {
        /// <summary>
        /// Injected EF Core context. Every action reads through it, and none of them calls
        /// SaveChanges.
        /// </summary>
        private readonly TransportadoraContext _context;

        public EntregaController(TransportadoraContext context)
        {
            _context = context;
        }

        [Authorize(Roles = "ADM_SIS,ADM_SYSAZA,ADM_TRA,ADM_CLI,OPE_CLI,OPE_SYSAZA,OPE_TRA")]
        public async Task<IActionResult> Entregas(string divPadrao, int? filtroCodigoEmpresa, DateTime? filtroDataInicio, DateTime? filtroDataFim, int? filtroIdStatus)
        {
            DIV(divPadrao);

            // Both dates default to today, so calling with no filters shows only routes scheduled
            // for the current day.
            var dataInicio = filtroDataInicio ?? DateTime.Now.Date;
            var dataFimFiltro = filtroDataFim ?? DateTime.Now.Date;
            var entregas = new List<NotaFiscal>();
            int filtroCliente = 0;
            int filtroTransportadora= 0;
            var empresa = EMPRESA_USUARIO();
            // Stored as a boxed bool. The condition below casts it back, so the key must be set
            // before that check.
            ViewData["Admin"] = OPERADOR_SYSAZA() || ADMIN_SYSAZA() || ADMIN_SIS();

            // Só os administradores escolhem a empresa; os demais ficam na sua.
            if (filtroCodigoEmpresa == null || !(bool)ViewData["Admin"])
            {
                var pessoa = EMPRESA_USUARIO();
                // A company that holds both the client role and the carrier role gets both filters
                // set. The query then requires the invoice to match both ids.
                if (pessoa.PapelPessoas.Any(pp => pp.IdPapel == Papeis.PJ_CLIENTE))
                {
                    filtroCliente = pessoa.IdPessoa;
                    empresa = pessoa;

                }

                if (pessoa.PapelPessoas.Any(pp => pp.IdPapel == Papeis.PJ_TRANSPORTADORA))
                {
                    filtroTransportadora = pessoa.IdPessoa;
                    empresa = pessoa;
                }
            }
            else
            {
                // Loads the requested company with its roles, because the next line needs them to
                // tell a carrier from a client. A deleted or unknown id yields null here.
                empresa = await _context.Pessoas.Include(e => e.PapelPessoas).FirstOrDefaultAsync(e => e.DataExclusao == null && e.IdPessoa == filtroCodigoEmpresa);
                // A carrier company filters by carrier and anything else filters by client. For
                // example, for company 12 with the PJ_TRANSPORTADORA role, filtroCliente is 0 and
                // filtroTransportadora is 12. If company 12 is not found, empresa is null, the
                // comparison is false, and 12 is used as the client filter.
                filtroCliente = empresa?.PapelPessoas.Any(pp => pp.IdPapel == Papeis.PJ_TRANSPORTADORA) == true ? 0 : filtroCodigoEmpresa.Value;
                filtroTransportadora = filtroCliente == 0 ? filtroCodigoEmpresa.Value : 0;
            }

            EMPRESA(empresa);

            // The upper bound uses dataFimFiltro.AddDays(1) with a strict less-than, so the whole
            // end day is included. With start and end both on day D, the range runs from D 00:00
            // up to, but not including, D+1 00:00.
            entregas = await _context.NotaFiscals
                              .Include(nf => nf.IdEntregaNavigation)
                                  .ThenInclude(nf => nf.IdRotaNavigation)
                              .Include(nf => nf.IdPessoaClienteNavigation)
                              .Include(nf => nf.IdPessoaTransportadoraNavigation)
                              .Include("SituacaoNotaFiscals.IdSituacaoNavigation")
                              .Include(nf => nf.Items)
                              .Where(nf =>
                                nf.IdEntregaNavigation.IdRotaNavigation.DataPrevista >= dataInicio &&
                                nf.IdEntregaNavigation.IdRotaNavigation.DataPrevista < dataFimFiltro.AddDays(1) &&
                                (filtroCliente == 0 || nf.IdPessoaCliente == filtroCliente) && 
                                (filtroTransportadora == 0 || nf.IdPessoaTransportadora== filtroTransportadora))
                                .ToListAsync();

            ViewData["FiltroCodigoEmpresa"] = filtroCodigoEmpresa;
            ViewData["FiltroDataInicio"] = dataInicio;
            ViewData["FiltroDataFim"] = dataFimFiltro;

            return VIEW(entregas);
        }

        [Authorize(Roles = "ADM_SIS,ADM_SYSAZA,ADM_CLI,OPE_CLI,OPE_SYSAZA")]
        public async Task<IActionResult> NotasFiscais(string divPadrao, int? filtroEmpresa, DateTime? filtroDataInicio, DateTime? filtroDataFim, int? filtroIdStatus)
        {
            DIV(divPadrao);

            var dataInicio = filtroDataInicio ?? DateTime.Now.Date;
            var dataFim = filtroDataFim ?? DateTime.Now.Date;
            var notasFiscais = new List<NotaFiscal>();
            int? filtroCliente = null;
            var empresa = EMPRESA_USUARIO();
            ViewData["Admin"] = OPERADOR_SYSAZA() || ADMIN_SYSAZA() || ADMIN_SIS();

            // Non-admins, or admins who give no company, fall back to their own company. Only a
            // company with the client role narrows the query.
            if (filtroEmpresa == null || !(bool)ViewData["Admin"])
            {
                var pessoa = EMPRESA_USUARIO();
                if (pessoa.PapelPessoas.Any(pp => pp.IdPapel == Papeis.PJ_CLIENTE))
                {
                    filtroCliente = pessoa.IdPessoa;
                    empresa = pessoa;

                }
            }
            else
            {
                empresa = await _context.Pessoas.FirstOrDefaultAsync(e => e.DataExclusao == null && e.IdPessoa == filtroEmpresa);
                // For admins the requested id is always used as a client id, whatever roles that
                // company holds.
                filtroCliente = filtroEmpresa;
            }

            EMPRESA(empresa);

            // Exclusive upper bound one day after dataFim, so that routes scheduled at any time on
            // the end day are included.
            var dataFimFiltro = dataFim.AddDays(1);

            notasFiscais = await _context.NotaFiscals.Include(nf => nf.IdEntregaNavigation)
                                                         .ThenInclude(nf => nf.IdRotaNavigation)
                                                         .Include(nf => nf.IdPessoaClienteNavigation)
                                                         .Include(nf => nf.IdPessoaTransportadoraNavigation)
                                                         .Include("SituacaoNotaFiscals.IdSituacaoNavigation")
                                                         .Include(nf => nf.Items)
                                               .Where(nf =>
                                                              nf.IdEntregaNavigation.IdRotaNavigation.DataPrevista >= dataInicio &&
                                                              nf.IdEntregaNavigation.IdRotaNavigation.DataPrevista < dataFimFiltro &&
                                                              (null == filtroCliente || nf.IdPessoaCliente == filtroCliente)).OrderByDescending(nf => nf.IdEntregaNavigation.IdRotaNavigation.DataPrevista)
                                              .ToListAsync();

            // Adds placeholder situations in memory to invoices and deliveries that have none, so
            // the view always finds at least one status description.
            foreach (var notaFiscal in notasFiscais)
            {
                // Attaches an initial-status SituacaoNotaFiscal with only a description set. No id
                // is given, and nothing in this action persists it.
                if (notaFiscal.SituacaoNotaFiscals.Count == 0)
                {
                    notaFiscal.SituacaoNotaFiscals.Add(new SituacaoNotaFiscal()
                    {
                        IdSituacaoNavigation = new Situacao()
                        {
                            Descricao = Situacoes.NF_INICIAL
                        }
                    });
                }

                // The same fallback for the delivery. Deliveries shared by several invoices get
                // the placeholder only once, because the second pass sees a count of 1.
                if (notaFiscal.IdEntregaNavigation.SituacaoEntregas.Count == 0)
                {
                    notaFiscal.IdEntregaNavigation.SituacaoEntregas.Add(new SituacaoEntrega()
                    {
                        IdSituacaoNavigation = new Situacao()
                        {
                            Descricao = Situacoes.EN_INICIAL
                        }
                    });
                }
            }

            ViewData["FiltroCodigoEmpresa"] = filtroEmpresa;
            ViewData["FiltroDataInicio"] = dataInicio;
            // ViewData holds the user-entered end date, not the exclusive bound, so the form shows
            // back what was typed.
            ViewData["FiltroDataFim"] = dataFim;

            return VIEW(notasFiscais);
        }

        [Authorize(Roles = "ADM_SIS,ADM_SYSAZA,ADM_TRA,OPE_SYSAZA,OPE_TRA")]
        public async Task<IActionResult> Rotas(string divPadrao, int? filtroEmpresa, DateTime? filtroDataInicio, DateTime? filtroDataFim, int? filtroIdStatus)
        {
            DIV(divPadrao);

            var dataInicio = filtroDataInicio ?? DateTime.Now.Date;
            var dataFim = filtroDataFim ?? DateTime.Now.Date;
            var rotas = new List<Rotum>();
            int? filtroTransportadora = null;
            var empresa = EMPRESA_USUARIO();
            ViewData["Admin"] = OPERADOR_SYSAZA() || ADMIN_SYSAZA() || ADMIN_SIS();

            if (filtroEmpresa == null || !(bool)ViewData["Admin"])
            {
                var pessoa = EMPRESA_USUARIO();
                // Only a company with the carrier role restricts the list. Otherwise
                // filtroTransportadora stays null and no company filter applies.
                if (pessoa.PapelPessoas.Any(pp => pp.IdPapel == Papeis.PJ_TRANSPORTADORA))
                {
                    filtroTransportadora = pessoa.IdPessoa;
                    empresa = pessoa;

                }
            }
            else
            {
                empresa = await _context.Pessoas.FirstOrDefaultAsync(e => e.DataExclusao == null && e.IdPessoa == filtroEmpresa);
                // For admins the requested id is matched against the route's company.
                filtroTransportadora = filtroEmpresa;
            }

            EMPRESA(empresa);

            var dataFimFiltro = dataFim.AddDays(1);

            rotas = await _context.Rota
                                  .Include(r => r.IdPessoaEmpresaNavigation)
                                  .Include(r => r.IdPessoaMotoristaNavigation)
                                  .Include(r => r.IdVeiculoNavigation)
                                  .Include("Entregas.SituacaoEntregas.IdSituacaoNavigation")
                                  .Where(r =>
                                                  r.DataPrevista >= dataInicio &&
                                                  r.DataPrevista < dataFimFiltro &&
                                                  (null == filtroTransportadora || r.IdPessoaEmpresa == filtroTransportadora))
                                  .OrderByDescending(r => r.DataPrevista)
                                  .ThenByDescending(r => r.IdRota)
                                  .ToListAsync();


            ViewData["FiltroCodigoEmpresa"] = filtroEmpresa;
            ViewData["FiltroDataInicio"] = dataInicio;
            ViewData["FiltroDataFim"] = dataFim;

            return VIEW(rotas);
        }





        /// <summary>
        /// Shows one invoice with its route, vehicle, driver, client, carrier, address, status and,
        /// when geocoding succeeds, the destination coordinate. idEmpresa is accepted but not read
        /// here.
        /// </summary>
        public async Task<IActionResult> DetalhesNotaFiscal(int? id, int? idRota, int? idEmpresa, string divPadrao, string mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);

            // A missing id returns 404 before any user data is read.
            if (id == null || _context.NotaFiscals == null)
            {
                return NotFound();
            }

            // Tells the view whether the user's company has the client role.
            var usuarioCliente = EMPRESA_USUARIO().PapelPessoas.Any(pp => pp.IdPapel == Papeis.PJ_CLIENTE);
            ViewData["UsuarioCliente"] = usuarioCliente;

            ViewData["IdRota"] = idRota;

            // Each ThenInclude chain starts again from IdEntregaNavigation, because one chain can
            // follow only a single path. Together they load both the vehicle and the driver with
            // the driver's documents.
            var notaFiscal =
                            await _context.NotaFiscals
                              .Include(nf => nf.IdEntregaNavigation)
                                .ThenInclude(nf => nf.IdRotaNavigation)
                                    .ThenInclude(nf => nf.IdVeiculoNavigation)
                              .Include(nf => nf.IdEntregaNavigation)
                                .ThenInclude(nf => nf.IdRotaNavigation)
                                    .ThenInclude(nf => nf.IdPessoaMotoristaNavigation)
                                        .ThenInclude(nf => nf.Documentos)
                              .Include("SituacaoNotaFiscals.IdSituacaoNavigation")
                              .Include("EnderecoNotaFiscals.IdEnderecoNavigation")
                              .Include(nf => nf.Items)
                              .FirstOrDefaultAsync(c => c.IdNotaFiscal == id);

            if (notaFiscal == null)
            {
                return NotFound();
            }

            var idEmpresaUsuario = EMPRESA_USUARIO().IdPessoa;
            // Non-admins may see the invoice only if their company is its client, its carrier, or
            // the company of its route. Any other user gets Forbid even though the invoice exists.
            if (!(OPERADOR_SYSAZA() || ADMIN_SYSAZA() || ADMIN_SIS()) && notaFiscal.IdPessoaCliente != idEmpresaUsuario &&
                notaFiscal.IdPessoaTransportadora != idEmpresaUsuario && notaFiscal.IdEntregaNavigation?.IdRotaNavigation?.IdPessoaEmpresa != idEmpresaUsuario)
            {
                return Forbid();
            }

            // The client is loaded only if it is a legal entity (PESSOA_PJ) that holds the client
            // role and is not deleted. Otherwise clienteEntity is null and the view model below
            // gets null fields instead of failing.
            var clienteEntity =
                        await _context.Pessoas.Include(c => c.PapelPessoas)
                                              .Include(c => c.Documentos)
                                              .FirstOrDefaultAsync(c => c.IdPessoa == notaFiscal.IdPessoaCliente &&
                                                                        c.IdTipoPessoa == Tipos.PESSOA_PJ &&
                                                                        c.PapelPessoas.Any(pp => pp.IdPapel == Papeis.PJ_CLIENTE) &&
                                                                        c.DataExclusao == null);

            // The same lookup for the carrier, which requires the PJ_TRANSPORTADORA role.
            var transportadoraEntity =
                        await _context.Pessoas.Include(c => c.PapelPessoas)
                                              .Include(c => c.Documentos)
                                              .FirstOrDefaultAsync(c => c.IdPessoa == notaFiscal.IdPessoaTransportadora &&
                                                                        c.IdTipoPessoa == Tipos.PESSOA_PJ &&
                                                                        c.PapelPessoas.Any(pp => pp.IdPapel == Papeis.PJ_TRANSPORTADORA) &&
                                                                        c.DataExclusao == null);


            var cliente = new PessoaJuridicaView()
            {
                Nome = clienteEntity?.Nome,
                NomeFantasia = clienteEntity?.Apelido,
                Cnpj = clienteEntity?.Documentos.FirstOrDefault(d => d.IdTipoDocumento == Tipos.DOCUMENTO_CNPJ)?.Codigo
            };

            var transportadora = new PessoaJuridicaView()
            {
                Nome = transportadoraEntity?.Nome,
                NomeFantasia = transportadoraEntity?.Apelido,
                Cnpj = transportadoraEntity?.Documentos.FirstOrDefault(d => d.IdTipoDocumento == Tipos.DOCUMENTO_CNPJ)?.Codigo
            };

            // The driver's CPF comes from the documents loaded through the route's driver
            // navigation.
            var motorista = new PessoaFisicaView()
            {
                Nome = notaFiscal?.IdEntregaNavigation.IdRotaNavigation.IdPessoaMotoristaNavigation?.Nome,
                Cpf = notaFiscal?.IdEntregaNavigation.IdRotaNavigation.IdPessoaMotoristaNavigation?.Documentos.FirstOrDefault(d => d.IdTipoDocumento == Tipos.DOCUMENTO_CPF)?.Codigo
            };

            // Only the first linked address is used for display and geocoding.
            var endereco = notaFiscal.EnderecoNotaFiscals.FirstOrDefault()?.IdEnderecoNavigation;
            // Geocodes the address with a missing street number passed as 0. .Result waits for the
            // lookup to finish before the view is built.
            var coordenadaDestino = endereco == null ? null : Localizacao.ObterCoordenada(endereco.Logradouro, endereco.Numero ?? 0, endereco.Complemento, endereco.Bairro, endereco.Cidade, endereco.Cep).Result;

            // A latitude of 0 counts as no result, so the CoordenadaDestino key is left unset. The
            // view must handle it being absent.
            if (coordenadaDestino != null && coordenadaDestino.Latitude != 0)
            {
                ViewData["CoordenadaDestino"] = coordenadaDestino;
            }
            ViewData["Admin"] = OPERADOR_SYSAZA() || ADMIN_SYSAZA() || ADMIN_SIS();
            ViewData["Cliente"] = cliente;
            ViewData["Transportadora"] = transportadora;
            // The current status is the situation with no DataFim. It falls back to NF_INICIAL
            // when there is none.
            ViewData["Situacao"] = notaFiscal?.SituacaoNotaFiscals.FirstOrDefault(s => s.DataFim == null)?.IdSituacaoNavigation?.Descricao ?? Situacoes.NF_INICIAL;
            ViewData["Endereco"] = endereco;
            ViewData["Motorista"] = motorista;
            ViewData["Veiculo"] = notaFiscal?.IdEntregaNavigation.IdRotaNavigation.IdVeiculoNavigation;

            return VIEW(notaFiscal);
        }




        /// <summary>
        /// Shows every invoice on one route that the user may see, along with the route's overall
        /// status. A user with no rights gets an empty list rather than Forbid, because the access
        /// rule is part of the query.
        /// </summary>
        public async Task<IActionResult> DetalhesRota(int? id, string divPadrao, string mensagem)
        {
            DIV(divPadrao);


            var notasfiscais = new List<NotaFiscal>();
            var admin = OPERADOR_SYSAZA() || ADMIN_SYSAZA() || ADMIN_SIS();
            var idEmpresaUsuario = EMPRESA_USUARIO().IdPessoa;

            // Passes null to EMPRESA, unlike the list actions, which pass the chosen company.
            EMPRESA(null);

            notasfiscais = await _context.NotaFiscals
                                         .Include(nf => nf.IdEntregaNavigation)
                                             .ThenInclude(nf => nf.IdRotaNavigation)
                                                    .ThenInclude(nf => nf.IdVeiculoNavigation)
                                         .Include(nf => nf.IdEntregaNavigation)
                                             .ThenInclude(nf => nf.IdRotaNavigation)
                                                    .ThenInclude(nf => nf.IdPessoaMotoristaNavigation)
                                         .Include(nf => nf.IdPessoaClienteNavigation)
                                         .Include(nf => nf.IdPessoaTransportadoraNavigation)
                                         .Include("SituacaoNotaFiscals.IdSituacaoNavigation")
                                         .Include("IdEntregaNavigation.SituacaoEntregas.IdSituacaoNavigation")
                                         .Include("EnderecoNotaFiscals.IdEnderecoNavigation")
                                         .Include(nf => nf.Items)


                                         .Where(nf => nf.IdEntregaNavigation.IdRota == id &&
                                                      (admin || nf.IdPessoaCliente == idEmpresaUsuario || nf.IdPessoaTransportadora == idEmpresaUsuario ||
                                                       nf.IdEntregaNavigation.IdRotaNavigation.IdPessoaEmpresa == idEmpresaUsuario)).ToListAsync();


            // Adds in-memory placeholder statuses, as in NotasFiscais, so the view and
            // Funcoes.SituacaoRota always find at least one situation per invoice and delivery.
            foreach (var notaFiscal in notasfiscais)
            {
                if (notaFiscal.SituacaoNotaFiscals.Count == 0)
                {
                    notaFiscal.SituacaoNotaFiscals.Add(new SituacaoNotaFiscal()
                    {
                        IdSituacaoNavigation = new Situacao()
                        {
                            Descricao = Situacoes.NF_INICIAL
                        }
                    });
                }

                if (notaFiscal.IdEntregaNavigation.SituacaoEntregas.Count == 0)
                {
                    notaFiscal.IdEntregaNavigation.SituacaoEntregas.Add(new SituacaoEntrega()
                    {
                        IdSituacaoNavigation = new Situacao()
                        {
                            Descricao = Situacoes.EN_INICIAL
                        }
                    });
                }
            }

            // Distinct collapses deliveries shared by several invoices, because a tracking query
            // returns a single instance per delivery. Each delivery is then counted once when the
            // route status is derived.
            var situacaoRota = Funcoes.SituacaoRota(notasfiscais.Select(nf => nf.IdEntregaNavigation).Distinct().ToList());

            ViewData["Situacao"] = situacaoRota;
            ViewData["Admin"] = admin;
            ViewData["IdRota"] = id;



            return VIEW(notasfiscais);
        }

        /// <summary>
        /// Polling endpoint for one route. It returns the route status, one status string per
        /// visible invoice and, while the route is "Iniciada", the coordinate of the delivery in
        /// progress.
        /// </summary>
        public async Task<IActionResult> BuscaEntregaEmAndamento(int? idRota)
        {
            try
            {
                var entregaAndamento = new EntregaEmAndamentoView();

                // Both null and 0 are rejected with a Problem response rather than 404.
                if (idRota == null || idRota == 0) return Problem("Rota não encontrada");

                var admin = OPERADOR_SYSAZA() || ADMIN_SYSAZA() || ADMIN_SIS();
                var idEmpresaUsuario = EMPRESA_USUARIO().IdPessoa;

                var notasFiscais = await _context.NotaFiscals
                                  .Include(nf => nf.IdEntregaNavigation)
                                  .Include("SituacaoNotaFiscals.IdSituacaoNavigation")
                                  .Include("IdEntregaNavigation.SituacaoEntregas.IdSituacaoNavigation")
                                  .Include("EnderecoNotaFiscals.IdEnderecoNavigation")
                                  .Where(nf => nf.IdEntregaNavigation.IdRota == idRota &&
                                               (admin || nf.IdPessoaCliente == idEmpresaUsuario || nf.IdPessoaTransportadora == idEmpresaUsuario ||
                                                nf.IdEntregaNavigation.IdRotaNavigation.IdPessoaEmpresa == idEmpresaUsuario)).ToListAsync();

                // Computed before the per-invoice loop and without placeholders, so deliveries
                // with no situations are passed to Funcoes.SituacaoRota as they are.
                var situacaoRota = Funcoes.SituacaoRota(notasFiscais.Select(nf => nf.IdEntregaNavigation).Distinct().ToList());

                entregaAndamento.SituacaoRota = situacaoRota;

                foreach (var notaFiscal in notasFiscais)
                {
                    // Reads the open invoice situation directly and falls back to NF_INICIAL,
                    // instead of adding placeholders as the page actions do.
                    var situacaoNota = notaFiscal.SituacaoNotaFiscals.FirstOrDefault(s => s.DataFim == null)?.IdSituacaoNavigation.Descricao ?? Situacoes.NF_INICIAL;
                    // A delivery whose open status description contains "Disponível" is reported
                    // with EN_INICIAL in its place. No open status also gives EN_INICIAL.
                    var situacaoEntrega = notaFiscal.IdEntregaNavigation.SituacaoEntregas.FirstOrDefault(s => s.DataFim == null)?.IdSituacaoNavigation?.Descricao?.Replace("Disponível", Situacoes.EN_INICIAL) ?? Situacoes.EN_INICIAL;
                    // Each entry has the form "id;invoiceStatus;deliveryStatus;cssClass". For
                    // example, invoice 57 gives "57;" followed by its three values, so a client
                    // splitting on ';' relies on no description containing a semicolon.
                    var nota = notaFiscal.IdNotaFiscal + ";" + situacaoNota + ";" + situacaoEntrega + ";" + Funcoes.ClasseCssPorStatus(situacaoNota);

                    entregaAndamento.SituacaoEntregas.Add(nota);
                }

                ///*Se a situação da rota for iniciada pesquiso a coordenada do destino e envio no retorno da solicitação*/
                if (situacaoRota == "Iniciada")
                {
                    // Picks the first delivery whose open situation has the EN_EM_ANDAMENTO id. It
                    // compares IdSituacao rather than the description.
                    var entregaEmAndamento = notasFiscais.Select(nf => nf.IdEntregaNavigation).FirstOrDefault(e => e.SituacaoEntregas.Any(s => s.DataFim == null && s.IdSituacao == Situacoes.EN_EM_ANDAMENTO));
                    if (entregaEmAndamento != null)
                    {
                        // NotaFiscals on the delivery is reached through the invoices this query
                        // already loaded, and their first linked address is the destination.
                        var endereco = entregaEmAndamento.NotaFiscals.FirstOrDefault()?.EnderecoNotaFiscals.FirstOrDefault().IdEnderecoNavigation;

                        var coordenadaDestino = Localizacao.ObterCoordenada(endereco.Logradouro, endereco.Numero ?? 0, endereco.Complemento, endereco.Bairro, endereco.Cidade, endereco.Cep).Result;

                        if (coordenadaDestino == null || coordenadaDestino.Latitude == 0)
                        {
                            // When the first lookup finds nothing, it retries with "*" in place of
                            // the neighbourhood.
                            coordenadaDestino = Localizacao.ObterCoordenada(endereco.Logradouro, endereco.Numero ?? 0, endereco.Complemento, "*", endereco.Cidade, endereco.Cep).Result;
                        }

                        // The coordinate and IdEntrega are set together and only on success, so a
                        // client can treat a missing IdEntrega as no destination found.
                        if (coordenadaDestino != null && coordenadaDestino.Latitude != 0)
                        {
                            entregaAndamento.CoordenadaDestino = coordenadaDestino;
                            entregaAndamento.IdEntrega = entregaEmAndamento.IdEntrega;
                        }
                    }
                }

                return Ok(entregaAndamento);
            }
            catch (Exception ex)
            {
                // Any failure, including one inside the geocoding wait, reaches the caller only as
                // the exception message.
                return Problem(ex.Message);
            }

        }

        /// <summary>
        /// Polling counterpart of NotasFiscais. It applies the same client filter and date window
        /// and returns one status string per invoice, in the same format as
        /// BuscaEntregaEmAndamento, with no ordering.
        /// </summary>
        public async Task<IActionResult> BuscaAtualizacaoEntregas(int? filtroEmpresa, DateTime? filtroDataInicio, DateTime? filtroDataFim)
        {
            try
            {
                var dataInicio = filtroDataInicio ?? DateTime.Now.Date;
                var dataFimFiltro = filtroDataFim ?? DateTime.Now.Date;
                var notasFiscais = new List<NotaFiscal>();
                int? filtroCliente = null;
                var empresa = EMPRESA_USUARIO();

                // Whether the user is an admin is checked directly here, since this endpoint does
                // not set ViewData["Admin"].
                if (filtroEmpresa == null || !(OPERADOR_SYSAZA() || ADMIN_SYSAZA() || ADMIN_SIS()))
                {
                    var pessoa = EMPRESA_USUARIO();
                    if (pessoa.PapelPessoas.Any(pp => pp.IdPapel == Papeis.PJ_CLIENTE))
                    {
                        filtroCliente = pessoa.IdPessoa;
                        empresa = pessoa;

                    }
                }
                else
                {
                    empresa = await _context.Pessoas.FirstOrDefaultAsync(e => e.DataExclusao == null && e.IdPessoa == filtroEmpresa);
                    filtroCliente = filtroEmpresa;
                }

                EMPRESA(empresa);

                // Extends the end date by one day, so the strict upper bound below covers the
                // whole end day.
                dataFimFiltro = dataFimFiltro.AddDays(1);

                notasFiscais = await _context.NotaFiscals.Include(nf => nf.IdEntregaNavigation)
                                           .Include("SituacaoNotaFiscals.IdSituacaoNavigation")
                                           .Include("IdEntregaNavigation.SituacaoEntregas.IdSituacaoNavigation")
                                                .Where(nf => nf.IdEntregaNavigation.IdRotaNavigation.DataPrevista >= dataInicio &&
                                                             nf.IdEntregaNavigation.IdRotaNavigation.DataPrevista < dataFimFiltro &&
                                                             (null == filtroCliente || nf.IdPessoaCliente == filtroCliente)).ToListAsync();


                var ret = new EntregaEmAndamentoView();

                foreach (var notaFiscal in notasFiscais)
                {
                    var situacaoNota = notaFiscal.SituacaoNotaFiscals.FirstOrDefault(s => s.DataFim == null)?.IdSituacaoNavigation.Descricao ?? Situacoes.NF_INICIAL;
                    var situacaoEntrega = notaFiscal.IdEntregaNavigation.SituacaoEntregas.FirstOrDefault(s => s.DataFim == null)?.IdSituacaoNavigation?.Descricao?.Replace("Disponível", Situacoes.EN_INICIAL) ?? Situacoes.EN_INICIAL;
                    var nota = notaFiscal.IdNotaFiscal + ";" + situacaoNota + ";" + situacaoEntrega + ";" + Funcoes.ClasseCssPorStatus(situacaoNota);

                    ret.SituacaoEntregas.Add(nota);
                }

                return Ok(ret);
            }
            catch (Exception ex)
            {
                return Problem(ex.Message);
            }
        }


        /// <summary>
        /// Polling counterpart of Rotas. It returns one "IdRota;routeStatus" string per route in
        /// the window, for example "8;Iniciada".
        /// </summary>
        public async Task<IActionResult> BuscaAtualizacaoRotas(int? filtroEmpresa, DateTime? filtroDataInicio, DateTime? filtroDataFim)
        {
            try
            {
                var dataInicio = filtroDataInicio ?? DateTime.Now.Date;
                var dataFimFiltro = filtroDataFim ?? DateTime.Now.Date;
                int? filtroTransportadora = null;
                var empresa = EMPRESA_USUARIO();
                var pessoa = EMPRESA_USUARIO();

                // If the user has no company, an empty result is returned before any filter is
                // built.
                if (null == empresa)
                {
                    return Ok(new EntregaEmAndamentoView());

                }
                else
                {
                    if (filtroEmpresa == null || !(OPERADOR_SYSAZA() || ADMIN_SYSAZA() || ADMIN_SIS()))
                    {
                        var pessoaTransportadora = EMPRESA_USUARIO();
                        if (pessoaTransportadora.PapelPessoas.Any(pp => pp.IdPapel == Papeis.PJ_TRANSPORTADORA))
                        {
                            // Sets the filter from pessoa, which holds the same EMPRESA_USUARIO
                            // result that the role check used.
                            filtroTransportadora = pessoa.IdPessoa;
                            empresa = pessoa;

                        }
                    }
                    else
                    {
                        empresa = await _context.Pessoas.FirstOrDefaultAsync(e => e.DataExclusao == null && e.IdPessoa == filtroEmpresa);
                        filtroTransportadora = filtroEmpresa;
                    }

                    dataFimFiltro = dataFimFiltro.AddDays(1);

                    EMPRESA(empresa);

                    var rotas = await _context.Rota
                                        .Include(r => r.IdPessoaEmpresaNavigation)
                                        .Include(r => r.IdPessoaMotoristaNavigation)
                                        .Include(r => r.IdVeiculoNavigation)
                                        .Include("Entregas.SituacaoEntregas.IdSituacaoNavigation")
                                        .Where(r => r.DataPrevista >= dataInicio &&
                                              r.DataPrevista < dataFimFiltro &&
                                              (filtroTransportadora == null || r.IdPessoaEmpresa == filtroTransportadora)).ToListAsync();

                    var ret = new EntregaEmAndamentoView();

                    foreach (var rota in rotas)
                    {
                        // Works from each route's own deliveries. Unlike DetalhesRota, no access
                        // filter is applied to the invoices, and no placeholder statuses are
                        // added.
                        var situacaoRota = Funcoes.SituacaoRota(rota.Entregas.ToList());
                        var retorno = rota.IdRota + ";" + situacaoRota;

                        ret.SituacaoEntregas.Add(retorno);
                    }

                    return Ok(ret);
                }
            }
            catch (Exception ex)
            {
                // Turns any exception into a Problem response carrying only the message.
                return Problem(ex.Message);
            }
        }



    }
}
