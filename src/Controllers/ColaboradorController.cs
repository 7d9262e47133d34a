/*
 * Manages the people linked to a company: listing, creating, editing and removing those links,
 * plus a lookup by CPF. Each action loads the target company from idEmpresa and checks it with
 * Permissoes.BASICA against the logged user's profiles and company. A link is a PessoaPessoas row
 * with a role (IdPapel), active while DataExclusao is null; removals set DataExclusao and
 * IdUsuarioExclusao instead of deleting rows. For the TORRE_CONTROLE company, an extra
 * PF_ADMINISTRADOR link to SISTEMA marks a person as admin, and only a system admin can change it.
 * Create redirects to Edit, and Edit and Delete redirect to Index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using TransportadoraWeb.BD;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Authorization;

namespace TransportadoraWeb.Controllers
{
    /// <summary>
    /// Only the four listed profiles can reach any action. Finer checks for each company happen
    /// inside the actions through Permissoes.BASICA.
    /// </summary>
    [Authorize(Roles = "ADM_SIS,ADM_TDC,ADM_TRA,ADM_CLI")]
    public class ColaboradorController : BaseController
    {
        /// <summary>
        /// Every query and update in this controller goes through this context. Changes are written
        /// only by the SaveChangesAsync calls in Create, Edit and DeleteConfirmed.
        /// </summary>
        private readonly TransportadoraContext _context;

        public ColaboradorController(TransportadoraContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Builds one PessoaFisicaView for each active link between a PJ company and a person,
        /// limited to idEmpresa when one is given. Example: tdc=true with no idEmpresa lists the
        /// people of TORRE_CONTROLE.
        /// </summary>
        public async Task<IActionResult> Index(int? idEmpresa, bool? tdc, bool? sistema, string divPadrao, string mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);
            // The default is set before the permission check, so the check and the query below
            // both use the control tower.
            if(tdc == true && idEmpresa == null)
                idEmpresa = Constantes.Pessoas.TORRE_CONTROLE;
            Usuario logado = USUARIO_LOGADO();

            List<string> perfis = PERFIS_USUARIO();
            Pessoa empresaLogado = EMPRESA_USUARIO();
            // PapelPessoas is included so the permission check can see the company's roles. When
            // idEmpresa is null this is null, and Permissoes.BASICA decides what that means.
            Pessoa empresa = _context.Pessoas.Include(e => e.PapelPessoas).FirstOrDefault(e => e.IdPessoa == idEmpresa);

            if (!Permissoes.BASICA(perfis, empresaLogado, empresa))
            {
                return PROBLEMA("Usuário sem permissão.");
            }

            ViewData["IdUsuarioLogado"] = logado.IdPessoa;
            ViewData["Empresa"] = empresa;

            bool adminSistema = ADMIN_SIS();
            ViewData["AdminSistema"] = adminSistema;

            List<PessoaPessoa> pessoaPessoas = new List<PessoaPessoa>();
            // Eager loading of company, person, creator, documents and role lets the loop read
            // navigations without more queries. A row is kept only if its company is PJ and the
            // link, the company and the person all have DataExclusao null. A null idEmpresa drops
            // the company filter and lists the people of every company.
            pessoaPessoas = _context.PessoaPessoas
                .Include(x => x.IdPessoaEmpresaNavigation)
                .Include(x => x.IdPessoaColaboradorNavigation)
                .Include(x => x.IdPessoaColaboradorNavigation.IdUsuarioCriacaoNavigation)
                .Include(x => x.IdPessoaColaboradorNavigation.Documentos)
                .Include(x => x.IdPapelNavigation)
                .Where(x =>
                    x.IdPessoaEmpresaNavigation.IdTipoPessoa == TransportadoraWeb.Constantes.Tipos.PESSOA_PJ
                    &&
                    (x.IdPessoaEmpresa == idEmpresa || idEmpresa == null)
                    &&
                    x.DataExclusao == null && x.IdPessoaEmpresaNavigation.DataExclusao == null && x.IdPessoaColaboradorNavigation.DataExclusao == null)
                .ToList();

            List<PessoaFisicaView> modelos = new List<PessoaFisicaView>();
            foreach (PessoaPessoa pp in pessoaPessoas)
            {
                bool isAdmin = false;
                // The admin flag is queried only when listing the control tower. It is true when
                // the person also has an active PF_ADMINISTRADOR link to SISTEMA. For any other
                // company IsAdmin stays false. This runs one query per row.
                if (idEmpresa == TransportadoraWeb.Constantes.Pessoas.TORRE_CONTROLE)
                    isAdmin = _context.PessoaPessoas.Any(x => x.IdPessoaEmpresa == TransportadoraWeb.Constantes.Pessoas.SISTEMA && x.IdPessoaColaborador == pp.IdPessoaColaborador && x.IdPapel == TransportadoraWeb.Constantes.Papeis.PF_ADMINISTRADOR && x.DataExclusao == null);
                // A person with two active roles in the same company produces two rows.
                modelos.Add(new PessoaFisicaView
                {
                    Id = pp.IdPessoaColaborador,
                    Nome = pp.IdPessoaColaboradorNavigation.Nome,
                    Cpf = Funcoes.FormataCodigoDocumento(pp.IdPessoaColaboradorNavigation.Documentos?.FirstOrDefault(d => d.IdTipoDocumento == TransportadoraWeb.Constantes.Tipos.DOCUMENTO_CPF)),
                    DataNascimento = pp.IdPessoaColaboradorNavigation.DataOrigem,
                    Empresa = pp.IdPessoaEmpresaNavigation.Nome,
                    Papel = pp.IdPapelNavigation,
                    Imagem = Funcoes.GetFormFile(pp.IdPessoaColaboradorNavigation.Imagem),

                    DataCriacao = pp.IdPessoaColaboradorNavigation.DataCriacao,
                    UsuarioCriacao = pp.IdPessoaColaboradorNavigation.IdUsuarioCriacaoNavigation,
                    IsAdmin = isAdmin
                });
            }

            return VIEW(modelos);
        }

        /// <summary>
        /// Returns the PF roles that a company with the given PJ role may assign, after a
        /// placeholder with IdPapel 0, which Create and Edit reject as "Função é obrigatória".
        /// Example: PJ_TRANSPORTADORA gives administrador, operador and motorista;
        /// PJ_TORRE_CONTROLE gives administrador, operador and porteiro; PJ_CLIENTE gives
        /// administrador and operador; any other role gives only administrador.
        /// </summary>
        private List<Papel> GetPapeisColaborador(int idPapel)
        {
            List<int> possiveisPapeis = new List<int>() { TransportadoraWeb.Constantes.Papeis.PF_ADMINISTRADOR };
            if(idPapel == TransportadoraWeb.Constantes.Papeis.PJ_TORRE_CONTROLE || idPapel == TransportadoraWeb.Constantes.Papeis.PJ_CLIENTE || idPapel == TransportadoraWeb.Constantes.Papeis.PJ_TRANSPORTADORA)
            {
                possiveisPapeis.Add(TransportadoraWeb.Constantes.Papeis.PF_OPERADOR);
            }
            if (idPapel == TransportadoraWeb.Constantes.Papeis.PJ_TRANSPORTADORA)
            {
                possiveisPapeis.Add(TransportadoraWeb.Constantes.Papeis.PF_MOTORISTA);
            }
            if (idPapel == TransportadoraWeb.Constantes.Papeis.PJ_TORRE_CONTROLE)
            {
                possiveisPapeis.Add(TransportadoraWeb.Constantes.Papeis.PF_PORTEIRO);
            }

            List<Papel> papeis = new List<Papel>();
            papeis.Add(new Papel { IdPapel = 0, Nome = "Selecione a função" });
            // Reads only roles with IdTipoPessoa PESSOA_PF whose id is in the allowed list. Their
            // order comes from the database, not from the list.
            papeis.AddRange(_context.Papels
                .Where(p => p.IdTipoPessoa == TransportadoraWeb.Constantes.Tipos.PESSOA_PF
                    && possiveisPapeis.Contains(p.IdPapel)).ToList());
            return papeis;
        }

        // GET: Colaborador/Create
        public IActionResult Create(int? idEmpresa, string divPadrao, string mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);
            Pessoa empresa = _context.Pessoas.Include(e => e.PapelPessoas).FirstOrDefault(e => e.IdPessoa == idEmpresa);
            ViewData["Empresa"] = empresa;

            bool adminSistema = ADMIN_SIS();
            ViewData["AdminSistema"] = adminSistema;

            List<string> perfis = PERFIS_USUARIO();
            Pessoa empresaLogado = EMPRESA_USUARIO();
            if (!Permissoes.BASICA(perfis, empresaLogado, empresa))
            {
                return PROBLEMA("Usuário sem permissão.");
            }

            // Only the company's first role decides the choices, so a company with several roles
            // gets the options of that one alone.
            List<Papel> papeis = GetPapeisColaborador(empresa.PapelPessoas.FirstOrDefault().IdPapel);
            // GetPapeisColaborador always puts the placeholder first, so this default is 0 and the
            // form opens with no role chosen.
            ViewData["IdPapelPadrao"] = papeis?.FirstOrDefault()?.IdPapel ?? 0;
            ViewData["Papeis"] = new SelectList(papeis, "IdPapel", "Nome");
            return VIEW();
        }

        // POST: Colaborador/Create
        // To protect from overposting attacks, enable the specific properties you want to bind to.
        // For more details, see http://go.microsoft.com/fwlink/?LinkId=317598.
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> Create(PessoaFisicaView colaborador, int? idEmpresa, string divPadrao, string mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);

            bool adminSistema = ADMIN_SIS();
            ViewData["AdminSistema"] = adminSistema;

            // Only a system admin may set the admin flag on a control-tower person. This check
            // runs before any lookup.
            if(idEmpresa == Constantes.Pessoas.TORRE_CONTROLE && colaborador.IsAdmin && !ADMIN_SIS())
            {
                return PROBLEMA("Usuário sem permissão.");
            }

            // Punctuation is removed so the lookup compares bare digits with Documento.Codigo.
            colaborador.Cpf = Funcoes.RemoveCaracteres(colaborador.Cpf);
            // Finds an active person with an active CPF document equal to the cleaned CPF. The
            // person's company links are loaded too, so the duplicate check below needs no further
            // query.
            Pessoa pessoa = _context.Pessoas
                .Include(p => p.PessoaPessoaIdPessoaColaboradorNavigations)
                    .ThenInclude(pp => pp.IdPessoaEmpresaNavigation)
                .Include(p => p.Documentos)
                .FirstOrDefault(p => p.Documentos.Any(d => d.IdTipoDocumento == Constantes.Tipos.DOCUMENTO_CPF && d.Codigo == colaborador.Cpf && d.DataExclusao == null) && p.DataExclusao == null);

            Pessoa empresa = _context.Pessoas.Include(e => e.PapelPessoas).FirstOrDefault(e => e.IdPessoa == idEmpresa);
            ViewData["Empresa"] = empresa;

            List<string> perfis = PERFIS_USUARIO();
            Pessoa empresaLogado = EMPRESA_USUARIO();
            if (!Permissoes.BASICA(perfis, empresaLogado, empresa))
            {
                return PROBLEMA("Usuário sem permissão.");
            }

            // A null idEmpresa becomes 0 here.
            colaborador.IdEmpresa = idEmpresa.GetValueOrDefault();

            // This document is used for validation and is saved only when a new person is created.
            Documento documento = new Documento { IdTipoDocumento = Constantes.Tipos.DOCUMENTO_CPF, Codigo = Funcoes.RemoveCaracteres(colaborador.Cpf) };
            // A new CPF goes through Validacao.DOCUMENTO, which may add errors under "Cpf". A
            // known person is rejected only if already actively linked to this same company, so
            // one person can belong to several companies.
            if (pessoa == null)
            {
                Validacao.DOCUMENTO(_context, documento, ModelState, "Cpf");
            }
            else if(pessoa.PessoaPessoaIdPessoaColaboradorNavigations.Any(p => p.IdPessoaEmpresa == colaborador.IdEmpresa && p.DataExclusao == null && p.IdPessoaEmpresaNavigation.DataExclusao == null))
            {
                ModelState.AddModelError("Cpf", "Colaborador já cadastrado nesta empresa.");
            }
            if(colaborador.IdPapel == 0)
            {
                ModelState.AddModelError("IdPapel", "Função é obrigatória.");
            }
            // A password is required only for a new person, because only then is a Usuario
            // created. A known person keeps the existing login.
            if (string.IsNullOrEmpty(colaborador.Senha) && pessoa == null) { ModelState.AddModelError("Senha", "Senha é obrigatória."); }

            if (ModelState.IsValid)
            {
                try
                {
                    // The logged user comes from the session. Its IdUsuario is stamped on every
                    // row created below.
                    Usuario usuario = Sessao.Get<Usuario>(HttpContext.Session, Sessao.USUARIO_LOGADO);

                    // One timestamp is shared by all rows created in this request.
                    DateTime dataAtual = DateTime.Now;
                    if (pessoa == null)
                    {
                        // For a new person, the Pessoa, link, CPF document and Usuario are joined
                        // through navigations and only the Usuario is added. One SaveChangesAsync
                        // then inserts the whole graph with database-assigned keys. The password
                        // is stored as the GeraSenhaHash result.
                        pessoa = new Pessoa { IdTipoPessoa = TransportadoraWeb.Constantes.Tipos.PESSOA_PF, Nome = colaborador.Nome, DataOrigem = colaborador.DataNascimento, IdUsuarioCriacao = usuario.IdUsuario, DataCriacao = dataAtual, DataAlteracao = dataAtual };
                        Usuario novoUsuario = new Usuario { Nome = colaborador.Nome, Login = colaborador.Cpf, Senha = Funcoes.GeraSenhaHash(colaborador.Senha), IdUsuarioCriacao = usuario.IdUsuario, DataCriacao = dataAtual };
                        pessoa.PessoaPessoaIdPessoaColaboradorNavigations.Add(new PessoaPessoa { IdPapel = colaborador.IdPapel, IdPessoaEmpresa = colaborador.IdEmpresa, DataInclusao = dataAtual, IdUsuarioInclusao = usuario.IdUsuario });

                        documento.IdUsuarioCriacao = usuario.IdUsuario;
                        documento.DataCriacao = dataAtual;
                        pessoa.Documentos.Add(documento);
                        novoUsuario.IdPessoaNavigation = pessoa;
                        _context.Add(novoUsuario);
                    }
                    else
                    {
                        // For a known person, only a new link row pointing at the existing
                        // IdPessoa is added.
                        _context.PessoaPessoas.Add(new PessoaPessoa { IdPapel = colaborador.IdPapel, IdPessoaColaborador = pessoa.IdPessoa, IdPessoaEmpresa = colaborador.IdEmpresa, DataInclusao = dataAtual, IdUsuarioInclusao = usuario.IdUsuario });
                    }
                    // The SISTEMA admin link is created only when all four conditions hold:
                    // control-tower company, system admin user, IsAdmin checked and role
                    // PF_ADMINISTRADOR. Example: IsAdmin checked with PF_OPERADOR creates the
                    // company link but no admin link.
                    if(idEmpresa == Constantes.Pessoas.TORRE_CONTROLE && adminSistema && colaborador.IsAdmin && colaborador.IdPapel == Constantes.Papeis.PF_ADMINISTRADOR)
                    {
                        PessoaPessoa novoAdmin = new PessoaPessoa { IdPessoaColaborador = pessoa.IdPessoa, IdPessoaEmpresa = TransportadoraWeb.Constantes.Pessoas.SISTEMA, IdPapel = TransportadoraWeb.Constantes.Papeis.PF_ADMINISTRADOR, IdUsuarioInclusao = usuario.IdUsuario, DataInclusao = dataAtual };
                        // A known person was read untracked: its link is added to the context itself.
                        if (pessoa.IdPessoa == 0) pessoa.PessoaPessoaIdPessoaColaboradorNavigations.Add(novoAdmin); else _context.PessoaPessoas.Add(novoAdmin);
                    }
                    // For a new person, pessoa.IdPessoa holds the generated key only after this
                    // save, so the redirect reads it afterwards. visualizarAdmin is true only for
                    // the control tower.
                    await _context.SaveChangesAsync();
                    return RedirectToAction(nameof(Edit), "Colaborador", new { id = pessoa.IdPessoa, pessoa = pessoa, idEmpresa = idEmpresa, divPadrao = divPadrao, visualizarAdmin = (idEmpresa == Constantes.Pessoas.TORRE_CONTROLE), mensagem = MENSAGEM_PARAMETRO(BaseController.TIPO_MSG_SUCESSO, "Colaborador criado com sucesso.") });
                }
                catch (Exception ex)
                {
                    // After the error message is set, control falls through and redisplays the
                    // form with the posted data.
                    MENSAGEM_ERRO("Não foi possível criar o colaborador.");
                }
            }
            // The role list is rebuilt because the redisplayed view needs it again after the post.
            List<Papel> papeis = GetPapeisColaborador(empresa.PapelPessoas.FirstOrDefault().IdPapel);
            ViewData["Papeis"] = new SelectList(papeis, "IdPapel", "Nome");
            return VIEW(colaborador);
        }

        // GET: Colaborador/Edit/5
        public async Task<IActionResult> Edit(int? id, int? idEmpresa, string divPadrao, string mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);

            bool adminSistema = ADMIN_SIS();
            ViewData["AdminSistema"] = adminSistema;

            Pessoa empresa = _context.Pessoas.Include(e => e.PapelPessoas).FirstOrDefault(e => e.IdPessoa == idEmpresa);

            List<string> perfis = PERFIS_USUARIO();
            Pessoa empresaLogado = EMPRESA_USUARIO();
            if (!Permissoes.BASICA(perfis, empresaLogado, empresa))
            {
                return PROBLEMA("Usuário sem permissão.");
            }

            // The permission check runs before the existence checks, so an unauthorized user gets
            // PROBLEMA even for an unknown id.
            if (id == null || _context.Pessoas == null)
            {
                return NotFound();
            }

            var pessoa = _context.Pessoas.Include(p => p.IdUsuarioCriacaoNavigation).FirstOrDefault(p => p.IdPessoa == id);

            if (pessoa == null)
            {
                return NotFound();
            }

            // This is the person's active link to this company. Its IdPapel preselects the role,
            // or 0 when that column is null.
            var pessoaPessoa = _context.PessoaPessoas.FirstOrDefault(p => p.IdPessoaEmpresa == empresa.IdPessoa && p.IdPessoaColaborador == pessoa.IdPessoa && p.DataExclusao == null);

            // Unlike Index, this test does not filter on the role, so any active SISTEMA link
            // counts as admin.
            bool isAdmin = _context.PessoaPessoas.Any(pp => pp.IdPessoaEmpresa == TransportadoraWeb.Constantes.Pessoas.SISTEMA && pp.IdPessoaColaborador == pessoa.IdPessoa && pp.DataExclusao == null);

            PessoaFisicaView modelo = new PessoaFisicaView
            {
                Id = pessoa.IdPessoa,
                IdPapel = pessoaPessoa.IdPapel ?? 0,
                Nome = pessoa.Nome,
                DataNascimento = pessoa.DataOrigem,
                DataCriacao = pessoa.DataCriacao,
                UsuarioCriacao = pessoa.IdUsuarioCriacaoNavigation,
                Imagem = Funcoes.GetFormFile(pessoa.Imagem),
                IsAdmin = isAdmin
            };

            ViewData["Empresa"] = empresa;
            List<Papel> papeis = GetPapeisColaborador(empresa.PapelPessoas.FirstOrDefault().IdPapel);
            ViewData["Papeis"] = new SelectList(papeis, "IdPapel", "Nome");
            return VIEW(modelo);
        }

        // POST: Colaborador/Edit/5
        // To protect from overposting attacks, enable the specific properties you want to bind to.
        // For more details, see http://go.microsoft.com/fwlink/?LinkId=317598.
        [HttpPost]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> Edit(int? id, PessoaFisicaView colaborador, int? idEmpresa, string divPadrao, string mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);

            bool adminSistema = ADMIN_SIS();
            ViewData["AdminSistema"] = adminSistema;

            List<string> perfis = PERFIS_USUARIO();
            Pessoa empresaLogado = EMPRESA_USUARIO();
            Pessoa empresa = _context.Pessoas.Include(e => e.PapelPessoas).FirstOrDefault(e => e.IdPessoa == idEmpresa);
            if (!Permissoes.BASICA(perfis, empresaLogado, empresa))
            {
                return PROBLEMA("Usuário sem permissão.");
            }

            // A missing role is recorded but the method continues, and the ModelState.IsValid
            // check below then skips the update.
            if (colaborador.IdPapel == 0)
            {
                ModelState.AddModelError("IdPapel", "Função é obrigatória.");
            }
            // The route id must equal the posted Id, so the form cannot edit a person other than
            // the one its URL names.
            if (id != colaborador.Id)
            {
                return NotFound();
            }

            // The same row is read twice. pessoa gets the changes and is saved, and pessoaAntiga
            // is handed to the Logger with it after the save.
            Pessoa pessoa = _context.Pessoas.FirstOrDefault(p => p.IdPessoa == colaborador.Id);
            Pessoa pessoaAntiga = _context.Pessoas.FirstOrDefault(p => p.IdPessoa == colaborador.Id);

            if (ModelState.IsValid)
            {
                try
                {
                    Usuario usuario = Sessao.Get<Usuario>(HttpContext.Session, Sessao.USUARIO_LOGADO);

                    DateTime dataAtual = DateTime.Now;

                    // This is the person's active login, whose Nome is kept equal to the person's
                    // name.
                    Usuario usuarioColaborador = _context.Usuarios.FirstOrDefault(u => u.IdPessoa == colaborador.Id && u.DataExclusao == null);

                    pessoa.Nome = colaborador.Nome;
                    pessoa.DataOrigem = colaborador.DataNascimento;

                    // Attach plus IsModified on chosen properties limits the UPDATE to Nome,
                    // DataOrigem and, only when a file was sent, Imagem. With no upload the stored
                    // image stays.
                    _context.Pessoas.Attach(pessoa);
                    if (colaborador.Imagem != null)
                    {
                        var img = Funcoes.GetBytes(colaborador.Imagem);
                        // The uploaded file is read into bytes and compressed with CompactaImagem
                        // before it is stored.
                        pessoa.Imagem = Funcoes.CompactaImagem(img);
                        _context.Entry(pessoa).Property(x => x.Imagem).IsModified = true;
                    }
                    _context.Entry(pessoa).Property(x => x.Nome).IsModified = true;
                    _context.Entry(pessoa).Property(x => x.DataOrigem).IsModified = true;

                    usuarioColaborador.Nome = colaborador.Nome;
                    _context.Usuarios.Attach(usuarioColaborador);
                    _context.Entry(usuarioColaborador).Property(x => x.Nome).IsModified = true;

                    // An empty password field leaves the stored hash unchanged.
                    if (!string.IsNullOrEmpty(colaborador.Senha))
                    {
                        usuarioColaborador.Senha = Funcoes.GeraSenhaHash(colaborador.Senha);
                        _context.Entry(usuarioColaborador).Property(x => x.Senha).IsModified = true;
                    }

                    // A role change is not an in-place update. The active link is closed with
                    // DataExclusao and IdUsuarioExclusao, and a new link with the new role is
                    // added, so earlier roles stay on record. If the role is unchanged, the link
                    // is left alone.
                    PessoaPessoa pessoaPessoa = _context.PessoaPessoas.FirstOrDefault(pp => pp.IdPessoaEmpresa == idEmpresa && pp.IdPessoaColaborador == colaborador.Id && pp.DataExclusao == null);

                    if(pessoaPessoa.IdPapel != colaborador.IdPapel)
                    {
                        pessoaPessoa.DataExclusao = dataAtual;
                        pessoaPessoa.IdUsuarioExclusao = usuario.IdUsuario;
                        _context.PessoaPessoas.Attach(pessoaPessoa);
                        _context.Entry(pessoaPessoa).Property(x => x.DataExclusao).IsModified = true;
                        _context.Entry(pessoaPessoa).Property(x => x.IdUsuarioExclusao).IsModified = true;

                        PessoaPessoa novaPessoaPessoa = new PessoaPessoa { IdPessoaColaborador = colaborador.Id, IdPessoaEmpresa = idEmpresa.GetValueOrDefault(), IdPapel = colaborador.IdPapel, IdUsuarioInclusao = usuario.IdUsuario, DataInclusao = dataAtual };
                        _context.PessoaPessoas.Add(novaPessoaPessoa);
                    }

                    // The admin flag is synced only for the control tower and only by a system
                    // admin. Example: a person who is admin and stays admin with the box checked
                    // changes nothing. Unchecking the box closes the SISTEMA links. Checking it
                    // with role PF_ADMINISTRADOR adds one.
                    if (idEmpresa == Constantes.Pessoas.TORRE_CONTROLE && adminSistema)
                    {
                        // Every active SISTEMA admin link is closed when the flag is off or the
                        // role is not PF_ADMINISTRADOR.
                        if (!colaborador.IsAdmin || colaborador.IdPapel != Constantes.Papeis.PF_ADMINISTRADOR)
                        {
                            List<PessoaPessoa> admins = _context.PessoaPessoas.Where(pp => pp.IdPessoaEmpresa == TransportadoraWeb.Constantes.Pessoas.SISTEMA && pp.IdPessoaColaborador == colaborador.Id && pp.IdPapel == TransportadoraWeb.Constantes.Papeis.PF_ADMINISTRADOR && pp.DataExclusao == null).ToList();
                            foreach(PessoaPessoa pp in admins)
                            {
                                pp.DataExclusao = dataAtual;
                                pp.IdUsuarioExclusao = usuario.IdUsuario;
                                _context.PessoaPessoas.Attach(pp);
                                _context.Entry(pp).Property(x => x.DataExclusao).IsModified = true;
                                _context.Entry(pp).Property(x => x.IdUsuarioExclusao).IsModified = true;
                            }
                        }
                        // This condition is the exact opposite of the one above, so at most one
                        // branch runs. The Any check stops a second active admin link from being
                        // added.
                        if (colaborador.IsAdmin && colaborador.IdPapel == Constantes.Papeis.PF_ADMINISTRADOR && !_context.PessoaPessoas.Any(pp => pp.IdPessoaEmpresa == TransportadoraWeb.Constantes.Pessoas.SISTEMA && pp.IdPessoaColaborador == colaborador.Id && pp.IdPapel == TransportadoraWeb.Constantes.Papeis.PF_ADMINISTRADOR && pp.DataExclusao == null))
                        {
                            PessoaPessoa novoAdmin = new PessoaPessoa { IdPessoaColaborador = colaborador.Id, IdPessoaEmpresa = TransportadoraWeb.Constantes.Pessoas.SISTEMA, IdPapel = TransportadoraWeb.Constantes.Papeis.PF_ADMINISTRADOR, IdUsuarioInclusao = usuario.IdUsuario, DataInclusao = dataAtual };
                            _context.PessoaPessoas.Add(novoAdmin);
                        }
                    }

                    colaborador.Imagem = Funcoes.GetFormFile(pessoa.Imagem);
                    await _context.SaveChangesAsync();
                    // The Logger runs only after a successful save and receives the stored and the
                    // updated copies of the person.
                    new Logger(_context, usuario.IdUsuario).AdicionaPessoa(pessoaAntiga, pessoa);
                    return RedirectToAction(nameof(Index), "Colaborador", new { id = pessoa.IdPessoa, pessoa = pessoa, idEmpresa = idEmpresa, divPadrao = divPadrao, tdc = (idEmpresa == Constantes.Pessoas.TORRE_CONTROLE), mensagem = MENSAGEM_PARAMETRO(BaseController.TIPO_MSG_SUCESSO, "Colaborador alterado com sucesso.") });
                }
                catch (Exception ex)
                {
                    // The error message includes the exception text.
                    MENSAGEM_ERRO("Não foi possível alterar o colaborador." + ex.Message);
                }
            }
            ViewData["Empresa"] = empresa;
            // On redisplay, the image shown is the stored one rather than the upload. pessoa was
            // read before the IsValid check, so it is available here.
            colaborador.Imagem = Funcoes.GetFormFile(pessoa.Imagem);
            List<Papel> papeis = GetPapeisColaborador(empresa.PapelPessoas.FirstOrDefault().IdPapel);
            ViewData["Papeis"] = new SelectList(papeis, "IdPapel", "Nome");
            return VIEW(colaborador);
        }

        // POST: Colaborador/Delete/5
        [HttpPost, ActionName("Delete")]
        [ValidateAntiForgeryToken]
        public async Task<IActionResult> DeleteConfirmed(int id, int? idEmpresa, string divPadrao, string mensagem)
        {
            DIV(divPadrao);
            MENSAGEM(mensagem);

            List<string> perfis = PERFIS_USUARIO();
            Pessoa empresaLogado = EMPRESA_USUARIO();
            Pessoa empresa = _context.Pessoas.Include(e => e.PapelPessoas).FirstOrDefault(e => e.IdPessoa == idEmpresa);
            if (!Permissoes.BASICA(perfis, empresaLogado, empresa))
            {
                return PROBLEMA("Usuário sem permissão.");
            }

            ViewData["Empresa"] = empresa;

            if (_context.Pessoas == null)
            {
                return Problem("Entity set 'TransportadoraContext.Pessoas'  is null.");
            }
            // pessoa receives the exclusion fields, and pessoaAntiga is passed to the Logger after
            // the save.
            Pessoa pessoa = _context.Pessoas.Include(p => p.Documentos).Include(c => c.IdUsuarioCriacaoNavigation).FirstOrDefault(p => p.IdPessoa == id);
            Pessoa pessoaAntiga = _context.Pessoas.FirstOrDefault(p => p.IdPessoa == id);
            string mensagemRetorno = "";
            if (pessoa != null)
            {
                try
                {
                    Usuario usuario = Sessao.Get<Usuario>(HttpContext.Session, Sessao.USUARIO_LOGADO);

                    DateTime dataAtual = DateTime.Now;

                    // All active links of the person to active companies are loaded once. They
                    // serve both the link closed here and the count below.
                    List<PessoaPessoa> lstPP = _context.PessoaPessoas.Include(pp => pp.IdPessoaEmpresaNavigation).Where(pp => pp.IdPessoaColaborador == id && pp.DataExclusao == null && pp.IdPessoaEmpresaNavigation.DataExclusao == null).ToList();
                    PessoaPessoa pp = lstPP.FirstOrDefault(e => e.IdPessoaEmpresa == idEmpresa);

                    if(pp != null)
                    {
                        pp.DataExclusao = dataAtual;
                        pp.IdUsuarioExclusao = usuario.IdUsuario;
                        _context.PessoaPessoas.Attach(pp);
                        _context.Entry(pp).Property(x => x.IdUsuarioExclusao).IsModified = true;
                        _context.Entry(pp).Property(x => x.DataExclusao).IsModified = true;
                    }

                    // Counts links to other companies. Example: a person linked to companies 5 and
                    // 8 who is removed from 5 still has one other link and stays. A later removal
                    // from 8 leaves none, so Pessoa and Usuario get DataExclusao.
                    if (lstPP.Count(e => e.IdPessoaEmpresa != idEmpresa) == 0) { 
                        pessoa.DataExclusao = dataAtual;
                        pessoa.IdUsuarioExclusao = usuario.IdUsuario;

                        // The person's active login gets the same exclusion stamp as the person.
                        Usuario usuarioColaborador = _context.Usuarios.FirstOrDefault(u => u.IdPessoa == pessoa.IdPessoa && u.DataExclusao == null);
                        usuarioColaborador.DataExclusao = dataAtual;
                        usuarioColaborador.IdUsuarioExclusao = usuario.IdUsuario;

                        _context.Pessoas.Attach(pessoa);
                        _context.Entry(pessoa).Property(x => x.IdUsuarioExclusao).IsModified = true;
                        _context.Entry(pessoa).Property(x => x.DataExclusao).IsModified = true;

                        _context.Usuarios.Attach(usuarioColaborador);
                        _context.Entry(usuarioColaborador).Property(x => x.IdUsuarioExclusao).IsModified = true;
                        _context.Entry(usuarioColaborador).Property(x => x.DataExclusao).IsModified = true;
                    }

                    await _context.SaveChangesAsync();
                    new Logger(_context, usuario.IdUsuario).AdicionaPessoa(pessoaAntiga, pessoa);
                    mensagemRetorno = MENSAGEM_PARAMETRO(BaseController.TIPO_MSG_SUCESSO, "Colaborador excluído com sucesso.");
                }
                catch (Exception ex)
                {
                    mensagemRetorno = MENSAGEM_PARAMETRO(BaseController.TIPO_MSG_SUCESSO, "Não foi possível alterar o colaborador.");
                }
            }

            // When no person was found, the id is null and the message is empty.
            return RedirectToAction(nameof(Index), "Colaborador", new { id = pessoa?.IdPessoa, pessoa = pessoa, idEmpresa = idEmpresa, divPadrao = divPadrao, mensagem = mensagemRetorno });
        }

        /// <summary>
        /// Returns the active PF person who owns an active CPF document equal to the cleaned cpf.
        /// No match answers Ok with a null body, and a failure answers Problem with the exception
        /// message.
        /// </summary>
        public async Task<IActionResult> BuscaColaborador(string cpf)
        {
            cpf = Funcoes.RemoveCaracteres(cpf);
            try
            {
                Documento documento = _context.Documentos.Include(d => d.IdPessoaNavigation).FirstOrDefault(d => d.DataExclusao == null && d.IdPessoaNavigation.IdTipoPessoa == Constantes.Tipos.PESSOA_PF && d.IdPessoaNavigation.DataExclusao == null && d.IdTipoDocumento == Constantes.Tipos.DOCUMENTO_CPF && d.Codigo == cpf);
                if(documento == null)
                {
                    return Ok(null);
                }
                else
                {
                    return Ok(documento.IdPessoaNavigation);
                }
            }
            catch(Exception ex)
            {
                return Problem(ex.Message);
            }
        }
    }
}
