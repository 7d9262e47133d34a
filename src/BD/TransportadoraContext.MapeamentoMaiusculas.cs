/*
 * Maps the transport domain entities to an upper-case relational schema with Entity Framework Core
 * and seeds fixed lookup rows. Each block in OnModelCreating names a table and gives the listed
 * properties upper-case column names with MySQL-style types (int(11), tinyint(1), varchar(n),
 * datetime, text). It also wires foreign keys to their navigations, mostly with explicit
 * constraint names. The HasData calls at the end are carried into migrations, which insert, update
 * or delete rows so each table matches the listed entries. Queries go through the DbSet
 * properties.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using TransportadoraWeb.Models;
using System.Security.Cryptography;

namespace TransportadoraWeb.BD
{
    public partial class TransportadoraContext : DbContext
    {
        /// <summary>
        /// DbSet names such as Rota, Mensagems or PessoaPessoa are only query entry points. Each
        /// table name comes from ToTable in OnModelCreating, so renaming one of these properties
        /// leaves the schema unchanged.
        /// </summary>
        public DbSet<AgendamentoEntrada> AgendamentoEntradas { get; set; }
        public DbSet<Auditoria> Auditorias { get; set; }
        public DbSet<Contato> Contatos { get; set; }
        public DbSet<Conversa> Conversas { get; set; }
        public DbSet<ConversaPessoa> ConversaPessoas { get; set; }
        public DbSet<Documento> Documentos { get; set; }
        public DbSet<Endereco> Enderecos { get; set; }
        public DbSet<EnderecoNotaFiscal> EnderecoNotaFiscals { get; set; }
        public DbSet<EnderecoPessoa> EnderecoPessoas { get; set; }
        public DbSet<Entrega> Entregas { get; set; }
        public DbSet<Funcionalidade> Funcionalidades { get; set; }
        public DbSet<Item> Itens { get; set; }
        public DbSet<Mensagem> Mensagems { get; set; }
        public DbSet<MensagemUsuario> MensagemUsuarios { get; set; }
        public DbSet<NotaFiscal> NotaFiscals { get; set; }
        public DbSet<Papel> Papels { get; set; }
        public DbSet<PapelPessoa> PapelPessoas { get; set; }
        public DbSet<Parametro> Parametros { get; set; }
        public DbSet<Perfil> Perfils { get; set; }
        public DbSet<PerfilFuncionalidade> PerfilFuncionalidades { get; set; }
        public DbSet<PerfilUsuario> PerfilUsuarios { get; set; }
        public DbSet<Pessoa> Pessoas { get; set; }
        public DbSet<PessoaPessoa> PessoaPessoa { get; set; }
        public DbSet<PessoaVeiculo> PessoaVeiculos { get; set; }
        public DbSet<Rotum> Rota { get; set; }
        public DbSet<Situacao> Situacaos { get; set; }
        public DbSet<SituacaoAgendamentoEntrada> SituacaoAgendamentoEntrada { get; set; }
        public DbSet<SituacaoEntrega> SituacaoEntregas { get; set; }
        public DbSet<SituacaoNotaFiscal> SituacaoNotaFiscals { get; set; }
        public DbSet<TipoContato> TipoContatos { get; set; }
        public DbSet<TipoConversa> TipoConversas { get; set; }
        public DbSet<TipoDocumento> TipoDocumentos { get; set; }
        public DbSet<TipoMensagem> TipoMensagem { get; set; }
        public DbSet<TipoPessoa> TipoPessoas { get; set; }
        public DbSet<TipoVeiculo> TipoVeiculos { get; set; }
        public DbSet<Topico> Topicos { get; set; }
        public DbSet<Usuario> Usuarios { get; set; }
        public DbSet<Veiculo> Veiculos { get; set; }

        /// <summary>
        /// Provider and connection settings arrive only through the options argument. With no
        /// parameterless constructor, the context must be created with configured options, for
        /// example through AddDbContext registration.
        /// </summary>
        public TransportadoraContext(DbContextOptions<TransportadoraContext> options)
        : base(options)
        {

        }

        /// <summary>
        /// Every table and column name set here is upper case. A property without HasColumnName
        /// keeps EF Core's default column name, which is the property name exactly as written.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {

            modelBuilder.Entity<AgendamentoEntrada>(entity =>
            {
                entity.ToTable("AGENDAMENTOENTRADA");

                // No HasKey call appears for this entity, so EF Core makes Id the primary key by
                // convention. The same holds for each block below that maps an Id column without
                // HasKey.
                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.AgendadoPor)
                    .HasColumnName("AGENDADOPOR")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Chegada)
                    .HasColumnName("CHEGADA")
                    .HasColumnType("datetime");

                entity.Property(e => e.Saida)
                     .HasColumnName("SAIDA")
                     .HasColumnType("datetime");

                entity.Property(e => e.Fornecedor)
                    .HasColumnName("FORNECEDOR")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Situacao)
                    .HasColumnName("SITUACAO")
                    .HasColumnType("int(11)");

                // Fornecedor is the foreign key behind the Fornecedores navigation. The seed row
                // below sets it to null, so the property is nullable and this relationship is
                // optional.
                entity.HasOne(d => d.Fornecedores)
                    .WithMany(p => p.AgendamentoEntradums)
                    .HasForeignKey(x => x.Fornecedor)
                    .HasConstraintName("FK_AGENDAMENTOENTRADA_FORNECEDOR");

                // AgendadoPor and Fornecedor each name their own inverse collection. This lets EF
                // Core keep them as two separate relationships even when they lead to the same
                // principal type.
                entity.HasOne(d => d.Agendadopors)
                    .WithMany(p => p.AgendamentoEntradumAgendadopors)
                    .HasForeignKey(d => d.AgendadoPor)
                    .HasConstraintName("FK_AGENDAMENTOENTRADA_AGENDADOPOR");

                // The seed row below uses Situacao = 1 and AgendadoPor = 1. With these constraints
                // in place, rows with key 1 must exist in both principal tables before that seed
                // row can be inserted.
                entity.HasOne(d => d.SituacaoNavigation)
                    .WithMany(p => p.AgendamentoEntradum)
                    .HasForeignKey(d => d.Situacao)
                    .HasConstraintName("FK_AGENDAMENTOENTRADA_SITUACAO");
            });

            modelBuilder.Entity<Auditoria>(entity =>
            {
                // Audit entries: one row per recorded action, with its original data, extra
                // information, description, time and acting user.
                entity.ToTable("AUDITORIA");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                // Length caps: DADOSORIGINAIS 2000, INFORMACOESEXTRAS 500 and DESCRICAOACAO 100
                // characters. EF Core does not check these lengths before saving, so a longer
                // string reaches the database, which rejects or truncates it depending on its
                // mode.
                entity.Property(e => e.DadosOriginais)
                    .HasColumnName("DADOSORIGINAIS")
                    .HasColumnType("varchar(2000)");

                entity.Property(e => e.InformacoesExtras)
                    .HasColumnName("INFORMACOESEXTRAS")
                    .HasColumnType("varchar(500)");

                entity.Property(e => e.DescricaoAcao)
                    .HasColumnName("DESCRICAOACAO")
                    .HasColumnType("varchar(100)");

                entity.Property(e => e.DataAcao)
                    .HasColumnName("DATAACAO")
                    .HasColumnType("datetime");

                entity.Property(e => e.IdUsuario)
                    .HasColumnName("IDUSUARIO")
                    .HasColumnType("int(11)");

                // Each audit row points to one user through IdUsuario; that user's Auditorium
                // collection is the inverse side.
                entity.HasOne(d => d.Usuario)
                    .WithMany(p => p.Auditorium)
                    .HasForeignKey(d => d.IdUsuario)
                    .HasConstraintName("FK_AUDITORIA_USUARIO");
            });

            modelBuilder.Entity<Contato>(entity =>
            {
                // Contact entries: a text value such as an address or number, a type and a flag
                // marking the main contact.
                entity.ToTable("CONTATO");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdTipoContato)
                    .HasColumnName("IDTIPOCONTATO")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Texto)
                    .HasColumnName("TEXTO")
                    .HasColumnType("varchar(100)");

                // PRINCIPAL is a tinyint(1) flag column; DOCUMENTO and ENDERECO carry a column of
                // the same name and type.
                entity.Property(e => e.Principal)
                    .HasColumnName("PRINCIPAL")
                    .HasColumnType("tinyint(1)");

                // DATACAD and DATAULTIMAALTERACAO are plain datetime columns. No default value or
                // value generation is configured for them here, so they hold whatever the saved
                // entity carries.
                entity.Property(e => e.DataCad)
                    .HasColumnName("DATACAD")
                    .HasColumnType("datetime");

                entity.Property(e => e.DataUltimaAlteracao)
                    .HasColumnName("DATAULTIMAALTERACAO")
                    .HasColumnType("datetime");

                // HasConstraintName only sets the foreign key's name in migrations and does not
                // affect queries. Changing it renames the constraint in the next migration.
                entity.HasOne(d => d.IdTipoContatoNavigation)
                    .WithMany(p => p.Contatos)
                    .HasForeignKey(d => d.IdTipoContato)
                    .HasConstraintName("FK_CONTATO_TIPOCONTATO");
            });

            modelBuilder.Entity<Conversa>(entity =>
            {
                // Conversation header with subject, closed flag, creator and type. People take
                // part through CONVERSAPESSOA.
                entity.ToTable("CONVERSA");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                // ASSUNTO holds at most 50 characters.
                entity.Property(e => e.Assunto)
                    .HasColumnName("ASSUNTO")
                    .HasColumnType("varchar(50)");

                entity.Property(e => e.Encerrada)
                    .HasColumnName("ENCERRADA")
                    .HasColumnType("tinyint(1)");

                entity.Property(e => e.IdCriador)
                    .HasColumnName("IDCRIADOR")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdTipo)
                    .HasColumnName("IDTIPO")
                    .HasColumnType("int(11)");

                entity.Property(e => e.DataCad)
                    .HasColumnName("DATACAD")
                    .HasColumnType("datetime");

                entity.Property(e => e.DataUltimaAlteracao)
                    .HasColumnName("DATAULTIMAALTERACAO")
                    .HasColumnType("datetime");

                // IdCriador links the conversation to its creator, and IdTipo, below, links it to
                // its type. Each points to a separate principal with its own Conversas collection.
                entity.HasOne(d => d.IdCriadorNavigation)
                    .WithMany(p => p.Conversas)
                    .HasForeignKey(d => d.IdCriador)
                    .HasConstraintName("FK_CONVERSA_USUARIO");

                entity.HasOne(d => d.IdTipoNavigation)
                    .WithMany(p => p.Conversas)
                    .HasForeignKey(d => d.IdTipo)
                    .HasConstraintName("FK_CONVERSA_CONTATOTIPO");
            });

            modelBuilder.Entity<ConversaPessoa>(entity =>
            {
                // Joins a conversation, a person and a role. All three columns form the key, and
                // each is also a foreign key.
                entity.ToTable("CONVERSAPESSOA");

                // Because the key is the triple, one person can appear in a conversation once per
                // role. (5, 9, 1) and (5, 9, 2) can both be stored, but a second (5, 9, 1) is a
                // duplicate key.
                entity.HasKey(e => new { e.ConversaId, e.PessoaId, e.PapelId });

                entity.Property(e => e.ConversaId).HasColumnName("CONVERSAID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.PessoaId).HasColumnName("PESSOAID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.PapelId).HasColumnName("PAPELID")
                    .HasColumnType("int(11)");

                // Key columns cannot be null, so these three relationships are required. For
                // required relationships EF Core's default delete behavior is cascade, so deleting
                // a conversation, person or role also removes their rows here.
                entity.HasOne(d => d.Conversa)
                    .WithMany(p => p.ConversaPessoas)
                    .HasForeignKey(d => d.ConversaId)
                    .HasConstraintName("FK_CONVERSAPESSOA_CONVERSA");

                entity.HasOne(d => d.Pessoa)
                    .WithMany(p => p.ConversaPessoas)
                    .HasForeignKey(d => d.PessoaId)
                    .HasConstraintName("FK_CONVERSAPESSOA_PESSOA");

                entity.HasOne(d => d.Papel)
                    .WithMany(p => p.ConversaPessoas)
                    .HasForeignKey(d => d.PapelId)
                    .HasConstraintName("FK_CONVERSAPESSOA_PAPEL");
            });

            modelBuilder.Entity<Documento>(entity =>
            {
                // Identity documents, each with a number, a type and a main-document flag.
                entity.ToTable("DOCUMENTO");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdTipo)
                    .HasColumnName("IDTIPO")
                    .HasColumnType("int(11)");

                // NUMERO is varchar(20) here, while the NUMERO columns of ENDERECO and NOTAFISCAL
                // are int(11).
                entity.Property(e => e.Numero)
                    .HasColumnName("NUMERO")
                    .HasColumnType("varchar(20)");

                entity.Property(e => e.Principal)
                    .HasColumnName("PRINCIPAL")
                    .HasColumnType("tinyint(1)");

                entity.Property(e => e.DataCad)
                    .HasColumnName("DATACAD")
                    .HasColumnType("datetime");

                entity.Property(e => e.DataUltimaAlteracao)
                    .HasColumnName("DATAULTIMAALTERACAO")
                    .HasColumnType("datetime");

                // IdTipo points to the document type through IdTipoNavigation; the principal's
                // Documentos collection is the inverse side.
                entity.HasOne(d => d.IdTipoNavigation)
                    .WithMany(p => p.Documentos)
                    .HasForeignKey(d => d.IdTipo)
                    .HasConstraintName("FK_DOCUMENTO_DOCUMENTOTIPO");
            });

            modelBuilder.Entity<Endereco>(entity =>
            {
                // ENDERECO configures no relationship of its own. Any relationship that reaches it
                // is declared from the dependent side in another block.
                entity.ToTable("ENDERECO");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Bairro)
                    .HasColumnName("BAIRRO")
                    .HasColumnType("varchar(50)");

                // CEP holds at most 8 characters.
                entity.Property(e => e.Cep)
                    .HasColumnName("CEP")
                    .HasColumnType("varchar(8)");

                entity.Property(e => e.CodigoIbge)
                    .HasColumnName("CODIGOIBGE")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Cidade)
                    .HasColumnName("CIDADE")
                    .HasColumnType("varchar(50)");

                entity.Property(e => e.Complemento)
                    .HasColumnName("COMPLEMENTO")
                    .HasColumnType("varchar(50)");

                entity.Property(e => e.Logradouro)
                    .HasColumnName("LOGRADOURO")
                    .HasColumnType("varchar(50)");

                entity.Property(e => e.Numero)
                    .HasColumnName("NUMERO")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Principal)
                    .HasColumnName("PRINCIPAL")
                    .HasColumnType("tinyint(1)");

                // UNIDADEFEDERATIVA is varchar(30) here but varchar(50) in NOTAFISCAL, so a value
                // copied from a note may exceed this column.
                entity.Property(e => e.UnidadeFederativa)
                    .HasColumnName("UNIDADEFEDERATIVA")
                    .HasColumnType("varchar(30)");

                entity.Property(e => e.DataCad)
                    .HasColumnName("DATACAD")
                    .HasColumnType("datetime");

                entity.Property(e => e.DataUltimaAlteracao)
                    .HasColumnName("DATAULTIMAALTERACAO")
                    .HasColumnType("datetime");
            });

            modelBuilder.Entity<EnderecoNotaFiscal>(entity =>
            {
                // Link table between notes and addresses, with no columns besides the two ids.
                entity.ToTable("ENDERECONOTAFISCAL");

                // Composite key, so a given note and address pair is stored once; one address can
                // still be linked to many notes and the reverse.
                entity.HasKey(e => new { e.IdNotaFiscal, e.IdEndereco });

                entity.Property(e => e.IdNotaFiscal).HasColumnName("IDNOTAFISCAL")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdEndereco).HasColumnName("IDENDERECO")
                    .HasColumnType("int(11)");

                // Both key columns are foreign keys and cannot be null, which makes both
                // relationships required.
                entity.HasOne(d => d.Endereco)
                    .WithMany(p => p.EnderecoNotaFiscals)
                    .HasForeignKey(d => d.IdEndereco)
                    .HasConstraintName("FK_ENDERECONOTAFISCAL_ENDERECO");

                entity.HasOne(d => d.NotaFiscal)
                    .WithMany(p => p.EnderecoNotaFiscals)
                    .HasForeignKey(d => d.IdNotaFiscal)
                    .HasConstraintName("FK_ENDERECONOTAFISCAL_NOTAFISCAL");
            });

            modelBuilder.Entity<EnderecoPessoa>(entity =>
            {
                // Link between people and addresses.
                entity.ToTable("ENDERECOPESSOA");

                // No HasKey call and no Id column are mapped here, so EF Core takes the key from
                // its naming conventions or a [Key] attribute on the class, and model building
                // throws if there is none. The same applies to MensagemUsuario, PapelPessoa,
                // PerfilFuncionalidade, PerfilUsuario, PessoaPessoa and PessoaVeiculo.
                entity.Property(e => e.PessoaId).HasColumnName("PESSOAID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.EnderecoId).HasColumnName("ENDERECOID")
                    .HasColumnType("int(11)");

                // Neither relationship here has HasConstraintName, so migrations give these
                // foreign keys EF Core's generated names.
                entity.HasOne(d => d.Pessoa)
                    .WithMany(p => p.EnderecoPessoas)
                    .HasForeignKey(d => d.PessoaId);

                entity.HasOne(d => d.Endereco)
                    .WithMany(p => p.EnderecoPessoas)
                    .HasForeignKey(d => d.EnderecoId);
            });

            modelBuilder.Entity<Entrega>(entity =>
            {
                // Delivery record tying a vehicle and a driver together; notes point back to it
                // through NOTAFISCAL.IDENTREGA.
                entity.ToTable("ENTREGA");

                entity.Property(e => e.Id)
                    .HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdVeiculo)
                    .HasColumnName("IDVEICULO")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdMotorista)
                    .HasColumnName("IDMOTORISTA")
                    .HasColumnType("int(11)");

                // IdAgendamentoEntrada is mapped only as a column. This block configures no
                // relationship for it.
                entity.Property(e => e.IdAgendamentoEntrada)
                    .HasColumnName("IDAGENDAMENTOENTRADA")
                    .HasColumnType("int(11)");

                // IdVeiculo and IdMotorista each lead to a principal whose Entregas collection is
                // the inverse side.
                entity.HasOne(d => d.Veiculo)
                    .WithMany(p => p.Entregas)
                    .HasForeignKey(d => d.IdVeiculo)
                    .HasConstraintName("FK_ENTREGA_IDVEICULO");

                entity.HasOne(d => d.Motorista)
                    .WithMany(p => p.Entregas)
                    .HasForeignKey(d => d.IdMotorista)
                    .HasConstraintName("FK_ENTREGA_IDMOTORISTA");
            });

            modelBuilder.Entity<Funcionalidade>(entity =>
            {
                // Feature entries that profiles are linked to through PERFILFUNCIONALIDADE.
                entity.ToTable("FUNCIONALIDADE");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                // FINALIDADE holds at most 20 characters.
                entity.Property(e => e.Finalidade)
                    .HasColumnName("FINALIDADE")
                    .HasColumnType("varchar(20)");
            });

            // Item has no Id column: an item is keyed by its invoice and its description.
            modelBuilder.Entity<Item>(entity =>
            {
                entity.ToTable("ITEM");

                // Because DescricaoItem is part of the key, two lines with the same description on
                // one note collide: (7, "Caixa") stored twice is a duplicate key. Renaming an item
                // means deleting the row and adding a new one, since EF Core refuses to modify a
                // key property on a tracked entity.
                entity.HasKey(e => new { e.IdNotaFiscal, e.DescricaoItem });

                entity.Property(e => e.Quantidade).HasColumnName("QUANTIDADE")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdNotaFiscal).HasColumnName("IDNOTAFISCAL")
                    .HasColumnType("int(11)");

                // As a key part, DESCRICAOITEM cannot be null, and its varchar(100) limit also
                // limits the key.
                entity.Property(e => e.DescricaoItem).HasColumnName("DESCRICAOITEM")
                    .HasColumnType("varchar(100)");

                entity.HasOne(d => d.NotaFiscal)
                    .WithMany(p => p.Items)
                    .HasForeignKey(d => d.IdNotaFiscal)
                    .HasConstraintName("FK_ITEM_NOTAFISCAL");
            });

            modelBuilder.Entity<Mensagem>(entity =>
            {
                // Message with title, body, creating person and topic.
                entity.ToTable("MENSAGEM");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Titulo)
                    .HasColumnName("TITULO")
                    .HasColumnType("varchar(50)");

                // DESCRICAO is text, with no declared length as the varchar columns have.
                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("text");

                entity.Property(e => e.IdPessoaCriadora)
                    .HasColumnName("IDPESSOACRIADORA")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdTopico)
                    .HasColumnName("IDTOPICO")
                    .HasColumnType("int(11)");

                entity.Property(e => e.DataCad)
                    .HasColumnName("DATACAD")
                    .HasColumnType("datetime");

                entity.Property(e => e.DataUltimaAlteracao)
                    .HasColumnName("DATAULTIMAALTERACAO")
                    .HasColumnType("datetime");

                // IdPessoaCriadora and IdTopico link the message to its creator and its topic.
                // Each principal exposes the inverse collection, Mensagems and Mensagens
                // respectively.
                entity.HasOne(d => d.IdPessoaCriadoraNavigation)
                    .WithMany(p => p.Mensagems)
                    .HasForeignKey(d => d.IdPessoaCriadora)
                    .HasConstraintName("FK_MENSAGEM_PESSOA");

                entity.HasOne(d => d.IdTopicoNavigation)
                    .WithMany(p => p.Mensagens)
                    .HasForeignKey(d => d.IdTopico)
                    .HasConstraintName("FK_MENSAGEM_TOPICO");
            });

            modelBuilder.Entity<MensagemUsuario>(entity =>
            {
                // Per-user state for a message, mainly whether that user has read it.
                entity.ToTable("MENSAGEMUSUARIO");

                entity.Property(e => e.MensagemId).HasColumnName("MENSAGEMID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.UsuarioId).HasColumnName("USUARIOID")
                    .HasColumnType("int(11)");

                // LIDA is a tinyint(1) flag kept separately for each message and user pair.
                entity.Property(e => e.Lida)
                    .HasColumnName("LIDA")
                    .HasColumnType("tinyint(1)");

                entity.Property(e => e.DataCad)
                    .HasColumnName("DATACAD")
                    .HasColumnType("datetime");

                entity.Property(e => e.DataUltimaAlteracao)
                    .HasColumnName("DATAULTIMAALTERACAO")
                    .HasColumnType("datetime");

                // MensagemId and UsuarioId each point to their principal, whose MensagemUsuarios
                // collection is the inverse side.
                entity.HasOne(d => d.Mensagem)
                    .WithMany(p => p.MensagemUsuarios)
                    .HasForeignKey(d => d.MensagemId)
                    .HasConstraintName("FK_MENSAGEMUSUARIO_MENSAGEM");

                entity.HasOne(d => d.Usuario)
                    .WithMany(p => p.MensagemUsuarios)
                    .HasForeignKey(d => d.UsuarioId)
                    .HasConstraintName("FK_MENSAGEMUSUARIO_USUARIO");
            });

            modelBuilder.Entity<NotaFiscal>(entity =>
            {
                // Note record with key, number, issuer and recipient names, and its own address
                // columns.
                entity.ToTable("NOTAFISCAL");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                // CHAVE is varchar(100), while NUMERO below is an int(11).
                entity.Property(e => e.Chave).HasColumnName("CHAVE")
                    .HasColumnType("varchar(100)");

                entity.Property(e => e.IdSituacaoNotaFiscal).HasColumnName("IDSITUACAONOTAFISCAL")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdEntrega).HasColumnName("IDENTREGA")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Numero)
                    .HasColumnName("NUMERO")
                    .HasColumnType("int(11)");

                entity.Property(e => e.NomeEmitente)
                    .HasColumnName("NOMEEMITENTE")
                    .HasColumnType("varchar(100)");

                entity.Property(e => e.NomeDestinatario)
                    .HasColumnName("NOMEDESTINATARIO")
                    .HasColumnType("varchar(100)");

                // The note stores its own address in RUA, BAIRRO, CEP, CIDADE, CODIGOIBGE and
                // UNIDADEFEDERATIVA. This is separate from any ENDERECO rows linked through
                // ENDERECONOTAFISCAL.
                entity.Property(e => e.Rua)
                    .HasColumnName("RUA")
                    .HasColumnType("varchar(100)");

                entity.Property(e => e.Bairro)
                    .HasColumnName("BAIRRO")
                    .HasColumnType("varchar(50)");

                entity.Property(e => e.Cep)
                    .HasColumnName("CEP")
                    .HasColumnType("varchar(8)");

                entity.Property(e => e.Cidade)
                    .HasColumnName("CIDADE")
                    .HasColumnType("varchar(50)");

                entity.Property(e => e.CodigoIbge)
                    .HasColumnName("CODIGOIBGE")
                    .HasColumnType("int(11)");

                entity.Property(e => e.UnidadeFederativa)
                    .HasColumnName("UNIDADEFEDERATIVA")
                    .HasColumnType("varchar(50)");

                entity.Property(e => e.DataCad).HasColumnName("DATACAD")
                    .HasColumnType("datetime");

                entity.Property(e => e.DataUltimaAlteracao).HasColumnName("DATAULTIMAALTERACAO")
                    .HasColumnType("datetime");

                // IdEntrega attaches the note to a delivery, whose NotaFiscals collection is the
                // inverse side. Several notes can share one delivery.
                entity.HasOne(d => d.Entrega)
                    .WithMany(p => p.NotaFiscals)
                    .HasForeignKey(d => d.IdEntrega)
                    .HasConstraintName("FK_NOTAFISCAL_ENTREGA");

                // IdSituacaoNotaFiscal is the foreign key behind SituacaoNavigation, under
                // constraint FK_NOTAFISCAL_SITUACAO.
                entity.HasOne(d => d.SituacaoNavigation)
                    .WithMany(p => p.NotaFiscals)
                    .HasForeignKey(d => d.IdSituacaoNotaFiscal)
                    .HasConstraintName("FK_NOTAFISCAL_SITUACAO");
            });

            modelBuilder.Entity<Papel>(entity =>
            {
                // Role lookup, referenced by CONVERSAPESSOA and PAPELPESSOA.
                entity.ToTable("PAPEL");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(50)");
            });

            modelBuilder.Entity<PapelPessoa>(entity =>
            {
                // Link between roles and people, with its own DATACAD and DATAULTIMAALTERACAO.
                entity.ToTable("PAPELPESSOA");

                entity.Property(e => e.IdPessoa).HasColumnName("IDPESSOA")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdPapel).HasColumnName("IDPAPEL")
                    .HasColumnType("int(11)");

                entity.Property(e => e.DataCad).HasColumnName("DATACAD")
                    .HasColumnType("datetime");

                entity.Property(e => e.DataUltimaAlteracao).HasColumnName("DATAULTIMAALTERACAO")
                    .HasColumnType("datetime");

                // IdPapel and IdPessoa each point to their principal, whose PapelPessoas
                // collection is the inverse side.
                entity.HasOne(d => d.Papel)
                    .WithMany(p => p.PapelPessoas)
                    .HasForeignKey(d => d.IdPapel)
                    .HasConstraintName("FK_PAPELPESSOA_PAPEL");

                entity.HasOne(d => d.Pessoa)
                    .WithMany(p => p.PapelPessoas)
                    .HasForeignKey(d => d.IdPessoa)
                    .HasConstraintName("FK_PAPELPESSOA_PESSOA");
            });

            modelBuilder.Entity<Parametro>(entity =>
            {
                // Key and value settings table.
                entity.ToTable("PARAMETRO");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(100)");

                // VALOR is a string column of up to 255 characters; any conversion to another type
                // happens wherever it is read.
                entity.Property(e => e.Valor)
                    .HasColumnName("VALOR")
                    .HasColumnType("varchar(255)");
            });

            modelBuilder.Entity<Perfil>(entity =>
            {
                // Profile lookup with a 20-character description and an ATIVO tinyint(1) flag.
                entity.ToTable("PERFIL");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(20)");

                entity.Property(e => e.Ativo)
                    .HasColumnName("ATIVO")
                    .HasColumnType("tinyint(1)");
            });

            modelBuilder.Entity<PerfilFuncionalidade>(entity =>
            {
                // Link between profiles and features.
                entity.ToTable("PERFILFUNCIONALIDADE");

                entity.Property(e => e.IdPerfil).HasColumnName("IDPERFIL")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdFuncionalidade).HasColumnName("IDFUNCIONALIDADE")
                    .HasColumnType("int(11)");

                entity.HasOne(d => d.Funcionalidade)
                    .WithMany(p => p.PerfilFuncionalidades)
                    .HasForeignKey(d => d.IdFuncionalidade)
                    .HasConstraintName("FK_PERFILFUNCIONALIDADE_FUNCIONALIDADE");

                // IdPerfil links to the profile side through the PerfilFuncionalidades collection,
                // under constraint FK_PERFILFUNCIONALIDADE.
                entity.HasOne(d => d.Perfil)
                    .WithMany(p => p.PerfilFuncionalidades)
                    .HasForeignKey(d => d.IdPerfil)
                    .HasConstraintName("FK_PERFILFUNCIONALIDADE");
            });

            modelBuilder.Entity<PerfilUsuario>(entity =>
            {
                // Link between users and profiles; one user can hold several profiles through
                // separate rows.
                entity.ToTable("PERFILUSUARIO");

                entity.Property(e => e.IdUsuario).HasColumnName("IDUSUARIO")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdPerfil).HasColumnName("IDPERFIL")
                    .HasColumnType("int(11)");

                // IdUsuario and IdPerfil each point to their principal, whose PerfilUsuarios
                // collection is the inverse side.
                entity.HasOne(d => d.Usuario)
                    .WithMany(p => p.PerfilUsuarios)
                    .HasForeignKey(d => d.IdUsuario)
                    .HasConstraintName("FK_PERFILUSUARIO_USUARIO");

                entity.HasOne(d => d.Perfil)
                    .WithMany(p => p.PerfilUsuarios)
                    .HasForeignKey(d => d.IdPerfil)
                    .HasConstraintName("FK_PERFILUSUARIO_PERFIL");
            });

            modelBuilder.Entity<Pessoa>(entity =>
            {
                // Person record with a name and a person type.
                entity.ToTable("PESSOA");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdTipoPessoa).HasColumnName("IDTIPOPESSOA")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Nome).HasColumnName("NOME")
                    .HasColumnType("varchar(100)");

                entity.Property(e => e.DataCad)
                    .HasColumnName("DATACAD")
                    .HasColumnType("datetime");

                entity.Property(e => e.DataUltimaAlteracao)
                    .HasColumnName("DATAULTIMAALTERACAO")
                    .HasColumnType("datetime");

                // IdTipoPessoa points to the person type, whose Pessoas collection is the inverse
                // side.
                entity.HasOne(d => d.IdTipoPessoaNavigation)
                    .WithMany(p => p.Pessoas)
                    .HasForeignKey(d => d.IdTipoPessoa)
                    .HasConstraintName("FK_PESSOA_TIPOPESSOA");
            });

            modelBuilder.Entity<PessoaPessoa>(entity =>
            {
                // Relationship between two people, with an origin, a destination and a text
                // MENSAGEM.
                entity.ToTable("PESSOAPESSOA");

                entity.Property(e => e.IdOrigem).HasColumnName("IDORIGEM")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdDestino).HasColumnName("IDDESTINO")
                    .HasColumnType("int(11)");

                entity.Property(e => e.DataCad).HasColumnName("DATACAD")
                    .HasColumnType("datetime");

                entity.Property(e => e.DataUltimaAlteracao).HasColumnName("DATAULTIMAALTERACAO")
                    .HasColumnType("datetime");

                entity.Property(e => e.Mensagem)
                    .HasColumnName("MENSAGEM")
                    .HasColumnType("text");

                // Calling WithMany() with no argument makes both relationships one-way, with no
                // collection on the principal side. The separate HasForeignKey calls keep
                // IdDestino and IdOrigem apart, and neither has a constraint name.
                entity.HasOne(d => d.PessoaPessoaIdDestinoNavigation)
                    .WithMany()
                    .HasForeignKey(d => d.IdDestino);

                entity.HasOne(d => d.PessoaPessoaIdOrigemNavigation)
                    .WithMany()
                    .HasForeignKey(d => d.IdOrigem);

            });

            modelBuilder.Entity<PessoaVeiculo>(entity =>
            {
                // Link between people and vehicles.
                entity.ToTable("PESSOAVEICULO");

                entity.Property(e => e.IdPessoa).HasColumnName("IDPESSOA")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdVeiculo).HasColumnName("IDVEICULO")
                    .HasColumnType("int(11)");

                // IdPessoa and IdVeiculo each point to their principal, whose PessoaVeiculos
                // collection is the inverse side.
                entity.HasOne(d => d.Pessoa)
                    .WithMany(p => p.PessoaVeiculos)
                    .HasForeignKey(d => d.IdPessoa)
                    .HasConstraintName("FK_PESSOAVEICULO_PESSOA");

                entity.HasOne(d => d.Veiculo)
                    .WithMany(p => p.PessoaVeiculos)
                    .HasForeignKey(d => d.IdVeiculo)
                    .HasConstraintName("FK_PESSOAVEICULO_VEICULO");
            });

            modelBuilder.Entity<Rotum>(entity =>
            {
                // Route between two addresses: IDORIGEM and IDDESTINO.
                entity.ToTable("ROTA");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdOrigem).HasColumnName("IDORIGEM")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdDestino).HasColumnName("IDDESTINO")
                   .HasColumnType("int(11)");

                // Calling HasConstraintName before HasForeignKey configures the same relationship
                // as the reverse order. Origin and destination each have their own inverse
                // collection, which keeps the two relationships distinct.
                entity.HasOne(d => d.EnderecoOrigemNavigation)
                    .WithMany(p => p.RotumIdOrigemNavigations)
                    .HasConstraintName("FK_ROTA_ENDERECO_ORIGEM")
                    .HasForeignKey(d => d.IdOrigem);

                entity.HasOne(d => d.EnderecoDestinoNavigation)
                    .WithMany(p => p.RotumIdDestinoNavigations)
                    .HasConstraintName("FK_ROTA_ENDERECO_DESTINO")
                    .HasForeignKey(d => d.IdDestino);
            });

            // Situacao (seeded below) and SituacaoEntrega each have a table of their own.
            modelBuilder.Entity<Situacao>(entity =>
            {
                // Id with a Descricao of at most 50 characters; rows 1 and 2 are seeded below.
                entity.ToTable("SITUACAO");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(50)");
            });

            modelBuilder.Entity<SituacaoAgendamentoEntrada>(entity =>
            {
                // Scheduling-status lookup with five seeded rows below.
                entity.ToTable("SITUACAOAGENDAMENTOENTRADA");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(50)");
            });

            modelBuilder.Entity<SituacaoEntrega>(entity =>
            {
                // Same Id and Descricao shape as SITUACAO; no rows are seeded for it here.
                entity.ToTable("SITUACAOENTREGA");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(50)");
            });

            modelBuilder.Entity<SituacaoNotaFiscal>(entity =>
            {
                // Note-status lookup with the same shape; no rows are seeded for it here.
                entity.ToTable("SITUACAONOTAFISCAL");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(50)");
            });

            modelBuilder.Entity<TipoContato>(entity =>
            {
                // Contact-type lookup; seeded with Ids 1 to 4 below.
                entity.ToTable("TIPOCONTATO");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(50)");
            });

            modelBuilder.Entity<TipoConversa>(entity =>
            {
                // Conversation-type lookup; seeded with Ids 1 to 3 below.
                entity.ToTable("TIPOCONVERSA");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(50)");
            });

            modelBuilder.Entity<TipoDocumento>(entity =>
            {
                // Document-type lookup; seeded with Ids 1 to 4 below.
                entity.ToTable("TIPODOCUMENTO");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(50)");
            });

            modelBuilder.Entity<TipoMensagem>(entity =>
            {
                // Message-type lookup; seeded with Ids 1 to 4 below.
                entity.ToTable("TIPOMENSAGEM");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(50)");
            });

            modelBuilder.Entity<TipoPessoa>(entity =>
            {
                // Person-type lookup. Its DESCRICAO is varchar(20), shorter than the 50 used by
                // the other lookups.
                entity.ToTable("TIPOPESSOA");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(20)");
            });

            modelBuilder.Entity<TipoVeiculo>(entity =>
            {
                // Vehicle-type lookup; seeded with Ids 1 to 11 below.
                entity.ToTable("TIPOVEICULO");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(50)");
            });

            modelBuilder.Entity<Topico>(entity =>
            {
                // Topic lookup that messages point to through IDTOPICO; no rows are seeded for it
                // here.
                entity.ToTable("TOPICO");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Descricao)
                    .HasColumnName("DESCRICAO")
                    .HasColumnType("varchar(50)");
            });

            modelBuilder.Entity<Usuario>(entity =>
            {
                // Login account tied to a person.
                entity.ToTable("USUARIO");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.IdPessoa).HasColumnName("IDPESSOA")
                    .HasColumnType("int(11)");

                // USUARIOCODIGO holds at most 20 characters.
                entity.Property(e => e.UsuarioCodigo)
                    .HasColumnName("USUARIOCODIGO")
                    .HasColumnType("varchar(20)");

                entity.Property(e => e.Senha)
                    .HasColumnName("SENHA")
                    .HasColumnType("varchar(20)");

                entity.Property(e => e.DataCad).HasColumnName("DATACAD")
                    .HasColumnType("datetime");

                entity.Property(e => e.DataUltimaAlteracao).HasColumnName("DATAULTIMAALTERACAO")
                    .HasColumnType("datetime");

                // IdPessoa links the account to a person whose Usuarios collection is the inverse
                // side, so one person can have several accounts. No constraint name is set here.
                entity.HasOne(d => d.Pessoa)
                    .WithMany(p => p.Usuarios)
                    .HasForeignKey(d => d.IdPessoa);
            });

            modelBuilder.Entity<Veiculo>(entity =>
            {
                // Vehicle with model, plate and type.
                entity.ToTable("VEICULO");

                entity.Property(e => e.Id).HasColumnName("ID")
                    .HasColumnType("int(11)");

                entity.Property(e => e.Modelo).HasColumnName("MODELO")
                    .HasColumnType("varchar(25)");

                // PLACA holds at most 10 characters.
                entity.Property(e => e.Placa).HasColumnName("PLACA")
                    .HasColumnType("varchar(10)");

                entity.Property(e => e.IdTipoVeiculo).HasColumnName("IDTIPOVEICULO")
                    .HasColumnType("int(11)");

                entity.Property(e => e.DataCad).HasColumnName("DATACAD")
                    .HasColumnType("datetime");

                entity.Property(e => e.DataUltimaAlteracao).HasColumnName("DATAULTIMAALTERACAO")
                    .HasColumnType("datetime");

                // IdTipoVeiculo points to the vehicle type, whose Veiculos collection is the
                // inverse side.
                entity.HasOne(d => d.TipoVeiculoNavigation)
                    .WithMany(p => p.Veiculos)
                    .HasForeignKey(d => d.IdTipoVeiculo)
                    .HasConstraintName("FK_VEICULO_TIPOVEICULO");
            });

            // Seed entities must carry explicit key values, and a migration writes these values
            // into its data operations. Chegada and Saida take DateTime.Now when the model is
            // built, so the seeded times change from one build to the next.
            modelBuilder.Entity<AgendamentoEntrada>().HasData(
                new AgendamentoEntrada
                {
                    Id = 1,
                    AgendadoPor = 1,
                    Chegada = DateTime.Now,
                    Saida = DateTime.Now,
                    Fornecedor = null,
                    Situacao = 1,
                });

            // A migration compares these rows with its model snapshot and emits InsertData,
            // UpdateData or DeleteData for each difference.
            modelBuilder.Entity<Situacao>().HasData(
                new Situacao
                {
                    Id = 1,
                    Descricao = "Ativo"
                },
                new Situacao
                {
                    Id = 2,
                    Descricao = "Inativo"
                });

            // Five states keyed 1 to 5. Changing a Descricao yields an UpdateData in the next
            // migration, while changing an Id deletes the old row and inserts a new one.
            modelBuilder.Entity<SituacaoAgendamentoEntrada>().HasData(
                new SituacaoAgendamentoEntrada
                {
                    Id = 1,
                    Descricao = "Agendado"
                },
                new SituacaoAgendamentoEntrada
                {
                    Id = 2,
                    Descricao = "Realizado"
                },
                new SituacaoAgendamentoEntrada
                {
                    Id = 3,
                    Descricao = "Cancelado"
                },
                new SituacaoAgendamentoEntrada
                {
                    Id = 4,
                    Descricao = "Checkin"
                },
                new SituacaoAgendamentoEntrada
                {
                    Id = 5,
                    Descricao = "Checkout"
                });

            // Four contact types keyed 1 to 4.
            modelBuilder.Entity<TipoContato>().HasData(
                new TipoContato
                {
                    Id = 1,
                    Descricao = "Email Pessoal"
                },
                new TipoContato
                {
                    Id = 2,
                    Descricao = "Email Comercial"
                },
                new TipoContato
                {
                    Id = 3,
                    Descricao = "Telefone Fixo"
                },
                new TipoContato
                {
                    Id = 4,
                    Descricao = "Telefone Celular"
                });

            // "Crítico" contains a non-ASCII character, so the column's character set has to store
            // it; the same goes for "Inscrição Estadual" and "Cavalo Mecânico" below.
            modelBuilder.Entity<TipoConversa>().HasData(
                new TipoConversa
                {
                    Id = 1,
                    Descricao = "Crítico"
                },
                new TipoConversa
                {
                    Id = 2,
                    Descricao = "Individual"
                },
                new TipoConversa
                {
                    Id = 3,
                    Descricao = "Grupo"
                });

            // Four document types keyed 1 to 4. The longest, "Inscrição Estadual", is 18
            // characters, within varchar(50).
            modelBuilder.Entity<TipoDocumento>().HasData(
                new TipoDocumento
                {
                    Id = 1,
                    Descricao = "CPF"
                },
                new TipoDocumento
                {
                    Id = 2,
                    Descricao = "CNPJ"
                },
                new TipoDocumento
                {
                    Id = 3,
                    Descricao = "RG"
                },
                new TipoDocumento
                {
                    Id = 4,
                    Descricao = "Inscrição Estadual"
                });

            // Four message types keyed 1 to 4.
            modelBuilder.Entity<TipoMensagem>().HasData(
                new TipoMensagem
                {
                    Id = 1,
                    Descricao = "Comentario"
                },
                new TipoMensagem
                {
                    Id = 2,
                    Descricao = "Pergunta"
                },
                new TipoMensagem
                {
                    Id = 3,
                    Descricao = "Alerta"
                },
                new TipoMensagem
                {
                    Id = 4,
                    Descricao = "Critica"
                });

            // Two person types. "Juridica" uses 8 of the 20 characters TIPOPESSOA.DESCRICAO
            // allows.
            modelBuilder.Entity<TipoPessoa>().HasData(
                new TipoPessoa
                {
                    Id = 1,
                    Descricao = "Fisica"
                },
                new TipoPessoa
                {
                    Id = 2,
                    Descricao = "Juridica"
                });

            // Eleven vehicle types keyed 1 to 11. The longest description, "Carreta Eixo
            // Prolongado", is 23 characters, within varchar(50).
            modelBuilder.Entity<TipoVeiculo>().HasData(
                new TipoVeiculo
                {
                    Id = 1,
                    Descricao = "Truck"
                },
                new TipoVeiculo
                {
                    Id = 2,
                    Descricao = "Carreta Simples"
                },
                new TipoVeiculo
                {
                    Id = 3,
                    Descricao = "Carreta Eixo Prolongado"
                },
                new TipoVeiculo
                {
                    Id = 4,
                    Descricao = "Carreta Bitrem"
                },
                new TipoVeiculo
                {
                    Id = 5,
                    Descricao = "Carreta Rodotrem"
                },
                new TipoVeiculo
                {
                    Id = 6,
                    Descricao = "Cavalo Mecânico 4x2"
                },
                new TipoVeiculo
                {
                    Id = 7,
                    Descricao = "Cavalo Mecânico 6x2"
                },
                new TipoVeiculo
                {
                    Id = 8,
                    Descricao = "Cavalo Mecânico 6x4"
                },
                new TipoVeiculo
                {
                    Id = 9,
                    Descricao = "Toco"
                },
                new TipoVeiculo
                {
                    Id = 10,
                    Descricao = "3/4"
                },
                new TipoVeiculo
                {
                    Id = 11,
                    Descricao = "Bruto"
                });
        }

    }
}
