/*
 * Maps the application's entity classes onto an existing MySQL schema with EF Core's fluent API,
 * all inside a single OnModelCreating override of a partial DbContext. For each entity it fixes
 * the primary key, the exact column names and SQL types, string lengths, and every foreign-key
 * relationship together with its constraint name and the collection that holds its inverse. Ten
 * tables take keys supplied by the application; the other tables with a single integer key get
 * them from the database. Link and history tables use composite keys, most of which end in a date
 * column. EF Core calls the override when it first builds the model, and the Entity blocks are
 * independent of one another, so their order does not matter.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Pomelo.EntityFrameworkCore.MySql.Scaffolding.Internal;
using TransportadoraWeb.Models;

namespace TransportadoraWeb.BD
{
    public partial class TransportadoraContext : DbContext
    {
        /// <summary>
        /// EF Core runs this once per context type while building the model and then caches the
        /// result, so these settings apply to every instance of the context and are not
        /// re-evaluated per request. Each Entity&lt;T&gt; call only records configuration; nothing
        /// touches the database here. The mapping must agree with the real schema, because EF Core
        /// writes SQL using exactly these table, column and constraint names, and a mismatch only
        /// shows up as a database error when a query or save runs.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // There is no ToTable call, so the table name comes from EF Core's convention: the
            // name of the DbSet property the context declares for this type, or the class name
            // when there is none. Renaming that DbSet property therefore changes the table EF Core
            // queries, while the columns below stay pinned by HasColumnName.
            modelBuilder.Entity<AgendamentoEntrada>(entity =>
            {
                // MySQL names every primary key PRIMARY, whatever the table, which is why the same
                // name repeats in each block. The name matters only to schema tooling such as
                // migrations; queries and saves identify rows by the key properties, not by this
                // name.
                entity.HasKey(e => e.IdAgendamentoEntrada)
                    .HasName("PRIMARY");

                // int(11) is MySQL's signed int with a display width of 11. The width limits
                // nothing, so the range stays -2147483648 to 2147483647. EF Core treats a single
                // integer key without ValueGeneratedNever as generated on add: when an entity is
                // inserted with the key still 0, EF Core leaves the column out of the INSERT and
                // reads back the value the database assigns.
                entity.Property(e => e.IdAgendamentoEntrada)
                    .HasColumnType("int(11)")
                    .HasColumnName("idAgendamentoEntrada");

                // Date columns get only a name here. Their SQL type is whatever the provider maps
                // the property's CLR type to, so changing the property type in the model class
                // changes what EF Core expects to find in the database.
                entity.Property(e => e.DataChegadaPrevista).HasColumnName("dataChegadaPrevista");

                entity.Property(e => e.DataCriacao).HasColumnName("dataCriacao");

                entity.Property(e => e.DataEntrega).HasColumnName("dataEntrega");

                // DataExclusao and IdUsuarioExclusao are ordinary columns. This mapping sets no
                // query filter on them, so queries return rows whether or not DataExclusao is
                // filled, and code that wants only rows without it must test the column itself.
                // The same holds for every other entity in this file that has these columns.
                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                entity.Property(e => e.IdPessoaEmpresa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoaEmpresa");

                entity.Property(e => e.IdPessoaMotorista)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoaMotorista");

                entity.Property(e => e.IdVeiculo)
                    .HasColumnType("int(11)")
                    .HasColumnName("idVeiculo");

                entity.Property(e => e.IdUsuarioCriacao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioCriacao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                // Each HasOne/WithMany pair describes one relationship from the dependent side:
                // the reference navigation here, the collection on the principal, and the
                // foreign-key property. Every relationship is configured once, from this side
                // only, so changing one means editing this block; configuring it again from the
                // principal side with different settings could conflict with what is set here.
                // HasConstraintName gives the foreign key's name in the database, and MySQL
                // reports that name when a write breaks the reference.
                entity.HasOne(d => d.IdPessoaEmpresaNavigation)
                    .WithMany(p => p.AgendamentoEntradaIdPessoaEmpresaNavigations)
                    .HasForeignKey(d => d.IdPessoaEmpresa)
                    .HasConstraintName("R_106");

                // There is no OnDelete call, so EF Core chooses the default from the foreign key's
                // nullability: Cascade when IdPessoaMotorista is a required property,
                // ClientSetNull when it is nullable. The same rule applies to every relationship
                // in this file that has no OnDelete.
                entity.HasOne(d => d.IdPessoaMotoristaNavigation)
                    .WithMany(p => p.AgendamentoEntradaIdPessoaMotoristaNavigations)
                    .HasForeignKey(d => d.IdPessoaMotorista)
                    .HasConstraintName("R_105");

                entity.HasOne(d => d.IdVeiculoNavigation)
                    .WithMany(p => p.AgendamentoEntradaIdVeiculoNavigations)
                    .HasForeignKey(d => d.IdVeiculo)
                    .HasConstraintName("R_161");

                // The creation user and the exclusion user are two relationships, each with its
                // own foreign key and its own inverse collection. When two navigations of one
                // entity lead to the same principal type, EF Core cannot pair them with inverse
                // collections by convention and fails while building the model, so both have to
                // stay explicitly configured. If the two collection names were swapped, each row
                // would be filed under the other list without any error.
                entity.HasOne(d => d.IdUsuarioCriacaoNavigation)
                    .WithMany(p => p.AgendamentoEntradaIdUsuarioCriacaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioCriacao)
                    .HasConstraintName("R_104");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.AgendamentoEntradaIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_108");
            });

            // Like AgendamentoEntrada, this entity has no ToTable call and takes its table name
            // from the DbSet convention. A row holds a table name and a column name as text, an
            // integer object id, an old and a new value as text, plus a user and a date. Its only
            // configured relationship is to the changing user, whose inverse collection is named
            // Auditoria.
            modelBuilder.Entity<Auditoria>(entity =>
            {
                entity.HasKey(e => e.IdAuditoria)
                    .HasName("PRIMARY");

                entity.Property(e => e.IdAuditoria)
                    .HasColumnType("int(11)")
                    .HasColumnName("idAuditoria");

                entity.Property(e => e.Coluna)
                    .HasMaxLength(100)
                    .HasColumnName("coluna");

                entity.Property(e => e.DataAlteracao).HasColumnName("dataAlteracao");

                entity.Property(e => e.IdUsuarioAlteracao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioAlteracao");

                // IdObjeto has no HasOne configured, so it is a bare integer with no foreign-key
                // constraint. The database does not check that it names an existing row, and
                // deleting any row elsewhere leaves this one unchanged.
                entity.Property(e => e.IdObjeto)
                    .HasColumnType("int(11)")
                    .HasColumnName("idObjeto");

                // Tabela and Coluna each hold up to 100 characters of plain text. Nothing ties
                // them to real table or column names, so a renamed column does not update rows
                // already stored here.
                entity.Property(e => e.Tabela)
                    .HasMaxLength(100)
                    .HasColumnName("tabela");

                // ValorAntigo and ValorNovo hold at most 255 characters each. EF Core does not
                // check HasMaxLength before saving, so a longer string reaches MySQL, which
                // rejects the statement under strict SQL mode and otherwise truncates the value to
                // 255 characters.
                entity.Property(e => e.ValorAntigo)
                    .HasMaxLength(255)
                    .HasColumnName("valorAntigo");

                entity.Property(e => e.ValorNovo)
                    .HasMaxLength(255)
                    .HasColumnName("valorNovo");

                entity.HasOne(d => d.IdUsuarioAlteracaoNavigation)
                    .WithMany(p => p.Auditoria)
                    .HasForeignKey(d => d.IdUsuarioAlteracao)
                    .HasConstraintName("R_75");
            });

            modelBuilder.Entity<Contato>(entity =>
            {
                entity.HasKey(e => e.IdContato)
                    .HasName("PRIMARY");

                // ToTable pins the table name explicitly, so the DbSet property name on the
                // context no longer affects it. The same holds for every entity below that calls
                // ToTable.
                entity.ToTable("Contato");

                entity.Property(e => e.IdContato)
                    .HasColumnType("int(11)")
                    .HasColumnName("idContato");

                // A C# member cannot share the name of its enclosing type, so the property is
                // Contato1 while the column stays contato. LINQ queries must use Contato1. The
                // column allows up to 1000 characters, far more than Nome's 255.
                entity.Property(e => e.Contato1)
                    .HasMaxLength(1000)
                    .HasColumnName("contato");

                entity.Property(e => e.DataCriacao).HasColumnName("dataCriacao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                entity.Property(e => e.IdPessoa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoa");

                entity.Property(e => e.IdTipoContato)
                    .HasColumnType("int(11)")
                    .HasColumnName("idTipoContato");

                entity.Property(e => e.IdUsuarioCriacao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioCriacao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                entity.Property(e => e.Nome)
                    .HasMaxLength(255)
                    .HasColumnName("nome");

                // A contact belongs to a person through IdPessoa and is classified through
                // IdTipoContato. TipoContato ids are assigned by the application, not generated,
                // so IdTipoContato has to hold one of the ids already inserted there, or the R_83
                // constraint rejects the write.
                entity.HasOne(d => d.IdPessoaNavigation)
                    .WithMany(p => p.Contatos)
                    .HasForeignKey(d => d.IdPessoa)
                    .HasConstraintName("R_84");

                entity.HasOne(d => d.IdTipoContatoNavigation)
                    .WithMany(p => p.Contatos)
                    .HasForeignKey(d => d.IdTipoContato)
                    .HasConstraintName("R_83");

                entity.HasOne(d => d.IdUsuarioCriacaoNavigation)
                    .WithMany(p => p.ContatoIdUsuarioCriacaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioCriacao)
                    .HasConstraintName("R_85");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.ContatoIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_86");
            });

            modelBuilder.Entity<Conversa>(entity =>
            {
                entity.HasKey(e => e.IdConversa)
                    .HasName("PRIMARY");

                entity.ToTable("Conversa");

                entity.Property(e => e.IdConversa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idConversa");

                // DataFim and DataInicio are independent columns. Nothing in the mapping requires
                // DataFim to be later than DataInicio, or to be set at the same time as
                // IdUsuarioFim.
                entity.Property(e => e.DataFim).HasColumnName("dataFim");

                entity.Property(e => e.DataInicio).HasColumnName("dataInicio");

                entity.Property(e => e.IdRota)
                    .HasColumnType("int(11)")
                    .HasColumnName("idRota");

                entity.Property(e => e.IdTipoConversa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idTipoConversa");

                entity.Property(e => e.IdUsuarioFim)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioFim");

                entity.Property(e => e.IdUsuarioInicio)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioInicio");

                // A conversation may be tied to a route through IdRota and is typed through
                // IdTipoConversa. IdUsuarioInicio and IdUsuarioFim follow the same
                // two-relationship pattern as the creation and exclusion users above, each with
                // its own inverse collection.
                entity.HasOne(d => d.IdRotaNavigation)
                    .WithMany(p => p.Conversas)
                    .HasForeignKey(d => d.IdRota)
                    .HasConstraintName("R_160");

                entity.HasOne(d => d.IdTipoConversaNavigation)
                    .WithMany(p => p.Conversas)
                    .HasForeignKey(d => d.IdTipoConversa)
                    .HasConstraintName("R_12");

                entity.HasOne(d => d.IdUsuarioFimNavigation)
                    .WithMany(p => p.ConversaIdUsuarioFimNavigations)
                    .HasForeignKey(d => d.IdUsuarioFim)
                    .HasConstraintName("R_77");

                entity.HasOne(d => d.IdUsuarioInicioNavigation)
                    .WithMany(p => p.ConversaIdUsuarioInicioNavigations)
                    .HasForeignKey(d => d.IdUsuarioInicio)
                    .HasConstraintName("R_76");
            });

            // The key is conversation, person and DataInicio together. The same person can
            // therefore appear in one conversation several times, as long as each row has a
            // different DataInicio, while two rows for one pair with an identical DataInicio
            // collide. EF Core does not allow a key property to change on a tracked entity, so
            // moving DataInicio means deleting the row and inserting a new one. The
            // MySql:IndexPrefixLength annotation is read by the Pomelo provider and holds one
            // entry per key column; zero means the whole column is indexed rather than a prefix of
            // it.
            modelBuilder.Entity<ConversaPessoa>(entity =>
            {
                entity.HasKey(e => new { e.IdConversa, e.IdPessoa, e.DataInicio })
                    .HasName("PRIMARY")
                    .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                entity.ToTable("ConversaPessoa");

                entity.Property(e => e.IdConversa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idConversa");

                entity.Property(e => e.IdPessoa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoa");

                entity.Property(e => e.DataInicio).HasColumnName("dataInicio");

                entity.Property(e => e.DataFim).HasColumnName("dataFim");

                // IdConversa is part of the primary key, so it can never be null. ClientSetNull
                // stops EF Core from cascading: deleting a Conversa does not delete its rows here.
                // If such rows are tracked when the Conversa is deleted, SaveChanges throws,
                // because EF Core cannot null a key column. A migration built from this model
                // would also give the constraint no cascading action. The rows here therefore have
                // to be removed before their Conversa.
                entity.HasOne(d => d.IdConversaNavigation)
                    .WithMany(p => p.ConversaPessoas)
                    .HasForeignKey(d => d.IdConversa)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_61");

                // The same restriction applies from the person side. EF Core never cascades a
                // deleted Pessoa into these rows, and with such rows tracked, SaveChanges throws
                // instead.
                entity.HasOne(d => d.IdPessoaNavigation)
                    .WithMany(p => p.ConversaPessoas)
                    .HasForeignKey(d => d.IdPessoa)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_135");
            });

            modelBuilder.Entity<Documento>(entity =>
            {
                entity.HasKey(e => e.IdDocumento)
                    .HasName("PRIMARY");

                entity.ToTable("Documento");

                entity.Property(e => e.IdDocumento)
                    .HasColumnType("int(11)")
                    .HasColumnName("idDocumento");

                // Codigo is text of up to 50 characters. Leading zeros and separators therefore
                // survive, and comparisons are between strings, so "0123" and "123" are different
                // values.
                entity.Property(e => e.Codigo)
                    .HasMaxLength(50)
                    .HasColumnName("codigo");

                entity.Property(e => e.DataCriacao).HasColumnName("dataCriacao");

                entity.Property(e => e.DataEmissao).HasColumnName("dataEmissao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                entity.Property(e => e.IdPessoa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoa");

                entity.Property(e => e.IdTipoDocumento)
                    .HasColumnType("int(11)")
                    .HasColumnName("idTipoDocumento");

                entity.Property(e => e.IdUsuarioCriacao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioCriacao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                entity.Property(e => e.OrgaoEmissor)
                    .HasMaxLength(255)
                    .HasColumnName("orgaoEmissor");

                // A document belongs to a person and has a type. TipoDocumento carries its own
                // IdTipoPessoa, but no rule here checks that it matches the person's IdTipoPessoa,
                // so that consistency depends on the code that writes documents.
                entity.HasOne(d => d.IdPessoaNavigation)
                    .WithMany(p => p.Documentos)
                    .HasForeignKey(d => d.IdPessoa)
                    .HasConstraintName("R_89");

                entity.HasOne(d => d.IdTipoDocumentoNavigation)
                    .WithMany(p => p.Documentos)
                    .HasForeignKey(d => d.IdTipoDocumento)
                    .HasConstraintName("R_88");

                entity.HasOne(d => d.IdUsuarioCriacaoNavigation)
                    .WithMany(p => p.DocumentoIdUsuarioCriacaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioCriacao)
                    .HasConstraintName("R_90");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.DocumentoIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_91");
            });

            // Endereco has no foreign key to a person or an invoice. It is attached to them
            // through the EnderecoPessoa and EnderecoNotaFiscal link tables below, so a single
            // address row can be referenced by several people or invoices, and changing it changes
            // the address every one of them sees.
            modelBuilder.Entity<Endereco>(entity =>
            {
                entity.HasKey(e => e.IdEndereco)
                    .HasName("PRIMARY");

                entity.ToTable("Endereco");

                entity.Property(e => e.IdEndereco)
                    .HasColumnType("int(11)")
                    .HasColumnName("idEndereco");

                entity.Property(e => e.Bairro)
                    .HasMaxLength(100)
                    .HasColumnName("bairro");

                // Cep allows 9 characters, so a code written as eight digits with a hyphen uses
                // the full width. Anything longer is rejected or cut, depending on the SQL mode.
                entity.Property(e => e.Cep)
                    .HasMaxLength(9)
                    .HasColumnName("cep");

                entity.Property(e => e.Cidade)
                    .HasMaxLength(100)
                    .HasColumnName("cidade");

                entity.Property(e => e.Complemento)
                    .HasMaxLength(100)
                    .HasColumnName("complemento");

                entity.Property(e => e.DataCriacao).HasColumnName("dataCriacao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(255)
                    .HasColumnName("descricao");

                entity.Property(e => e.IdUsuarioCriacao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioCriacao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                // Logradouro allows up to 1000 characters, unlike the 100-character Bairro,
                // Cidade, Complemento and Pais columns around it.
                entity.Property(e => e.Logradouro)
                    .HasMaxLength(1000)
                    .HasColumnName("logradouro");

                // Numero is an integer column, so only whole numbers fit here; text such as "12A"
                // cannot be stored in it.
                entity.Property(e => e.Numero)
                    .HasColumnType("int(11)")
                    .HasColumnName("numero");

                entity.Property(e => e.Pais)
                    .HasMaxLength(100)
                    .HasColumnName("pais");

                entity.Property(e => e.Referencia)
                    .HasMaxLength(255)
                    .HasColumnName("referencia");

                entity.Property(e => e.Uf)
                    .HasMaxLength(100)
                    .HasColumnName("uf");

                // Latitude and Longitude are stored as text of up to 50 characters, not as
                // numbers. The database neither validates nor orders them numerically: sorted as
                // text, "10.5" comes before "9.5". Any distance or range logic has to parse them
                // first.
                entity.Property(e => e.Latitude)
                    .HasMaxLength(50)
                    .HasColumnName("latitude");

                entity.Property(e => e.Longitude)
                    .HasMaxLength(50)
                    .HasColumnName("longitude");

                // Only the creation and exclusion users are linked from Endereco. Both follow the
                // same pattern of separate inverse collections used throughout this file.
                entity.HasOne(d => d.IdUsuarioCriacaoNavigation)
                    .WithMany(p => p.EnderecoIdUsuarioCriacaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioCriacao)
                    .HasConstraintName("R_93");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.EnderecoIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_92");
            });

            // The key is address, invoice and DataInclusao. One address can be attached to the
            // same invoice more than once if each attachment has a different DataInclusao.
            // IdUsuarioInclusao, IdUsuarioExclusao and DataExclusao are not part of the key, so
            // setting DataExclusao leaves the row and its key as they were.
            modelBuilder.Entity<EnderecoNotaFiscal>(entity =>
            {
                entity.HasKey(e => new { e.IdEndereco, e.IdNotaFiscal, e.DataInclusao })
                    .HasName("PRIMARY")
                    .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                entity.ToTable("EnderecoNotaFiscal");

                entity.Property(e => e.IdEndereco)
                    .HasColumnType("int(11)")
                    .HasColumnName("idEndereco");

                entity.Property(e => e.IdNotaFiscal)
                    .HasColumnType("int(11)")
                    .HasColumnName("idNotaFiscal");

                entity.Property(e => e.DataInclusao).HasColumnName("dataInclusao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                entity.Property(e => e.IdUsuarioInclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioInclusao");

                // Both key-side relationships use ClientSetNull, as in ConversaPessoa. EF Core
                // never cascades a deleted Endereco or NotaFiscal into these rows; they must be
                // removed first, or SaveChanges throws when they are tracked.
                entity.HasOne(d => d.IdEnderecoNavigation)
                    .WithMany(p => p.EnderecoNotaFiscals)
                    .HasForeignKey(d => d.IdEndereco)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_114");

                entity.HasOne(d => d.IdNotaFiscalNavigation)
                    .WithMany(p => p.EnderecoNotaFiscals)
                    .HasForeignKey(d => d.IdNotaFiscal)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_116");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.EnderecoNotaFiscalIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_120");

                entity.HasOne(d => d.IdUsuarioInclusaoNavigation)
                    .WithMany(p => p.EnderecoNotaFiscalIdUsuarioInclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioInclusao)
                    .HasConstraintName("R_119");
            });

            // This table has the same shape as EnderecoNotaFiscal but links addresses to people.
            // The key is IdEndereco, IdPessoa and DataInclusao, so one person can hold the same
            // address in several rows, told apart only by DataInclusao.
            modelBuilder.Entity<EnderecoPessoa>(entity =>
            {
                entity.HasKey(e => new { e.IdEndereco, e.IdPessoa, e.DataInclusao })
                    .HasName("PRIMARY")
                    .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                entity.ToTable("EnderecoPessoa");

                entity.Property(e => e.IdEndereco)
                    .HasColumnType("int(11)")
                    .HasColumnName("idEndereco");

                entity.Property(e => e.IdPessoa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoa");

                entity.Property(e => e.DataInclusao).HasColumnName("dataInclusao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                entity.Property(e => e.IdUsuarioInclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioInclusao");

                // Address and person are key columns with ClientSetNull, so neither an Endereco
                // nor a Pessoa can be deleted through EF Core while rows here still point at it.
                entity.HasOne(d => d.IdEnderecoNavigation)
                    .WithMany(p => p.EnderecoPessoas)
                    .HasForeignKey(d => d.IdEndereco)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_109");

                entity.HasOne(d => d.IdPessoaNavigation)
                    .WithMany(p => p.EnderecoPessoas)
                    .HasForeignKey(d => d.IdPessoa)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_110");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.EnderecoPessoaIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_111");

                entity.HasOne(d => d.IdUsuarioInclusaoNavigation)
                    .WithMany(p => p.EnderecoPessoaIdUsuarioInclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioInclusao)
                    .HasConstraintName("R_112");
            });

            // Entrega sits between Rotum and NotaFiscal. A delivery points at a route through
            // IdRota, and each invoice points at a delivery through its own IdEntrega, so a
            // route's invoices are reached through its Entregas collection and then each
            // delivery's NotaFiscals.
            modelBuilder.Entity<Entrega>(entity =>
            {
                entity.HasKey(e => e.IdEntrega)
                    .HasName("PRIMARY");

                entity.ToTable("Entrega");

                entity.Property(e => e.IdEntrega)
                    .HasColumnType("int(11)")
                    .HasColumnName("idEntrega");

                entity.Property(e => e.IdRota)
                    .HasColumnType("int(11)")
                    .HasColumnName("idRota");

                // Ordem is a plain integer with no unique index in this mapping, so two deliveries
                // on one route may share a value. Code that orders deliveries by it gets no fixed
                // order between equal values unless it adds a second sort key.
                entity.Property(e => e.Ordem)
                    .HasColumnType("int(11)")
                    .HasColumnName("ordem");

                entity.Property(e => e.DataPrevista).HasColumnName("dataPrevista");

                entity.HasOne(d => d.IdRotaNavigation)
                    .WithMany(p => p.Entregas)
                    .HasForeignKey(d => d.IdRota)
                    .HasConstraintName("R_21");
            });

            // No relationship is configured from this entity. It reaches profiles only through the
            // PerfilFuncionalidade rows below. Its key is generated by the database, unlike the
            // Tipo tables, so a given Funcionalidade can get different ids in different databases.
            // Codigo has no unique index here, so two rows may share one.
            modelBuilder.Entity<Funcionalidade>(entity =>
            {
                entity.HasKey(e => e.IdFuncionalidade)
                    .HasName("PRIMARY");

                entity.ToTable("Funcionalidade");

                entity.Property(e => e.IdFuncionalidade)
                    .HasColumnType("int(11)")
                    .HasColumnName("idFuncionalidade");

                entity.Property(e => e.Codigo)
                    .HasMaxLength(50)
                    .HasColumnName("codigo");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(1000)
                    .HasColumnName("descricao");

                entity.Property(e => e.Nome)
                    .HasMaxLength(255)
                    .HasColumnName("nome");
            });

            // An item belongs to an invoice through IdNotaFiscal. Codigo and Descricao are free
            // text of up to 255 characters each.
            modelBuilder.Entity<Item>(entity =>
            {
                entity.HasKey(e => e.IdItem)
                    .HasName("PRIMARY");

                entity.ToTable("Item");

                entity.Property(e => e.IdItem)
                    .HasColumnType("int(11)")
                    .HasColumnName("idItem");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(255)
                    .HasColumnName("descricao");

                entity.Property(e => e.Codigo)
                    .HasMaxLength(255)
                    .HasColumnName("codigo");

                entity.Property(e => e.IdNotaFiscal)
                    .HasColumnType("int(11)")
                    .HasColumnName("idNotaFiscal");

                // HasPrecision(18, 2) makes the column decimal(18,2): 18 digits in all, 2 of them
                // after the point, so at most 16 before it. MySQL rounds extra decimals on insert,
                // so 2.345 is stored and read back as 2.35.
                entity.Property(e => e.Quantidade)
                    .HasPrecision(18, 2)
                    .HasColumnName("quantidade");

                entity.HasOne(d => d.IdNotaFiscalNavigation)
                    .WithMany(p => p.Items)
                    .HasForeignKey(d => d.IdNotaFiscal)
                    .HasConstraintName("R_23");
            });

            modelBuilder.Entity<Mensagem>(entity =>
            {
                entity.HasKey(e => e.IdMensagem)
                    .HasName("PRIMARY");

                entity.ToTable("Mensagem");

                entity.Property(e => e.IdMensagem)
                    .HasColumnType("int(11)")
                    .HasColumnName("idMensagem");

                entity.Property(e => e.DataCriacao).HasColumnName("dataCriacao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                // DataSincronizacao is mapped as a plain nullable-or-not date column by its CLR
                // type. Nothing in this mapping sets it automatically.
                entity.Property(e => e.DataSincronizacao).HasColumnName("dataSincronizacao");

                entity.Property(e => e.IdConversa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idConversa");

                entity.Property(e => e.IdTipoMensagem)
                    .HasColumnType("int(11)")
                    .HasColumnName("idTipoMensagem");

                entity.Property(e => e.IdUsuarioCriacao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioCriacao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                // ValorBinario is a MySQL blob, which holds at most 65,535 bytes. A larger byte
                // array fails or is cut on insert, depending on the SQL mode. Pessoa.Imagem uses
                // MediumBlob when more room is needed.
                entity.Property(e => e.ValorBinario)
                    .HasColumnType("blob")
                    .HasColumnName("valorBinario");

                // ValorTexto allows up to 4000 characters. Nothing here requires exactly one of
                // ValorTexto and ValorBinario to be filled, so a message may carry both or
                // neither.
                entity.Property(e => e.ValorTexto)
                    .HasMaxLength(4000)
                    .HasColumnName("valorTexto");

                // A message belongs to a conversation and has a type. TipoMensagem ids are
                // assigned by the application, so IdTipoMensagem must reference one of those fixed
                // rows, or R_20 rejects the write.
                entity.HasOne(d => d.IdConversaNavigation)
                    .WithMany(p => p.Mensagems)
                    .HasForeignKey(d => d.IdConversa)
                    .HasConstraintName("R_79");

                entity.HasOne(d => d.IdTipoMensagemNavigation)
                    .WithMany(p => p.Mensagems)
                    .HasForeignKey(d => d.IdTipoMensagem)
                    .HasConstraintName("R_20");

                entity.HasOne(d => d.IdUsuarioCriacaoNavigation)
                    .WithMany(p => p.MensagemIdUsuarioCriacaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioCriacao)
                    .HasConstraintName("R_10");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.MensagemIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_78");
            });

            // Unlike the other link tables, this key has no date: it is IdMensagem and IdUsuario
            // alone, so there is at most one row per message and user. If two such rows are
            // tracked in one context, EF Core throws when the second is attached; otherwise the
            // duplicate key fails at the database. Later changes to a user's state for a message
            // must therefore update the existing row.
            modelBuilder.Entity<MensagemUsuario>(entity =>
            {
                entity.HasKey(e => new { e.IdMensagem, e.IdUsuario })
                    .HasName("PRIMARY")
                    .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0 });

                entity.ToTable("MensagemUsuario");

                entity.Property(e => e.IdMensagem)
                    .HasColumnType("int(11)")
                    .HasColumnName("idMensagem");

                entity.Property(e => e.IdUsuario)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuario");

                // EntregueEm, LidaEm and Excluida live on this per-pair row. Each user of a
                // message therefore has values of their own, kept apart from the Mensagem row's
                // DataExclusao.
                entity.Property(e => e.EntregueEm).HasColumnName("entregueEm");

                entity.Property(e => e.Excluida).HasColumnName("excluida");

                entity.Property(e => e.LidaEm).HasColumnName("lidaEm");

                // Both key-side relationships use ClientSetNull. Deleting a Mensagem or a Usuario
                // through EF Core does not remove these rows, and with them tracked, SaveChanges
                // throws.
                entity.HasOne(d => d.IdMensagemNavigation)
                    .WithMany(p => p.MensagemUsuarios)
                    .HasForeignKey(d => d.IdMensagem)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_98");

                entity.HasOne(d => d.IdUsuarioNavigation)
                    .WithMany(p => p.MensagemUsuarios)
                    .HasForeignKey(d => d.IdUsuario)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_136");
            });

            // An invoice links to a delivery through IdEntrega and to two parties through
            // IdPessoaTransportadora and IdPessoaCliente. Its addresses, items and situations live
            // in EnderecoNotaFiscal, Item and SituacaoNotaFiscal, which point back at it.
            modelBuilder.Entity<NotaFiscal>(entity =>
            {
                entity.HasKey(e => e.IdNotaFiscal)
                    .HasName("PRIMARY");

                entity.ToTable("NotaFiscal");

                entity.Property(e => e.IdNotaFiscal)
                    .HasColumnType("int(11)")
                    .HasColumnName("idNotaFiscal");

                // CodigoCliente, Estabelecimento and CodigoTransportadora are text columns with no
                // relationship configured. They are stored as given and are not checked against
                // any Pessoa.
                entity.Property(e => e.CodigoCliente)
                    .HasMaxLength(50)
                    .HasColumnName("codigoCliente");

                entity.Property(e => e.Estabelecimento)
                    .HasMaxLength(255)
                    .HasColumnName("estabelecimento");

                entity.Property(e => e.CodigoTransportadora)
                    .HasMaxLength(50)
                    .HasColumnName("codigoTransportadora");

                entity.Property(e => e.DataIntegracao).HasColumnName("dataIntegracao");

                entity.Property(e => e.DataSaida).HasColumnName("dataSaida");

                entity.Property(e => e.IdEntrega)
                    .HasColumnType("int(11)")
                    .HasColumnName("idEntrega");

                entity.Property(e => e.IdPessoaTransportadora)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoaTransportadora");

                entity.Property(e => e.IdPessoaCliente)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoaCliente");

                // Numero and Serie are text of up to 50 characters. There is no unique index on
                // them in this mapping, so the same number and series can be stored twice.
                entity.Property(e => e.Numero)
                    .HasMaxLength(50)
                    .HasColumnName("numero");

                // PesoBrutoTotal is an integer column, so it holds whole numbers only, within the
                // signed 32-bit range.
                entity.Property(e => e.PesoBrutoTotal)
                    .HasColumnType("int(11)")
                    .HasColumnName("pesoBrutoTotal");

                entity.Property(e => e.Serie)
                    .HasMaxLength(50)
                    .HasColumnName("serie");

                entity.HasOne(d => d.IdEntregaNavigation)
                    .WithMany(p => p.NotaFiscals)
                    .HasForeignKey(d => d.IdEntrega)
                    .HasConstraintName("R_22");

                // The carrier and the client are two relationships with separate inverse
                // collections, NotaFiscalsIdPessoaTransportadoraNavigation and
                // NotaFiscalsIdPessoaClienteNavigation. When both lead to the same principal type,
                // this explicit pairing is what lets EF Core tell them apart.
                entity.HasOne(d => d.IdPessoaTransportadoraNavigation)
                    .WithMany(p => p.NotaFiscalsIdPessoaTransportadoraNavigation)
                    .HasForeignKey(d => d.IdPessoaTransportadora)
                    .HasConstraintName("R_165");

                entity.HasOne(d => d.IdPessoaClienteNavigation)
                    .WithMany(p => p.NotaFiscalsIdPessoaClienteNavigation)
                    .HasForeignKey(d => d.IdPessoaCliente)
                    .HasConstraintName("R_166");
            });

            // Papel is one of the tables whose ids are never generated. EF Core sends whatever
            // IdPapel holds, 0 included, so callers must set the id before adding a row. Two new
            // rows both left at 0 collide on the primary key. Other tables, such as PapelPessoa
            // and PessoaPessoa, refer to these ids, so changing one breaks those references.
            modelBuilder.Entity<Papel>(entity =>
            {
                entity.HasKey(e => e.IdPapel)
                    .HasName("PRIMARY");

                entity.ToTable("Papel");

                entity.Property(e => e.IdPapel)
                    .HasColumnType("int(11)")
                    .ValueGeneratedNever()
                    .HasColumnName("idPapel");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(1000)
                    .HasColumnName("descricao");

                entity.Property(e => e.IdTipoPessoa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idTipoPessoa");

                entity.Property(e => e.Nome)
                    .HasMaxLength(255)
                    .HasColumnName("nome");

                entity.Property(e => e.Codigo)
                    .HasMaxLength(255)
                    .HasColumnName("codigo");

                // A role is tied to a person type through IdTipoPessoa. TipoPessoa ids are
                // assigned by the application as well.
                entity.HasOne(d => d.IdTipoPessoaNavigation)
                    .WithMany(p => p.Papels)
                    .HasForeignKey(d => d.IdTipoPessoa)
                    .HasConstraintName("R_121");
            });

            // The key is person, role and DataInclusao, so the same person can receive the same
            // role again in a new row with a later DataInclusao. Rows that share person, role and
            // DataInclusao collide.
            modelBuilder.Entity<PapelPessoa>(entity =>
            {
                entity.HasKey(e => new { e.IdPessoa, e.IdPapel, e.DataInclusao })
                    .HasName("PRIMARY")
                    .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                entity.ToTable("PapelPessoa");

                entity.Property(e => e.IdPessoa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoa");

                entity.Property(e => e.IdPapel)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPapel");

                entity.Property(e => e.DataInclusao).HasColumnName("dataInclusao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                entity.Property(e => e.IdUsuarioExclcusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclcusao");

                entity.Property(e => e.IdUsuarioInclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioInclusao");

                // Role and person are key columns with ClientSetNull. EF Core does not cascade a
                // deleted Papel or Pessoa into these rows, and with them tracked, SaveChanges
                // throws.
                entity.HasOne(d => d.IdPapelNavigation)
                    .WithMany(p => p.PapelPessoas)
                    .HasForeignKey(d => d.IdPapel)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_46");

                entity.HasOne(d => d.IdPessoaNavigation)
                    .WithMany(p => p.PapelPessoas)
                    .HasForeignKey(d => d.IdPessoa)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_45");

                // The including and excluding users are two separate relationships to user rows,
                // each with its own inverse collection on the principal.
                entity.HasOne(d => d.IdUsuarioExclcusaoNavigation)
                    .WithMany(p => p.PapelPessoaIdUsuarioExclcusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclcusao)
                    .HasConstraintName("R_82");

                entity.HasOne(d => d.IdUsuarioInclusaoNavigation)
                    .WithMany(p => p.PapelPessoaIdUsuarioInclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioInclusao)
                    .HasConstraintName("R_81");
            });

            // Parametro ids are never generated, so every row's IdParametro has to be set by the
            // code that inserts it. Valor is text of up to 2000 characters, so any number, date or
            // flag kept here is stored as a string and has to be parsed by whoever reads it.
            modelBuilder.Entity<Parametro>(entity =>
            {
                entity.HasKey(e => e.IdParametro)
                    .HasName("PRIMARY");

                entity.ToTable("Parametro");

                entity.Property(e => e.IdParametro)
                    .HasColumnType("int(11)")
                    .ValueGeneratedNever()
                    .HasColumnName("IdParametro");

                entity.Property(e => e.Nome)
                    .HasMaxLength(100)
                    .HasColumnName("nome");

                entity.Property(e => e.Valor)
                    .HasMaxLength(2000)
                    .HasColumnName("valor");
            });

            // Perfil keys are generated by the database. Ativo has no default configured, so a new
            // Perfil gets whatever value the property holds when it is added.
            modelBuilder.Entity<Perfil>(entity =>
            {
                entity.HasKey(e => e.IdPerfil)
                    .HasName("PRIMARY");

                entity.ToTable("Perfil");

                entity.Property(e => e.IdPerfil)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPerfil");

                entity.Property(e => e.Ativo).HasColumnName("ativo");

                entity.Property(e => e.DataCriacao).HasColumnName("dataCriacao");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(255)
                    .HasColumnName("descricao");

                entity.Property(e => e.IdUsuarioCriacao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioCriacao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                entity.Property(e => e.Nome)
                    .HasMaxLength(255)
                    .HasColumnName("nome");

                // The creation and exclusion users follow the same two-relationship pattern as
                // elsewhere, with the collections PerfilIdUsuarioCriacaoNavigations and
                // PerfilIdUsuarioExclusaoNavigations.
                entity.HasOne(d => d.IdUsuarioCriacaoNavigation)
                    .WithMany(p => p.PerfilIdUsuarioCriacaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioCriacao)
                    .HasConstraintName("R_69");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.PerfilIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_72");
            });

            // The key is profile, feature and DataInclusao, so one feature can be granted to the
            // same profile in several rows that differ only in DataInclusao. Any check for whether
            // a profile has a feature has to decide which of those rows counts.
            modelBuilder.Entity<PerfilFuncionalidade>(entity =>
            {
                entity.HasKey(e => new { e.IdPerfil, e.IdFuncionalidade, e.DataInclusao })
                    .HasName("PRIMARY")
                    .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                entity.ToTable("PerfilFuncionalidade");

                entity.Property(e => e.IdPerfil)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPerfil");

                entity.Property(e => e.IdFuncionalidade)
                    .HasColumnType("int(11)")
                    .HasColumnName("idFuncionalidade");

                entity.Property(e => e.DataInclusao).HasColumnName("dataInclusao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                entity.Property(e => e.IdUsuarioInclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioInclusao");

                // Feature and profile are key columns with ClientSetNull, so neither can be
                // deleted through EF Core while rows here still reference it.
                entity.HasOne(d => d.IdFuncionalidadeNavigation)
                    .WithMany(p => p.PerfilFuncionalidades)
                    .HasForeignKey(d => d.IdFuncionalidade)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_6");

                entity.HasOne(d => d.IdPerfilNavigation)
                    .WithMany(p => p.PerfilFuncionalidades)
                    .HasForeignKey(d => d.IdPerfil)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_5");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.PerfilFuncionalidadeIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_74");

                entity.HasOne(d => d.IdUsuarioInclusaoNavigation)
                    .WithMany(p => p.PerfilFuncionalidadeIdUsuarioInclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioInclusao)
                    .HasConstraintName("R_73");
            });

            // The key is profile, user and DataInclusao, so a user can be given the same profile
            // again in a new row with a later DataInclusao.
            modelBuilder.Entity<PerfilUsuario>(entity =>
            {
                entity.HasKey(e => new { e.IdPerfil, e.IdUsuario, e.DataInclusao })
                    .HasName("PRIMARY")
                    .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                entity.ToTable("PerfilUsuario");

                entity.Property(e => e.IdPerfil)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPerfil");

                entity.Property(e => e.IdUsuario)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuario");

                entity.Property(e => e.DataInclusao).HasColumnName("dataInclusao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                entity.Property(e => e.IdUsuarioInclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioInclusao");

                entity.HasOne(d => d.IdPerfilNavigation)
                    .WithMany(p => p.PerfilUsuarios)
                    .HasForeignKey(d => d.IdPerfil)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_3");

                // PerfilUsuario has three user relationships: the member user plus the including
                // and excluding users, each with its own inverse collection. The member user's
                // collection, PerfilUsuarioIdUsuarioNavigations, is the one that lists a user's
                // own profile rows; it is also a key column with ClientSetNull.
                entity.HasOne(d => d.IdUsuarioNavigation)
                    .WithMany(p => p.PerfilUsuarioIdUsuarioNavigations)
                    .HasForeignKey(d => d.IdUsuario)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_4");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.PerfilUsuarioIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_68");

                entity.HasOne(d => d.IdUsuarioInclusaoNavigation)
                    .WithMany(p => p.PerfilUsuarioIdUsuarioInclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioInclusao)
                    .HasConstraintName("R_67");
            });

            // A person is typed through IdTipoPessoa. Contacts, documents, roles, addresses,
            // vehicles and links to other people live in separate tables that point at IdPessoa.
            modelBuilder.Entity<Pessoa>(entity =>
            {
                entity.HasKey(e => e.IdPessoa)
                    .HasName("PRIMARY");

                entity.ToTable("Pessoa");

                entity.Property(e => e.IdPessoa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoa");

                entity.Property(e => e.Apelido)
                    .HasMaxLength(255)
                    .HasColumnName("apelido");

                entity.Property(e => e.DataCriacao).HasColumnName("dataCriacao");

                entity.Property(e => e.DataAlteracao).HasColumnName("dataAlteracao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                entity.Property(e => e.DataOrigem).HasColumnName("dataOrigem");

                entity.Property(e => e.IdTipoPessoa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idTipoPessoa");

                entity.Property(e => e.IdUsuarioCriacao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioCriacao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                // Imagem is a MediumBlob, which holds up to 16,777,215 bytes, while Usuario.Imagem
                // is a plain blob capped at 65,535 bytes. An image that fits here can therefore be
                // too large for a user.
                entity.Property(e => e.Imagem)
                    .HasColumnType("MediumBlob")
                    .HasColumnName("imagem");

                entity.Property(e => e.Nome)
                    .HasMaxLength(255)
                    .HasColumnName("nome");

                // Codigo is text of up to 255 characters with no unique index in this mapping, so
                // two people may share a code.
                entity.Property(e => e.Codigo)
                    .HasMaxLength(255)
                    .HasColumnName("codigo");

                entity.HasOne(d => d.IdTipoPessoaNavigation)
                    .WithMany(p => p.Pessoas)
                    .HasForeignKey(d => d.IdTipoPessoa)
                    .HasConstraintName("R_63");

                entity.HasOne(d => d.IdUsuarioCriacaoNavigation)
                    .WithMany(p => p.PessoaIdUsuarioCriacaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioCriacao)
                    .HasConstraintName("R_94");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.PessoaIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_95");
            });

            // A row links two people, a collaborator and a company. The key is both ids plus
            // DataInclusao, so the same pair can be linked again in a new row with a later
            // DataInclusao. The order matters: swapping the two ids makes a different row.
            modelBuilder.Entity<PessoaPessoa>(entity =>
            {
                entity.HasKey(e => new { e.IdPessoaColaborador, e.IdPessoaEmpresa, e.DataInclusao })
                    .HasName("PRIMARY")
                    .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                entity.ToTable("PessoaPessoa");

                entity.Property(e => e.IdPessoaColaborador)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoaColaborador");

                entity.Property(e => e.IdPessoaEmpresa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoaEmpresa");

                entity.Property(e => e.DataInclusao).HasColumnName("dataInclusao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                entity.Property(e => e.IdPapel)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPapel");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                entity.Property(e => e.IdUsuarioInclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioInclusao");

                // IdPapel is not part of the key and has no OnDelete, so its delete behavior
                // follows its nullability. One pair and date carries a single role; a different
                // role for the same pair needs a different DataInclusao.
                entity.HasOne(d => d.IdPapelNavigation)
                    .WithMany(p => p.PessoaPessoas)
                    .HasForeignKey(d => d.IdPapel)
                    .HasConstraintName("R_131");

                // Both people are key columns with ClientSetNull and have separate inverse
                // collections. EF Core cascades neither side, and a Pessoa that still appears here
                // as collaborator or company cannot be deleted through it.
                entity.HasOne(d => d.IdPessoaColaboradorNavigation)
                    .WithMany(p => p.PessoaPessoaIdPessoaColaboradorNavigations)
                    .HasForeignKey(d => d.IdPessoaColaborador)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_122");

                entity.HasOne(d => d.IdPessoaEmpresaNavigation)
                    .WithMany(p => p.PessoaPessoaIdPessoaEmpresaNavigations)
                    .HasForeignKey(d => d.IdPessoaEmpresa)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_123");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.PessoaPessoaIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_125");

                entity.HasOne(d => d.IdUsuarioInclusaoNavigation)
                    .WithMany(p => p.PessoaPessoaIdUsuarioInclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioInclusao)
                    .HasConstraintName("R_124");
            });

            // The key is vehicle, person and DataInclusao, so a person can be tied to the same
            // vehicle in several rows that differ only in DataInclusao.
            modelBuilder.Entity<PessoaVeiculo>(entity =>
            {
                entity.HasKey(e => new { e.IdVeiculo, e.IdPessoa, e.DataInclusao })
                    .HasName("PRIMARY")
                    .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                entity.ToTable("PessoaVeiculo");

                entity.Property(e => e.IdVeiculo)
                    .HasColumnType("int(11)")
                    .HasColumnName("idVeiculo");

                entity.Property(e => e.IdPessoa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoa");

                entity.Property(e => e.DataInclusao).HasColumnName("dataInclusao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                entity.Property(e => e.IdUsuarioInclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioInclusao");

                // Vehicle and person are key columns with ClientSetNull, as in the other link
                // tables. The rows here have to go before either side can be deleted through EF
                // Core.
                entity.HasOne(d => d.IdVeiculoNavigation)
                    .WithMany(p => p.PessoaVeiculoIdVeiculoNavigations)
                    .HasForeignKey(d => d.IdVeiculo)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_150");

                entity.HasOne(d => d.IdPessoaNavigation)
                    .WithMany(p => p.PessoaVeiculoIdPessoaNavigations)
                    .HasForeignKey(d => d.IdPessoa)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_151");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.PessoaVeiculoIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_152");

                entity.HasOne(d => d.IdUsuarioInclusaoNavigation)
                    .WithMany(p => p.PessoaVeiculoIdUsuarioInclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioInclusao)
                    .HasConstraintName("R_153");
            });

            // Rotum has no ToTable call, so its table name follows the DbSet convention described
            // for AgendamentoEntrada. A route carries a company, a driver, a vehicle, a planned
            // date and a text code of up to 50 characters.
            modelBuilder.Entity<Rotum>(entity =>
            {
                entity.HasKey(e => e.IdRota)
                    .HasName("PRIMARY");

                entity.Property(e => e.IdRota)
                    .HasColumnType("int(11)")
                    .HasColumnName("idRota");

                entity.Property(e => e.IdPessoaEmpresa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoaEmpresa");

                entity.Property(e => e.IdPessoaMotorista)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoaMotorista");

                entity.Property(e => e.IdVeiculo)
                    .HasColumnType("int(11)")
                    .HasColumnName("idVeiculo");

                entity.Property(e => e.DataPrevista).HasColumnName("dataPrevista");

                entity.Property(e => e.Codigo)
                    .HasMaxLength(50)
                    .HasColumnName("codigo");

                // Company and driver are two separate relationships with their own collections,
                // RotumIdPessoaEmpresaNavigations and RotumIdPessoaMotoristaNavigations. The
                // vehicle's collection of routes is named Rota.
                entity.HasOne(d => d.IdPessoaEmpresaNavigation)
                    .WithMany(p => p.RotumIdPessoaEmpresaNavigations)
                    .HasForeignKey(d => d.IdPessoaEmpresa)
                    .HasConstraintName("R_55");

                entity.HasOne(d => d.IdPessoaMotoristaNavigation)
                    .WithMany(p => p.RotumIdPessoaMotoristaNavigations)
                    .HasForeignKey(d => d.IdPessoaMotorista)
                    .HasConstraintName("R_96");

                entity.HasOne(d => d.IdVeiculoNavigation)
                    .WithMany(p => p.Rota)
                    .HasForeignKey(d => d.IdVeiculo)
                    .HasConstraintName("R_57");
            });

            // Situacao ids are never generated and must be set by the inserting code. Each
            // situation may belong to a Topico through IdTopico, and Topico ids are fixed by the
            // application too. The three Situacao history tables below all reference these ids.
            modelBuilder.Entity<Situacao>(entity =>
            {
                entity.HasKey(e => e.IdSituacao)
                    .HasName("PRIMARY");

                entity.ToTable("Situacao");

                entity.Property(e => e.IdSituacao)
                    .HasColumnType("int(11)")
                    .ValueGeneratedNever()
                    .HasColumnName("idSituacao");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(255)
                    .HasColumnName("descricao");

                entity.Property(e => e.IdTopico)
                    .HasColumnType("int(11)")
                    .HasColumnName("idTopico");

                entity.HasOne(d => d.IdTopicoNavigation)
                    .WithMany(p => p.Situacaos)
                    .HasForeignKey(d => d.IdTopico)
                    .HasConstraintName("R_35");
            });

            // This table also has no ToTable call and relies on the DbSet convention. The key is
            // situation, scheduling and DataInicio, so one scheduling can enter the same situation
            // more than once, each time with its own DataInicio. Its current situation is not
            // stored anywhere else in this mapping and has to be derived from these rows.
            modelBuilder.Entity<SituacaoAgendamentoEntrada>(entity =>
            {
                entity.HasKey(e => new { e.IdSituacao, e.IdAgendamentoEntrada, e.DataInicio })
                    .HasName("PRIMARY")
                    .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                entity.Property(e => e.IdSituacao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idSituacao");

                entity.Property(e => e.IdAgendamentoEntrada)
                    .HasColumnType("int(11)")
                    .HasColumnName("idAgendamentoEntrada");

                entity.Property(e => e.DataInicio).HasColumnName("dataInicio");

                // DataFim is a separate column with no rule tying it to DataInicio. Nothing here
                // prevents two rows of one scheduling from being open at once.
                entity.Property(e => e.DataFim).HasColumnName("dataFim");

                entity.Property(e => e.IdUsuarioInclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioInclusao");

                // Comentario allows up to 2000 characters of free text per situation row.
                entity.Property(e => e.Comentario)
                    .HasMaxLength(2000)
                    .HasColumnName("comentario");

                entity.HasOne(d => d.IdAgendamentoEntradaNavigation)
                    .WithMany(p => p.SituacaoAgendamentoEntrada)
                    .HasForeignKey(d => d.IdAgendamentoEntrada)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_133");

                entity.HasOne(d => d.IdSituacaoNavigation)
                    .WithMany(p => p.SituacaoAgendamentoEntrada)
                    .HasForeignKey(d => d.IdSituacao)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_132");

                // The including user's inverse collection shares the name
                // SituacaoAgendamentoEntrada with the collections on the scheduling and situation
                // sides. These are three different principals, so the names do not clash.
                entity.HasOne(d => d.IdUsuarioInclusaoNavigation)
                    .WithMany(p => p.SituacaoAgendamentoEntrada)
                    .HasForeignKey(d => d.IdUsuarioInclusao)
                    .HasConstraintName("R_134");
            });

            // The key is situation, delivery and DataInicio, following the same history pattern as
            // SituacaoAgendamentoEntrada: repeats of one situation are allowed as long as each has
            // its own DataInicio.
            modelBuilder.Entity<SituacaoEntrega>(entity =>
            {
                entity.HasKey(e => new { e.IdSituacao, e.IdEntrega, e.DataInicio })
                    .HasName("PRIMARY")
                    .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                entity.ToTable("SituacaoEntrega");

                entity.Property(e => e.IdSituacao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idSituacao");

                entity.Property(e => e.IdEntrega)
                    .HasColumnType("int(11)")
                    .HasColumnName("idEntrega");

                entity.Property(e => e.DataInicio).HasColumnName("dataInicio");

                entity.Property(e => e.DataFim).HasColumnName("dataFim");

                // DataSincronizacao is a plain column that this mapping neither fills nor checks.
                entity.Property(e => e.DataSincronizacao).HasColumnName("dataSincronizacao");

                entity.Property(e => e.IdUsuarioInclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioInclusao");

                // Delivery and situation are key columns with ClientSetNull, so a delivery with
                // history rows cannot be deleted through EF Core until those rows are removed.
                entity.HasOne(d => d.IdEntregaNavigation)
                    .WithMany(p => p.SituacaoEntregas)
                    .HasForeignKey(d => d.IdEntrega)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_43");

                entity.HasOne(d => d.IdSituacaoNavigation)
                    .WithMany(p => p.SituacaoEntregas)
                    .HasForeignKey(d => d.IdSituacao)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_40");

                entity.HasOne(d => d.IdUsuarioInclusaoNavigation)
                    .WithMany(p => p.SituacaoEntregas)
                    .HasForeignKey(d => d.IdUsuarioInclusao)
                    .HasConstraintName("R_65");
            });

            // This table keeps the same history shape for invoices, keyed by situation, invoice
            // and DataInicio, with DataFim and DataSincronizacao as ordinary columns.
            modelBuilder.Entity<SituacaoNotaFiscal>(entity =>
            {
                entity.HasKey(e => new { e.IdSituacao, e.IdNotaFiscal, e.DataInicio })
                    .HasName("PRIMARY")
                    .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                entity.ToTable("SituacaoNotaFiscal");

                entity.Property(e => e.IdSituacao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idSituacao");

                entity.Property(e => e.IdNotaFiscal)
                    .HasColumnType("int(11)")
                    .HasColumnName("idNotaFiscal");

                entity.Property(e => e.DataInicio).HasColumnName("dataInicio");

                entity.Property(e => e.DataFim).HasColumnName("dataFim");

                entity.Property(e => e.DataSincronizacao).HasColumnName("dataSincronizacao");

                entity.Property(e => e.IdUsuarioInclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioInclusao");

                entity.HasOne(d => d.IdNotaFiscalNavigation)
                    .WithMany(p => p.SituacaoNotaFiscals)
                    .HasForeignKey(d => d.IdNotaFiscal)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_44");

                entity.HasOne(d => d.IdSituacaoNavigation)
                    .WithMany(p => p.SituacaoNotaFiscals)
                    .HasForeignKey(d => d.IdSituacao)
                    .OnDelete(DeleteBehavior.ClientSetNull)
                    .HasConstraintName("R_41");

                entity.HasOne(d => d.IdUsuarioInclusaoNavigation)
                    .WithMany(p => p.SituacaoNotaFiscals)
                    .HasForeignKey(d => d.IdUsuarioInclusao)
                    .HasConstraintName("R_66");
            });

            // TipoContato ids are never generated. Every id that Contato.IdTipoContato uses has to
            // be inserted here explicitly first.
            modelBuilder.Entity<TipoContato>(entity =>
            {
                entity.HasKey(e => e.IdTipoContato)
                    .HasName("PRIMARY");

                entity.ToTable("TipoContato");

                entity.Property(e => e.IdTipoContato)
                    .HasColumnType("int(11)")
                    .ValueGeneratedNever()
                    .HasColumnName("idTipoContato");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(1000)
                    .HasColumnName("descricao");

                entity.Property(e => e.Nome)
                    .HasMaxLength(255)
                    .HasColumnName("nome");
            });

            // TipoConversa ids are set by the application, like those of the other Tipo tables.
            // Conversa.IdTipoConversa refers to them.
            modelBuilder.Entity<TipoConversa>(entity =>
            {
                entity.HasKey(e => e.IdTipoConversa)
                    .HasName("PRIMARY");

                entity.ToTable("TipoConversa");

                entity.Property(e => e.IdTipoConversa)
                    .HasColumnType("int(11)")
                    .ValueGeneratedNever()
                    .HasColumnName("idTipoConversa");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(1000)
                    .HasColumnName("descricao");

                entity.Property(e => e.Nome)
                    .HasMaxLength(255)
                    .HasColumnName("nome");
            });

            // TipoDocumento ids are set by the application. Each type can be tied to a person type
            // through IdTipoPessoa, with R_97 as the constraint name.
            modelBuilder.Entity<TipoDocumento>(entity =>
            {
                entity.HasKey(e => e.IdTipoDocumento)
                    .HasName("PRIMARY");

                entity.ToTable("TipoDocumento");

                entity.Property(e => e.IdTipoDocumento)
                    .HasColumnType("int(11)")
                    .ValueGeneratedNever()
                    .HasColumnName("idTipoDocumento");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(1000)
                    .HasColumnName("descricao");

                entity.Property(e => e.IdTipoPessoa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idTipoPessoa");

                entity.Property(e => e.Nome)
                    .HasMaxLength(255)
                    .HasColumnName("nome");

                entity.HasOne(d => d.IdTipoPessoaNavigation)
                    .WithMany(p => p.TipoDocumentos)
                    .HasForeignKey(d => d.IdTipoPessoa)
                    .HasConstraintName("R_97");
            });

            // TipoMensagem ids are set by the application. Mensagem.IdTipoMensagem refers to them.
            modelBuilder.Entity<TipoMensagem>(entity =>
            {
                entity.HasKey(e => e.IdTipoMensagem)
                    .HasName("PRIMARY");

                entity.ToTable("TipoMensagem");

                entity.Property(e => e.IdTipoMensagem)
                    .HasColumnType("int(11)")
                    .ValueGeneratedNever()
                    .HasColumnName("idTipoMensagem");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(1000)
                    .HasColumnName("descricao");

                entity.Property(e => e.Nome)
                    .HasMaxLength(255)
                    .HasColumnName("nome");
            });

            // TipoPessoa ids are set by the application. Pessoa, Papel and TipoDocumento all refer
            // to them, so changing an id here breaks rows in all three.
            modelBuilder.Entity<TipoPessoa>(entity =>
            {
                entity.HasKey(e => e.IdTipoPessoa)
                    .HasName("PRIMARY");

                entity.ToTable("TipoPessoa");

                entity.Property(e => e.IdTipoPessoa)
                    .HasColumnType("int(11)")
                    .ValueGeneratedNever()
                    .HasColumnName("idTipoPessoa");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(1000)
                    .HasColumnName("descricao");

                entity.Property(e => e.Nome)
                    .HasMaxLength(255)
                    .HasColumnName("nome");
            });

            // TipoVeiculo ids are set by the application. Its Nome allows only 50 characters,
            // unlike the 255 used by most other Nome columns.
            modelBuilder.Entity<TipoVeiculo>(entity =>
            {
                entity.HasKey(e => e.IdTipoVeiculo).HasName("PRIMARY");

                entity.ToTable("TipoVeiculo");

                entity.Property(e => e.IdTipoVeiculo)
                    .HasColumnType("int(11)")
                    .ValueGeneratedNever()
                    .HasColumnName("idTipoVeiculo");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(255)
                    .HasColumnName("descricao");

                entity.Property(e => e.Nome)
                    .HasMaxLength(50)
                    .HasColumnName("nome");
            });

            // Topico ids are set by the application. Situacao rows are grouped under them through
            // IdTopico.
            modelBuilder.Entity<Topico>(entity =>
            {
                entity.HasKey(e => e.IdTopico)
                    .HasName("PRIMARY");

                entity.ToTable("Topico");

                entity.Property(e => e.IdTopico)
                    .HasColumnType("int(11)")
                    .ValueGeneratedNever()
                    .HasColumnName("idTopico");

                entity.Property(e => e.Descricao)
                    .HasMaxLength(255)
                    .HasColumnName("descricao");

                entity.Property(e => e.Nome)
                    .HasMaxLength(50)
                    .HasColumnName("nome");
            });

            // A user may be tied to a Pessoa through IdPessoa. The creation and exclusion users
            // point back at this same table, so one user row can record which other user created
            // or excluded it.
            modelBuilder.Entity<Usuario>(entity =>
            {
                entity.HasKey(e => e.IdUsuario)
                    .HasName("PRIMARY");

                entity.ToTable("Usuario");

                entity.Property(e => e.IdUsuario)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuario");

                entity.Property(e => e.DataCriacao).HasColumnName("dataCriacao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                entity.Property(e => e.IdPessoa)
                    .HasColumnType("int(11)")
                    .HasColumnName("idPessoa");

                entity.Property(e => e.IdUsuarioCriacao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioCriacao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                // Imagem here is a plain blob, capped at 65,535 bytes, smaller than
                // Pessoa.Imagem's MediumBlob.
                entity.Property(e => e.Imagem)
                    .HasColumnType("blob")
                    .HasColumnName("imagem");

                // Login is text of up to 50 characters with no unique index configured in this
                // mapping, so the database is not told to refuse two users with the same login.
                entity.Property(e => e.Login)
                    .HasMaxLength(50)
                    .HasColumnName("login");

                entity.Property(e => e.Nome)
                    .HasMaxLength(255)
                    .HasColumnName("nome");

                // Senha is mapped like any other text column of up to 255 characters. This mapping
                // adds no value conversion, so whatever string the property holds is what the
                // column stores.
                entity.Property(e => e.Senha)
                    .HasMaxLength(255)
                    .HasColumnName("senha");

                entity.HasOne(d => d.IdPessoaNavigation)
                    .WithMany(p => p.Usuarios)
                    .HasForeignKey(d => d.IdPessoa)
                    .HasConstraintName("R_130");

                // This is a self-referencing relationship. The dependent and the principal are
                // both Usuario, so the inverse collections are named
                // InverseIdUsuarioCriacaoNavigation and InverseIdUsuarioExclusaoNavigation to keep
                // them apart from the reference navigations. Loading both directions for the same
                // row can return that row in its own collection when a user's IdUsuarioCriacao is
                // its own id.
                entity.HasOne(d => d.IdUsuarioCriacaoNavigation)
                    .WithMany(p => p.InverseIdUsuarioCriacaoNavigation)
                    .HasForeignKey(d => d.IdUsuarioCriacao)
                    .HasConstraintName("R_70");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.InverseIdUsuarioExclusaoNavigation)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_71");
            });

            modelBuilder.Entity<Veiculo>(entity =>
            {
                entity.HasKey(e => e.IdVeiculo)
                    .HasName("PRIMARY");

                entity.ToTable("Veiculo");

                entity.Property(e => e.IdVeiculo)
                    .HasColumnType("int(11)")
                    .HasColumnName("idVeiculo");

                // Ano is text of up to 10 characters, not a number, so it is compared and sorted
                // as a string.
                entity.Property(e => e.Ano)
                    .HasMaxLength(10)
                    .HasColumnName("ano");

                entity.Property(e => e.Cubagem)
                    .HasColumnType("int(11)")
                    .HasColumnName("cubagem");

                entity.Property(e => e.DataCriacao).HasColumnName("dataCriacao");

                entity.Property(e => e.DataExclusao).HasColumnName("dataExclusao");

                // HasDefaultValue(false) sets a database default. When the property holds its CLR
                // default on insert, EF Core leaves the column out and lets the database fill it.
                // Because that default is also false, a vehicle added without setting Fechado ends
                // up false either way. The same applies to Refrigerado below.
                entity.Property(e => e.Fechado)
                    .HasDefaultValue(false)
                    .HasColumnName("fechado");

                entity.Property(e => e.IdTipoVeiculo)
                    .HasColumnType("int(11)")
                    .HasColumnName("idTipoVeiculo");

                entity.Property(e => e.IdUsuarioCriacao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioCriacao");

                entity.Property(e => e.IdUsuarioExclusao)
                    .HasColumnType("int(11)")
                    .HasColumnName("idUsuarioExclusao");

                entity.Property(e => e.Modelo)
                    .HasMaxLength(255)
                    .HasColumnName("modelo");

                // Placa allows 10 characters and Renavam 20, both as text. Neither has a unique
                // index in this mapping, so two vehicles may share a plate.
                entity.Property(e => e.Placa)
                    .HasMaxLength(10)
                    .HasColumnName("placa");

                entity.Property(e => e.Refrigerado)
                    .HasDefaultValue(false)
                    .HasColumnName("refrigerado");

                entity.Property(e => e.Renavam)
                    .HasMaxLength(20)
                    .HasColumnName("renavam");

                // Tara and Cubagem are whole-number integer columns, like Cubagem above. No unit
                // is fixed by the mapping.
                entity.Property(e => e.Tara)
                    .HasColumnType("int(11)")
                    .HasColumnName("tara");

                // A vehicle's type comes from TipoVeiculo, whose ids are set by the application,
                // so IdTipoVeiculo must match an existing row there.
                entity.HasOne(d => d.IdTipoVeiculoNavigation)
                    .WithMany(p => p.Veiculos)
                    .HasForeignKey(d => d.IdTipoVeiculo)
                    .HasConstraintName("R_48");

                entity.HasOne(d => d.IdUsuarioCriacaoNavigation)
                    .WithMany(p => p.VeiculoIdUsuarioCriacaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioCriacao)
                    .HasConstraintName("R_103");

                entity.HasOne(d => d.IdUsuarioExclusaoNavigation)
                    .WithMany(p => p.VeiculoIdUsuarioExclusaoNavigations)
                    .HasForeignKey(d => d.IdUsuarioExclusao)
                    .HasConstraintName("R_102");
            });
        }
    }
}
