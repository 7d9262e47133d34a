/*
 * Seeds and upgrades the database at startup. Run first applies pending migrations and then walks
 * a fixed sequence of steps. Each step queries the database and inserts lookup rows with fixed ids
 * from the constant classes when they are missing. Most steps fire only on an empty table; a few
 * check one id, name or topic, so existing databases also receive later additions, a rename and a
 * vehicle-type reseed. The administrator, the system, control-tower and self-employed companies
 * are created in one branch, and at the end the system company's active collaborators are mirrored
 * into the control tower. Every step shares one injected context and its change tracker, so their
 * order matters.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;

namespace TransportadoraWeb.BD
{
    /// <summary>
    /// Holds no state besides the context; a private helper also moves a person to a new generated
    /// id inside a transaction.
    /// </summary>
    public class InicializadorBD
    {
        /// <summary>
        /// The single context that every step and the helper read and write through; entities
        /// tracked by one step stay tracked for later ones unless the tracker is cleared.
        /// </summary>
        private readonly TransportadoraContext _context;

        public InicializadorBD(TransportadoraContext context) { _context = context; }

        /// <summary>
        /// On a database it has already seeded, each check below finds its rows present, so a
        /// repeat run on unchanged data adds nothing.
        /// </summary>
        public void Run()
        {
            // Applies pending migrations before any query, so every table the checks below read
            // exists, even on an empty database.
            _context.Database.Migrate();

            // Taken once, so every row created in this run carries the same creation, origin or
            // inclusion timestamp.
            DateTime dtAgora = DateTime.Now;

            // The test is on the row count, not on ids: a table holding even one unrelated row is
            // left as it is, and none of these fixed-id rows are added.
            if (_context.TipoPessoas.Count() == 0)
            {
                _context.TipoPessoas.Add(new TipoPessoa { IdTipoPessoa = Tipos.PESSOA_PF, Nome = "Pessoa Física",Descricao="Pessoa Física" });
                _context.TipoPessoas.Add(new TipoPessoa { IdTipoPessoa = Tipos.PESSOA_PJ, Nome = "Pessoa Jurídica", Descricao = "Pessoa Jurídica" });
                _context.SaveChanges();
            }

            if (_context.TipoDocumentos.Count() == 0)
            {
                // Each document type names its person type through IdTipoPessoa, so this block
                // follows the person types above.
                _context.TipoDocumentos.Add(new TipoDocumento { IdTipoDocumento = Tipos.DOCUMENTO_CPF, Nome = "CPF", Descricao = "Cadastro de Pessoa Física", IdTipoPessoa = Tipos.PESSOA_PF });
                _context.TipoDocumentos.Add(new TipoDocumento { IdTipoDocumento = Tipos.DOCUMENTO_CNPJ, Nome = "CNPJ", Descricao = "Cadastro Nacional da Pessoa Jurídica", IdTipoPessoa = Tipos.PESSOA_PJ });
                _context.TipoDocumentos.Add(new TipoDocumento { IdTipoDocumento = Tipos.DOCUMENTO_CNH, Nome = "CNH", Descricao = "Carteira Nacional de Habilitação", IdTipoPessoa = Tipos.PESSOA_PF });
                _context.TipoDocumentos.Add(new TipoDocumento { IdTipoDocumento = Tipos.DOCUMENTO_RG, Nome = "RG", Descricao = "Registro Geral", IdTipoPessoa = Tipos.PESSOA_PF });
                _context.TipoDocumentos.Add(new TipoDocumento { IdTipoDocumento = Tipos.DOCUMENTO_IE, Nome = "IE", Descricao = "Inscrição Estadual", IdTipoPessoa = Tipos.PESSOA_PJ });
                _context.SaveChanges();
            }

            // These adds have no SaveChanges of their own; they stay pending in the tracker and
            // are written by whichever SaveChanges runs next in Run, together with that step's
            // rows.
            if (_context.Papels.Count() == 0)
            {
                _context.Papels.Add(new Papel { IdPapel = Papeis.PJ_SISTEMA, Nome = "Sistema", Descricao = "Sistema", Codigo = "SIS", IdTipoPessoa = Tipos.PESSOA_PJ });
                _context.Papels.Add(new Papel { IdPapel = Papeis.PJ_TORRE_CONTROLE, Nome = "Torre de Controle", Descricao = "Torre de Controle", Codigo = "TDC", IdTipoPessoa = Tipos.PESSOA_PJ });
                _context.Papels.Add(new Papel { IdPapel = Papeis.PJ_TRANSPORTADORA, Nome = "Transportadora", Descricao = "Transportadora", Codigo = "TRA", IdTipoPessoa = Tipos.PESSOA_PJ });
                _context.Papels.Add(new Papel { IdPapel = Papeis.PJ_CLIENTE, Nome = "Cliente", Descricao = "Cliente", Codigo = "CLI", IdTipoPessoa = Tipos.PESSOA_PJ });
                _context.Papels.Add(new Papel { IdPapel = Papeis.PF_ADMINISTRADOR, Nome = "Administrador", Descricao = "Administrador", Codigo = "ADM", IdTipoPessoa = Tipos.PESSOA_PF });
                _context.Papels.Add(new Papel { IdPapel = Papeis.PF_OPERADOR, Nome = "Operador", Descricao = "Operador", Codigo = "OPE", IdTipoPessoa = Tipos.PESSOA_PF });
                _context.Papels.Add(new Papel { IdPapel = Papeis.PF_MOTORISTA, Nome = "Motorista", Descricao = "Motorista", Codigo = "MOT", IdTipoPessoa = Tipos.PESSOA_PF });
            }


            if (_context.TipoContatos.Count() == 0)
            {
                _context.TipoContatos.Add(new TipoContato { IdTipoContato = Tipos.CONTATO_TELEFONE, Nome = "Telefone Comercial", Descricao = "Telefone Comercial" });
                _context.TipoContatos.Add(new TipoContato { IdTipoContato = Tipos.CONTATO_CELULAR, Nome = "Telefone Celular", Descricao = "Telefone Celular" });
                _context.TipoContatos.Add(new TipoContato { IdTipoContato = Tipos.CONTATO_RESIDENCIAL, Nome = "Telefone Residencial", Descricao = "Telefone Residencial" });
                _context.TipoContatos.Add(new TipoContato { IdTipoContato = Tipos.CONTATO_EMAIL, Nome = "Email", Descricao = "Email"});
                _context.SaveChanges();
            }

            // Vehicle types are checked by content. If the table has rows but none with id
            // VEICULOS_MOTO whose name upper-cases to "MOTO", every vehicle type is deleted. For
            // example, a row (VEICULOS_MOTO, "moto") passes and keeps the table, while a table
            // where that id holds another name is wiped.
            if(_context.TipoVeiculos.Count() > 0)
            {
                if(_context.TipoVeiculos.Where(v=>v.IdTipoVeiculo == Tipos.VEICULOS_MOTO && v.Nome.ToUpper() == "MOTO").Count() == 0)
                {
                    _context.TipoVeiculos.RemoveRange(_context.TipoVeiculos);
                    _context.SaveChanges();  
                }
            }

            // Counts again after the wipe's SaveChanges, so it runs both on a never-seeded table
            // and right after the deletion above, inserting all eight types.
            if(_context.TipoVeiculos.Count() == 0)
            {
                _context.TipoVeiculos.Add(new TipoVeiculo { IdTipoVeiculo = Tipos.VEICULOS_MOTO, Nome = "Moto", Descricao = "Moto" });
                _context.TipoVeiculos.Add(new TipoVeiculo { IdTipoVeiculo = Tipos.VEICULOS_VAN, Nome = "Van", Descricao = "Van" });
                _context.TipoVeiculos.Add(new TipoVeiculo { IdTipoVeiculo = Tipos.VEICULOS_FURGAO, Nome = "Furgão", Descricao = "Furgão" });
                _context.TipoVeiculos.Add(new TipoVeiculo { IdTipoVeiculo = Tipos.VEICULOS_VUC, Nome = "VUC", Descricao = "VUC" });
                _context.TipoVeiculos.Add(new TipoVeiculo { IdTipoVeiculo = Tipos.VEICULOS_TOCO, Nome = "Toco", Descricao = "Toco" });
                _context.TipoVeiculos.Add(new TipoVeiculo { IdTipoVeiculo = Tipos.VEICULOS_TRUK, Nome = "Truk", Descricao = "Truk" });
                _context.TipoVeiculos.Add(new TipoVeiculo { IdTipoVeiculo = Tipos.VEICULOS_BITRUCK, Nome = "Bitruck", Descricao = "Bitruck" });
                _context.TipoVeiculos.Add(new TipoVeiculo { IdTipoVeiculo = Tipos.VEICULOS_CARRETA, Nome = "Carreta", Descricao = "Carreta" });
                _context.SaveChanges();
            }

            // Guarded by the administrator person id alone: if that person exists, none of the
            // user, companies or links below are created, even when some of them are absent.
            if (!_context.Pessoas.Any(p => p.IdPessoa == Pessoas.ADMINISTRADOR))
            {

                // The user and the person share the id Pessoas.ADMINISTRADOR, so code can pass
                // that person id where a user id is expected, as the final loop does for
                // IdUsuarioInclusao.
                var admin = new Usuario
                {
                    IdUsuario = Pessoas.ADMINISTRADOR,
                    Nome = "Administrador",
                    Login = "admin",
                    Senha = Funcoes.GeraSenhaHash("admin"),
                    DataCriacao = dtAgora
                };

                var pessoa = new Pessoa
                {
                    IdPessoa = Pessoas.ADMINISTRADOR,
                    Nome = admin.Nome,
                    DataCriacao = dtAgora,
                    IdTipoPessoa = Tipos.PESSOA_PF
                };

                // Both rows are inserted without links to each other; the user's person and
                // creator ids and the person's creator id are written by the two updates that
                // follow, once both rows exist.
                _context.Usuarios.Add(admin);
                _context.Pessoas.Add(pessoa);
                _context.SaveChanges();

                admin.IdPessoa = pessoa.IdPessoa;
                // The administrator user is recorded as its own creator.
                admin.IdUsuarioCriacao = admin.IdUsuario;
                _context.Usuarios.Attach(admin);
                // Marking the two properties as modified makes sure both columns are part of the
                // next update.
                _context.Entry(admin).Property(x => x.IdPessoa).IsModified = true;
                _context.Entry(admin).Property(x => x.IdUsuarioCriacao).IsModified = true;

                _context.SaveChanges();

                pessoa.IdUsuarioCriacao = admin.IdUsuario;
                _context.Pessoas.Attach(pessoa);
                _context.Entry(pessoa).Property(x => x.IdUsuarioCriacao).IsModified = true;

                _context.SaveChanges();


                //empresa sistema e vínculo com admin
                var sistema = new Pessoa
                {
                    IdPessoa = Pessoas.SISTEMA,
                    Nome = "Sistema",
                    Codigo = "SIS_SIS",
                    DataOrigem = dtAgora,
                    DataCriacao = dtAgora,
                    IdUsuarioCriacao = admin.IdUsuario,
                    IdTipoPessoa = Tipos.PESSOA_PJ,
                    PapelPessoas = new List<PapelPessoa> {
                        new PapelPessoa { IdPapel=Papeis.PJ_SISTEMA,DataInclusao=dtAgora,IdUsuarioInclusao=admin.IdUsuario}
                    }
                };

                // Each company carries its role row in PapelPessoas, so adding the company also
                // queues that row through the collection.
                _context.Pessoas.Add(sistema);


                //empresa torre de controle
                var torreControle = new Pessoa
                {
                    IdPessoa = Pessoas.TORRE_CONTROLE,
                    Nome = "Torre de Controle",
                    Apelido = "Torre de Controle",
                    Codigo = "SIS_TDC",
                    DataOrigem = dtAgora,
                    DataCriacao = dtAgora,
                    IdUsuarioCriacao = admin.IdUsuario,
                    IdTipoPessoa = Tipos.PESSOA_PJ,
                    PapelPessoas = new List<PapelPessoa> {
                        new PapelPessoa { IdPapel=Papeis.PJ_TORRE_CONTROLE,DataInclusao=dtAgora,IdUsuarioInclusao=admin.IdUsuario}
                    }
                };

                _context.Pessoas.Add(torreControle);

                //autonomos
                var autonomos = new Pessoa
                {
                    IdPessoa = Pessoas.AUTONOMOS,
                    Nome = "Autônomos",
                    Apelido = "Autônomos",
                    Codigo = "SIS_AUT",
                    DataOrigem = dtAgora,
                    DataCriacao = dtAgora,
                    IdUsuarioCriacao = admin.IdUsuario,
                    IdTipoPessoa = Tipos.PESSOA_PJ,
                    PapelPessoas = new List<PapelPessoa> {
                        new PapelPessoa { IdPapel=Papeis.PJ_TRANSPORTADORA,DataInclusao=dtAgora,IdUsuarioInclusao=admin.IdUsuario}
                    }
                };

                // The self-employed company is given the carrier role PJ_TRANSPORTADORA, not a
                // role of its own.
                _context.Pessoas.Add(autonomos);

                // Links the administrator to the system company as a collaborator with the
                // administrator role; GetValueOrDefault reads the IdPessoa set above, which now
                // holds Pessoas.ADMINISTRADOR.
                _context.PessoaPessoas.Add(new PessoaPessoa { IdPapel = Papeis.PF_ADMINISTRADOR, IdPessoaColaborador = admin.IdPessoa.GetValueOrDefault(), IdPessoaEmpresa = sistema.IdPessoa, DataInclusao = dtAgora, IdUsuarioInclusao = admin.IdUsuario });

                // One save writes the three companies, their role rows and the administrator link.
                _context.SaveChanges();
            }

         
            // Checked by id, so databases seeded before this role existed also receive it. It is
            // inserted under the name "Portaria" and renamed by the next step in the same run.
            if (_context.Papels.Where(p => p.IdPapel == Papeis.PF_PORTEIRO).Count() == 0)
            {
                _context.Papels.Add(new Papel { IdPapel = Papeis.PF_PORTEIRO, Nome = "Portaria", Descricao = "Portaria", Codigo = "POR", IdTipoPessoa = Tipos.PESSOA_PF });
                _context.SaveChanges();
                // The rename below attaches a freshly read copy of this row.
                _context.ChangeTracker.Clear();
            }

            //Verifica para atualizar o papel portaria que virou porteiro
            if (_context.Papels.Where(p => p.Nome == "Portaria").Count() > 0)
            {
               // Only the first row named "Portaria" is renamed per run. On a fresh database the
               // row inserted just above is renamed here and stored as "Porteiro", and later runs
               // then find no match and skip this step.
               var papel = _context.Papels.FirstOrDefault(p => p.Nome == "Portaria");
                papel.Nome ="Porteiro";
                papel.Descricao="Porteiro";
                // Marking Nome and Descricao as modified makes sure both columns are written by
                // the save.
                _context.Attach(papel);
                _context.Entry(papel).Property(x => x.Nome).IsModified = true;
                _context.Entry(papel).Property(x => x.Descricao).IsModified = true;
                _context.SaveChanges();
            }

            if (_context.Topicos.Count() == 0)
            {
                _context.Topicos.Add(new Topico { IdTopico = Situacoes.TOPICO_ENTREGA, Nome = "Entrega", Descricao = "Entrega" });
                _context.Topicos.Add(new Topico { IdTopico = Situacoes.TOPICO_NOTA_FISCAL, Nome = "Nota Fiscal", Descricao = "Nota Fiscal" });
                _context.SaveChanges();
            }


            // Checked by id, so a database that already holds the first two topics still gets this
            // one; the scheduling statuses below refer to it and therefore come after it.
            if(_context.Topicos.Where(t=>t.IdTopico == Situacoes.TOPICO_AGENDAMENTO).Count() == 0)
            {
                _context.Topicos.Add(new Topico { IdTopico = Situacoes.TOPICO_AGENDAMENTO, Nome = "Agendamento", Descricao = "Agendamento" });
                _context.SaveChanges();
            }

            if (_context.Situacaos.Count() == 0)
            {
                // Each status names its topic through IdTopico, so this block follows the topic
                // inserts.
                _context.Situacaos.Add(new Situacao { IdSituacao = Situacoes.EN_DISPONIVEL, IdTopico = Situacoes.TOPICO_ENTREGA, Descricao = "Disponível" });
                _context.Situacaos.Add(new Situacao { IdSituacao = Situacoes.EN_EM_ANDAMENTO, IdTopico = Situacoes.TOPICO_ENTREGA, Descricao = "Em Andamento" });
                _context.Situacaos.Add(new Situacao { IdSituacao = Situacoes.EN_FINALIZADA, IdTopico = Situacoes.TOPICO_ENTREGA, Descricao = "Finalizada" });

                _context.Situacaos.Add(new Situacao { IdSituacao = Situacoes.NF_ENTREGA_COMPLETA, IdTopico = Situacoes.TOPICO_ENTREGA, Descricao = "Entrega Completa" });
                _context.Situacaos.Add(new Situacao { IdSituacao = Situacoes.NF_ENTREGA_PARCIAL, IdTopico = Situacoes.TOPICO_NOTA_FISCAL, Descricao = "Entrega Parcial" });
                _context.Situacaos.Add(new Situacao { IdSituacao = Situacoes.NF_ENTREGA_RECUSADA, IdTopico = Situacoes.TOPICO_NOTA_FISCAL, Descricao = "Entrega Recusada" });
                _context.Situacaos.Add(new Situacao { IdSituacao = Situacoes.NF_NINGUEM_PARA_RECEBER, IdTopico = Situacoes.TOPICO_NOTA_FISCAL, Descricao = "Ninguém Para Receber" });
                _context.Situacaos.Add(new Situacao { IdSituacao = Situacoes.NF_REENTREGA, IdTopico = Situacoes.TOPICO_NOTA_FISCAL, Descricao = "Reentrega" });
                _context.SaveChanges();
            }

            // Checked by topic rather than by id: if any status with the scheduling topic exists,
            // none of these four is added.
            if(_context.Situacaos.Where(s=>s.IdTopico == Situacoes.TOPICO_AGENDAMENTO).Count() == 0)
            {
                _context.Situacaos.Add(new Situacao { IdSituacao = Situacoes.AG_AGENDADO, IdTopico = Situacoes.TOPICO_AGENDAMENTO, Descricao = "Entrada Agendada" });
                _context.Situacaos.Add(new Situacao { IdSituacao = Situacoes.AG_ENTRADA_LIBERADA, IdTopico = Situacoes.TOPICO_AGENDAMENTO, Descricao = "Entrada Liberada" });
                _context.Situacaos.Add(new Situacao { IdSituacao = Situacoes.AG_ENTRADA_NAO_LIBERADA, IdTopico = Situacoes.TOPICO_AGENDAMENTO, Descricao = "Entrada Não Liberada" });
                _context.Situacaos.Add(new Situacao { IdSituacao = Situacoes.AG_CANCELADO, IdTopico = Situacoes.TOPICO_AGENDAMENTO, Descricao = "Agendamento Cancelado" });
                _context.SaveChanges();
            }

            // Inserted only when the id is missing, so an existing value is never overwritten and
            // edits made in the database survive restarts. The value is a semicolon-separated list
            // of key=value pairs, url and endpoint, and the endpoint holds a <cep> placeholder.
            if (!_context.Parametros.Any(p => p.IdParametro == Parametros.API_ENDERECO))
            {
                _context.Parametros.Add(new Parametro { IdParametro = Parametros.API_ENDERECO, Nome = "API_ENDERECO", Valor = "url=https://viacep.com.br/ws/;endpoint=<cep>/json;" });
                _context.SaveChanges();
            }

            if (_context.TipoMensagems.Count() == 0)
            {
                _context.TipoMensagems.Add(new TipoMensagem { IdTipoMensagem = Tipos.MENSAGENS_TEXTO, Nome = "Mensagem de texto", Descricao = "Mensagem de texto" });
                _context.TipoMensagems.Add(new TipoMensagem { IdTipoMensagem = Tipos.MENSAGENS_AUDIO, Nome = "Mensagem de áudio", Descricao = "Mensagem de áudio" });
                _context.TipoMensagems.Add(new TipoMensagem { IdTipoMensagem = Tipos.MENSAGENS_IMAGEM, Nome = "Mensagem de imagem", Descricao = "Mensagem de imagem" });
                _context.TipoMensagems.Add(new TipoMensagem { IdTipoMensagem = Tipos.MENSAGENS_VIDEO, Nome = "Mensagem de vídeo", Descricao = "Mensagem de vídeo" });
                _context.SaveChanges();
            }

            if (_context.TipoConversas.Count() == 0)
            {
                _context.TipoConversas.Add(new TipoConversa { IdTipoConversa = Tipos.CONVERSA_MOTORISTA_EMPRESA, Nome = "Conversa entre motorista e empresa", Descricao = "Conversa entre motorista e empresa" });
                _context.TipoConversas.Add(new TipoConversa { IdTipoConversa = Tipos.CONVERSA_EMPRESA_EMPRESA, Nome = "Conversa entre empresas", Descricao = "Conversa entre empresas" });
                _context.SaveChanges();
            }




            // Selects the active links (DataExclusao null) of every system-company collaborator
            // except the administrator; ToList materialises them before the loop adds rows.
            var pessoaPessoas = _context.PessoaPessoas.Where(pp => pp.DataExclusao == null && pp.IdPessoaEmpresa == Pessoas.SISTEMA && pp.IdPessoaColaborador != Pessoas.ADMINISTRADOR).ToList();
            foreach (var admin in pessoaPessoas)
            {
                // The loop variable is a link, not the administrator. Any queries the database,
                // and the save runs on every pass, so a collaborator listed twice gets only one
                // control-tower link: the second pass sees the row saved by the first.
                var exists = _context.PessoaPessoas.Any(pp => pp.DataExclusao == null && pp.IdPessoaEmpresa == Pessoas.TORRE_CONTROLE && pp.IdPessoaColaborador == admin.IdPessoaColaborador);
                if (!exists)
                {
                    // The new link always uses the administrator role and Pessoas.ADMINISTRADOR as
                    // the including user, whatever role the system-company link had.
                    _context.PessoaPessoas.Add(new PessoaPessoa { IdPessoaColaborador = admin.IdPessoaColaborador, IdPessoaEmpresa = Pessoas.TORRE_CONTROLE, IdPapel = Papeis.PF_ADMINISTRADOR, IdUsuarioInclusao = Pessoas.ADMINISTRADOR, DataInclusao = dtAgora });
                }
                _context.SaveChanges();
            }

        }

        /// <summary>
        /// Gera um novo ID para pessoa, visto que alguns bancos não suportam a função autoincrement.
        /// </summary>
        /// <param name="pessoa"></param>
        private void GeraNovoIdPessoa(Pessoa pessoa)
        {
            // A new person row is created with a database-generated id, and its data and links are
            // carried over. Company links, roles and addresses are copied as new rows, so the old
            // rows stay. Documents and contacts are repointed in place. Any exception rolls back
            // everything since BeginTransaction and is then rethrown.
            using (var transaction = _context.Database.BeginTransaction())
            {
                try
                {
                    // Only these five fields are copied. IdPessoa is left unset so the database
                    // generates it, and other fields such as Codigo and Apelido are not carried
                    // over.
                    Pessoa pNovo = new Pessoa()
                    {
                        Nome = pessoa.Nome,
                        DataOrigem = pessoa.DataOrigem,
                        DataCriacao = pessoa.DataCriacao,
                        IdUsuarioCriacao = pessoa.IdUsuarioCriacao,
                        IdTipoPessoa = pessoa.IdTipoPessoa
                    };

                    _context.Pessoas.Add(pNovo);
                    // This save fills pNovo.IdPessoa with the generated key, which every step
                    // below writes into the related rows.
                    _context.SaveChanges();

                    //move as ligações em pessopessoa
                    var pessoasPessoas = _context.PessoaPessoas.Where(pp => pp.IdPessoaEmpresa == pessoa.IdPessoa || pp.IdPessoaColaborador == pessoa.IdPessoa).ToList();
                    foreach (var pp in pessoasPessoas)
                    {
                        // Each side that equals the old id is replaced. For example, a link with
                        // company = old id and collaborator = 7 becomes company = new id and
                        // collaborator = 7, and a self-link has both sides replaced. Excluded
                        // links are copied with their exclusion data.
                        _context.PessoaPessoas.Add(new PessoaPessoa
                        {
                            IdPapel = pp.IdPapel,
                            DataInclusao = pp.DataInclusao,
                            IdPessoaColaborador = pp.IdPessoaColaborador == pessoa.IdPessoa ? pNovo.IdPessoa : pp.IdPessoaColaborador,
                            IdPessoaEmpresa = pp.IdPessoaEmpresa == pessoa.IdPessoa ? pNovo.IdPessoa : pp.IdPessoaEmpresa,
                            DataExclusao = pp.DataExclusao,
                            IdUsuarioExclusao = pp.IdUsuarioExclusao,
                            IdUsuarioInclusao = pp.IdUsuarioInclusao
                        });
                    }
                    _context.SaveChanges();

                    //move os papeis
                    var papelPessoas = _context.PapelPessoas.Where(pp => pp.IdPessoa == pessoa.IdPessoa).ToList();
                    foreach (var pp in papelPessoas)
                    {
                        // Role rows are copied to the new person with their inclusion and
                        // exclusion data, whether or not they are active.
                        _context.PapelPessoas.Add(new PapelPessoa
                        {
                            IdPessoa = pNovo.IdPessoa,
                            IdPapel = pp.IdPapel,
                            DataExclusao = pp.DataExclusao,
                            DataInclusao = pp.DataInclusao,
                            IdUsuarioExclcusao = pp.IdUsuarioExclcusao,
                            IdUsuarioInclusao = pp.IdUsuarioInclusao
                        });
                    }

                    _context.SaveChanges();

                    //move os documentos
                    //transfere as ligações em pessoadocumento para o novo registro em pessoa
                    var documentos = _context.Documentos.Where(d => d.IdPessoa == pessoa.IdPessoa).ToList();
                    foreach (var documento in documentos)
                    {
                        // The foreign key is rewritten and saved one document at a time, so every
                        // document of the old person ends up on the new one.
                        documento.IdPessoa = pNovo.IdPessoa;
                        _context.Documentos.Attach(documento);
                        _context.Entry(documento).Property(x => x.IdPessoa).IsModified = true;
                        _context.SaveChanges();
                    }

                    //move Endereco
                    var enderecoPessoas = _context.EnderecoPessoas.Where(ep => ep.IdPessoa == pessoa.IdPessoa).ToList();
                    foreach (var ep in enderecoPessoas)
                    {
                        // The new rows reuse IdEndereco, so the old and new person point at the
                        // same address rows.
                        _context.EnderecoPessoas.Add(new EnderecoPessoa
                        {
                            IdPessoa = pNovo.IdPessoa,
                            DataExclusao = ep.DataExclusao,
                            DataInclusao = ep.DataInclusao,
                            IdEndereco = ep.IdEndereco,
                            IdUsuarioInclusao = ep.IdUsuarioInclusao,
                            IdUsuarioExclusao = ep.IdUsuarioExclusao
                        });
                    }
                    _context.SaveChanges();

                    var contatos = _context.Contatos.Where(c => c.IdPessoa == pessoa.IdPessoa).ToList();
                    foreach (Contato c in contatos)
                    {
                        // Contacts are repointed like the documents above, with one save per
                        // contact.
                        c.IdPessoa = pNovo.IdPessoa;
                        _context.Contatos.Attach(c);
                        _context.Entry(c).Property(x => x.IdPessoa).IsModified = true;
                        _context.SaveChanges();
                    }

                    _context.SaveChanges();

                    // Until this commit, every save above belongs to the open transaction;
                    // committing makes them permanent together.
                    transaction.Commit();
                }
                catch(Exception)
                {
                    transaction.Rollback();   
                    // Rethrowing with a bare throw keeps the original exception and stack trace
                    // for the caller.
                    throw;
                }

            }
        }

    }
}
