using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using TransportadoraWeb.BD;

#nullable disable

namespace TransportadoraWeb.Migrations
{
    [DbContext(typeof(TransportadoraContext))]
    [Migration("20230110185559_EntregaDataPrevista")]
    partial class EntregaDataPrevista
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // This method records the whole model as it stands once this migration is applied.
            // MySQL caps identifiers at 64 characters, so generated key and index names longer
            // than that are shortened to fit.
            modelBuilder
                .HasAnnotation("ProductVersion", "6.0.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 64);

            modelBuilder.Entity("TransportadoraWeb.Models.AgendamentoEntrada", b =>
                {
                    // ValueGeneratedOnAdd on an int key makes the column AUTO_INCREMENT: inserts
                    // leave it unset and EF reads the new id back. The 11 in int(11) is only a
                    // display width. The range stays that of a signed 32-bit int, up to
                    // 2,147,483,647.
                    b.Property<int>("IdAgendamentoEntrada")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idAgendamentoEntrada");

                    // datetime keeps date and time to the whole second, while DataEntrega below is
                    // a date with no time part.
                    b.Property<DateTime?>("DataChegadaPrevista")
                        .HasColumnType("datetime")
                        .HasColumnName("dataChegadaPrevista");

                    b.Property<DateTime?>("DataCriacao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataCriacao");

                    // DateOnly maps to MySQL date, so values read back have no time of day. C#
                    // cannot compare them directly with the DateTime columns of this table without
                    // converting one side.
                    b.Property<DateOnly?>("DataEntrega")
                        .HasColumnType("date")
                        .HasColumnName("dataEntrega");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    b.Property<int?>("IdPessoaEmpresa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoaEmpresa");

                    b.Property<int?>("IdPessoaMotorista")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoaMotorista");

                    b.Property<int?>("IdUsuarioCriacao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioCriacao");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    // MySQL always names a primary key PRIMARY. Any other name here would not
                    // match what the server reports.
                    b.HasKey("IdAgendamentoEntrada")
                        .HasName("PRIMARY");

                    // InnoDB needs an index on every foreign key column and creates one itself if
                    // none exists. Declaring one per foreign key keeps the model matching the
                    // indexes MySQL holds.
                    b.HasIndex("IdPessoaEmpresa");

                    b.HasIndex("IdPessoaMotorista");

                    b.HasIndex("IdUsuarioCriacao");

                    b.HasIndex("IdUsuarioExclusao");

                    // ToTable without a schema here and ToTable(name, (string)null) elsewhere both
                    // map to the default database of the connection.
                    b.ToTable("AgendamentoEntrada");
                });

            // Each row holds a table name, a column name, and an old and a new value as text. The
            // only link is to the Usuario in IdUsuarioAlteracao, through R_75.
            modelBuilder.Entity("TransportadoraWeb.Models.Auditoria", b =>
                {
                    b.Property<int>("IdAuditoria")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idAuditoria");

                    // HasMaxLength and varchar lengths count characters, not bytes.
                    b.Property<string>("Coluna")
                        .HasMaxLength(100)
                        .HasColumnType("varchar(100)")
                        .HasColumnName("coluna");

                    b.Property<DateTime?>("DataAlteracao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataAlteracao");

                    b.Property<int?>("IdUsuarioAlteracao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioAlteracao");

                    b.Property<string>("Tabela")
                        .HasMaxLength(100)
                        .HasColumnType("varchar(100)")
                        .HasColumnName("tabela");

                    // EF does not check lengths before saving. A value longer than 255 characters
                    // is rejected or cut by the server, depending on its SQL mode.
                    b.Property<string>("ValorAntigo")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("valorAntigo");

                    b.Property<string>("ValorNovo")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("valorNovo");

                    b.HasKey("IdAuditoria")
                        .HasName("PRIMARY");

                    b.HasIndex("IdUsuarioAlteracao");

                    b.ToTable("Auditoria");
                });

            // Contato has a required text and name, optional links to Pessoa and TipoContato, and
            // creation and exclusion columns pointing at Usuario.
            modelBuilder.Entity("TransportadoraWeb.Models.Contato", b =>
                {
                    b.Property<int>("IdContato")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idContato");

                    // A C# member cannot share the name of its enclosing type, so the property is
                    // Contato1 while the column stays contato. LINQ queries use Contato1; raw SQL
                    // uses contato.
                    b.Property<string>("Contato1")
                        .IsRequired()
                        .HasMaxLength(1000)
                        .HasColumnType("varchar(1000)")
                        .HasColumnName("contato");

                    b.Property<DateTime?>("DataCriacao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataCriacao");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    b.Property<int?>("IdPessoa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoa");

                    b.Property<int?>("IdTipoContato")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoContato");

                    b.Property<int?>("IdUsuarioCriacao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioCriacao");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    // IsRequired makes nome NOT NULL, so a Contato saved with a null name fails at
                    // the database.
                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("nome");

                    b.HasKey("IdContato")
                        .HasName("PRIMARY");

                    b.HasIndex("IdPessoa");

                    b.HasIndex("IdTipoContato");

                    b.HasIndex("IdUsuarioCriacao");

                    b.HasIndex("IdUsuarioExclusao");

                    b.ToTable("Contato", (string)null);
                });

            // Conversa has optional links to one Entrega, a TipoConversa, and the users in
            // IdUsuarioInicio and IdUsuarioFim. DataInicio and DataFim are both nullable.
            modelBuilder.Entity("TransportadoraWeb.Models.Conversa", b =>
                {
                    b.Property<int>("IdConversa")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idConversa");

                    b.Property<DateTime?>("DataFim")
                        .HasColumnType("datetime")
                        .HasColumnName("dataFim");

                    b.Property<DateTime?>("DataInicio")
                        .HasColumnType("datetime")
                        .HasColumnName("dataInicio");

                    // Nullable, so a Conversa can exist without an Entrega. R_17 checks only
                    // non-null values.
                    b.Property<int?>("IdEntrega")
                        .HasColumnType("int(11)")
                        .HasColumnName("idEntrega");

                    b.Property<int?>("IdTipoConversa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoConversa");

                    b.Property<int?>("IdUsuarioFim")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioFim");

                    b.Property<int?>("IdUsuarioInicio")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioInicio");

                    b.HasKey("IdConversa")
                        .HasName("PRIMARY");

                    b.HasIndex("IdEntrega");

                    b.HasIndex("IdTipoConversa");

                    b.HasIndex("IdUsuarioFim");

                    b.HasIndex("IdUsuarioInicio");

                    b.ToTable("Conversa", (string)null);
                });

            // ConversaPessoa links Conversa and Pessoa. No key part is generated, so the caller
            // supplies all three on every insert.
            modelBuilder.Entity("TransportadoraWeb.Models.ConversaPessoa", b =>
                {
                    b.Property<int>("IdConversa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idConversa");

                    b.Property<int>("IdPessoa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoa");

                    // DataInicio is part of the key, so EF refuses to change it on a tracked
                    // entity. A different start needs a new row.
                    b.Property<DateTime>("DataInicio")
                        .HasColumnType("datetime")
                        .HasColumnName("dataInicio");

                    b.Property<DateTime?>("DataFim")
                        .HasColumnType("datetime")
                        .HasColumnName("dataFim");

                    // DataInicio in the key lets the same person rejoin the same conversation
                    // later under a new row. datetime keeps no fractional seconds, so 10:00:00.2
                    // and 10:00:00.4 both store as 10:00:00, and the second insert of that pair
                    // fails as a duplicate. The IndexPrefixLength zeros give no key column a
                    // prefix, so each is indexed in full.
                    b.HasKey("IdConversa", "IdPessoa", "DataInicio")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    // The primary key already starts with IdConversa and serves constraint R_61.
                    // IdPessoa is second in the key, so R_135 needs this separate index.
                    b.HasIndex("IdPessoa");

                    b.ToTable("ConversaPessoa", (string)null);
                });

            // Documento has a required Codigo, optional DataEmissao and OrgaoEmissor, optional
            // links to Pessoa and TipoDocumento, and creation and exclusion users.
            modelBuilder.Entity("TransportadoraWeb.Models.Documento", b =>
                {
                    b.Property<int>("IdDocumento")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idDocumento");

                    // Codigo is required. With no unique index, the same value may appear on
                    // several rows.
                    b.Property<string>("Codigo")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)")
                        .HasColumnName("codigo");

                    b.Property<DateTime?>("DataCriacao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataCriacao");

                    b.Property<DateTime?>("DataEmissao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataEmissao");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    b.Property<int?>("IdPessoa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoa");

                    b.Property<int?>("IdTipoDocumento")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoDocumento");

                    b.Property<int?>("IdUsuarioCriacao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioCriacao");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    b.Property<string>("OrgaoEmissor")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("orgaoEmissor");

                    b.HasKey("IdDocumento")
                        .HasName("PRIMARY");

                    b.HasIndex("IdPessoa");

                    b.HasIndex("IdTipoDocumento");

                    b.HasIndex("IdUsuarioCriacao");

                    b.HasIndex("IdUsuarioExclusao");

                    b.ToTable("Documento", (string)null);
                });

            // Endereco links to people and invoices only through EnderecoPessoa and
            // EnderecoNotaFiscal. Logradouro, Bairro, Cidade, Uf, Pais, Cep and Numero are all
            // required.
            modelBuilder.Entity("TransportadoraWeb.Models.Endereco", b =>
                {
                    b.Property<int>("IdEndereco")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idEndereco");

                    b.Property<string>("Bairro")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("varchar(100)")
                        .HasColumnName("bairro");

                    // Cep holds at most 9 characters. Longer input is rejected or cut by the
                    // server, depending on SQL mode.
                    b.Property<string>("Cep")
                        .IsRequired()
                        .HasMaxLength(9)
                        .HasColumnType("varchar(9)")
                        .HasColumnName("cep");

                    b.Property<string>("Cidade")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("varchar(100)")
                        .HasColumnName("cidade");

                    b.Property<string>("Complemento")
                        .HasMaxLength(100)
                        .HasColumnType("varchar(100)")
                        .HasColumnName("complemento");

                    b.Property<DateTime?>("DataCriacao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataCriacao");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    b.Property<string>("Descricao")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("descricao");

                    b.Property<int?>("IdUsuarioCriacao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioCriacao");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    b.Property<string>("Logradouro")
                        .IsRequired()
                        .HasMaxLength(1000)
                        .HasColumnType("varchar(1000)")
                        .HasColumnName("logradouro");

                    // The property is int?, but IsRequired makes the column NOT NULL. Saving an
                    // Endereco whose Numero is null is refused by the database, not by EF.
                    b.Property<int?>("Numero")
                        .IsRequired()
                        .HasColumnType("int(11)")
                        .HasColumnName("numero");

                    b.Property<string>("Pais")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("varchar(100)")
                        .HasColumnName("pais");

                    b.Property<string>("Referencia")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("referencia");

                    b.Property<string>("Uf")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("varchar(100)")
                        .HasColumnName("uf");

                    b.HasKey("IdEndereco")
                        .HasName("PRIMARY");

                    b.HasIndex("IdUsuarioCriacao");

                    b.HasIndex("IdUsuarioExclusao");

                    b.ToTable("Endereco", (string)null);
                });

            // EnderecoNotaFiscal links Endereco to NotaFiscal. DataInclusao in the key lets the
            // same pair be linked again later, each row with its own inclusion and exclusion
            // users.
            modelBuilder.Entity("TransportadoraWeb.Models.EnderecoNotaFiscal", b =>
                {
                    b.Property<int>("IdEndereco")
                        .HasColumnType("int(11)")
                        .HasColumnName("idEndereco");

                    b.Property<int>("IdNotaFiscal")
                        .HasColumnType("int(11)")
                        .HasColumnName("idNotaFiscal");

                    // Part of the key. It must be set on insert and cannot be changed on a tracked
                    // entity.
                    b.Property<DateTime>("DataInclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataInclusao");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    b.Property<int?>("IdUsuarioInclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioInclusao");

                    // Two rows for one address and invoice differ only by DataInclusao. For
                    // example, 08:15:00 and 08:15:01 are distinct, but 08:15:00.1 and 08:15:00.3
                    // both store as 08:15:00 and collide.
                    b.HasKey("IdEndereco", "IdNotaFiscal", "DataInclusao")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    // IdEndereco leads the primary key and serves R_114. IdNotaFiscal, second in
                    // the key, needs this index for R_116.
                    b.HasIndex("IdNotaFiscal");

                    b.HasIndex("IdUsuarioExclusao");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("EnderecoNotaFiscal", (string)null);
                });

            // EnderecoPessoa has the same shape as EnderecoNotaFiscal, joining Endereco to Pessoa
            // under a key that includes DataInclusao.
            modelBuilder.Entity("TransportadoraWeb.Models.EnderecoPessoa", b =>
                {
                    b.Property<int>("IdEndereco")
                        .HasColumnType("int(11)")
                        .HasColumnName("idEndereco");

                    b.Property<int>("IdPessoa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoa");

                    b.Property<DateTime>("DataInclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataInclusao");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    b.Property<int?>("IdUsuarioInclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioInclusao");

                    b.HasKey("IdEndereco", "IdPessoa", "DataInclusao")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    // IdEndereco leads the key and serves R_109. IdPessoa needs its own index for
                    // R_110.
                    b.HasIndex("IdPessoa");

                    b.HasIndex("IdUsuarioExclusao");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("EnderecoPessoa", (string)null);
                });

            // Entrega has an auto-numbered key, an optional Rota link, an optional Ordem, and the
            // DataPrevista column added by this migration.
            modelBuilder.Entity("TransportadoraWeb.Models.Entrega", b =>
                {
                    b.Property<int>("IdEntrega")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idEntrega");

                    // Added as nullable, so every row that existed before this migration holds
                    // NULL. Code reading it must handle null.
                    b.Property<DateTime?>("DataPrevista")
                        .HasColumnType("datetime")
                        .HasColumnName("dataPrevista");

                    b.Property<int?>("IdRota")
                        .HasColumnType("int(11)")
                        .HasColumnName("idRota");

                    // Ordem is nullable and has no unique index together with IdRota. Two
                    // deliveries on one Rota may therefore share an Ordem value, or both have
                    // none.
                    b.Property<int?>("Ordem")
                        .HasColumnType("int(11)")
                        .HasColumnName("ordem");

                    b.HasKey("IdEntrega")
                        .HasName("PRIMARY");

                    // Index for R_21. The Entregas of one Rota are found through this column.
                    b.HasIndex("IdRota");

                    b.ToTable("Entrega", (string)null);
                });

            // Funcionalidade is auto-numbered, and all its text columns are optional. It reaches
            // Perfil only through PerfilFuncionalidade.
            modelBuilder.Entity("TransportadoraWeb.Models.Funcionalidade", b =>
                {
                    b.Property<int>("IdFuncionalidade")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idFuncionalidade");

                    b.Property<string>("Codigo")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)")
                        .HasColumnName("codigo");

                    b.Property<string>("Descricao")
                        .HasMaxLength(1000)
                        .HasColumnType("varchar(1000)")
                        .HasColumnName("descricao");

                    b.Property<string>("Nome")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("nome");

                    b.HasKey("IdFuncionalidade")
                        .HasName("PRIMARY");

                    b.ToTable("Funcionalidade", (string)null);
                });

            // Item belongs optionally to one NotaFiscal. Description and quantity may both be
            // null.
            modelBuilder.Entity("TransportadoraWeb.Models.Item", b =>
                {
                    b.Property<int>("IdItem")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idItem");

                    b.Property<string>("Descricao")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("descricao");

                    b.Property<int?>("IdNotaFiscal")
                        .HasColumnType("int(11)")
                        .HasColumnName("idNotaFiscal");

                    // decimal(18,2) allows 16 digits before the point and 2 after, so the largest
                    // value is 9999999999999999.99. Extra decimals are rounded by the server:
                    // 2.345 is stored as 2.35, while the tracked entity keeps 2.345 until
                    // reloaded.
                    b.Property<decimal?>("Quantidade")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)")
                        .HasColumnName("quantidade");

                    b.HasKey("IdItem")
                        .HasName("PRIMARY");

                    b.HasIndex("IdNotaFiscal");

                    b.ToTable("Item", (string)null);
                });

            // Mensagem belongs optionally to a Conversa and a TipoMensagem. Its content can be
            // text in ValorTexto, bytes in ValorBinario, or both, and neither is required.
            modelBuilder.Entity("TransportadoraWeb.Models.Mensagem", b =>
                {
                    b.Property<int>("IdMensagem")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idMensagem");

                    b.Property<DateTime?>("DataCriacao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataCriacao");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    // DataSincronizacao is a date with no time part, unlike the datetime columns
                    // DataCriacao and DataExclusao beside it.
                    b.Property<DateOnly?>("DataSincronizacao")
                        .HasColumnType("date")
                        .HasColumnName("dataSincronizacao");

                    b.Property<int?>("IdConversa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idConversa");

                    b.Property<int?>("IdTipoMensagem")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoMensagem");

                    b.Property<int?>("IdUsuarioCriacao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioCriacao");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    // blob holds at most 65,535 bytes. Larger payloads are rejected or truncated
                    // depending on SQL mode, unlike Pessoa.Imagem, which uses MediumBlob.
                    b.Property<byte[]>("ValorBinario")
                        .HasColumnType("blob")
                        .HasColumnName("valorBinario");

                    // varchar(4000) counts characters. With a multibyte character set, this column
                    // can take several times as many bytes of MySQL's 65,535-byte row limit.
                    b.Property<string>("ValorTexto")
                        .HasMaxLength(4000)
                        .HasColumnType("varchar(4000)")
                        .HasColumnName("valorTexto");

                    b.HasKey("IdMensagem")
                        .HasName("PRIMARY");

                    b.HasIndex("IdConversa");

                    b.HasIndex("IdTipoMensagem");

                    b.HasIndex("IdUsuarioCriacao");

                    b.HasIndex("IdUsuarioExclusao");

                    b.ToTable("Mensagem", (string)null);
                });

            // MensagemUsuario holds one row per Mensagem and Usuario, carrying EntregueEm, LidaEm
            // and Excluida for that user.
            modelBuilder.Entity("TransportadoraWeb.Models.MensagemUsuario", b =>
                {
                    b.Property<int>("IdMensagem")
                        .HasColumnType("int(11)")
                        .HasColumnName("idMensagem");

                    b.Property<int>("IdUsuario")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuario");

                    b.Property<DateTime?>("EntregueEm")
                        .HasColumnType("datetime")
                        .HasColumnName("entregueEm");

                    // bool? over tinyint(1) has three states: null, false (0) and true (1). Code
                    // testing Excluida must treat null separately from false.
                    b.Property<bool?>("Excluida")
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("excluida");

                    b.Property<DateTime?>("LidaEm")
                        .HasColumnType("datetime")
                        .HasColumnName("lidaEm");

                    // Unlike the other link tables, this key has no date. A message can be tied to
                    // a given user only once, and a second insert for the same IdMensagem and
                    // IdUsuario fails as a duplicate key.
                    b.HasKey("IdMensagem", "IdUsuario")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0 });

                    // IdMensagem leads the key and serves R_98. IdUsuario needs this index for
                    // R_136.
                    b.HasIndex("IdUsuario");

                    b.ToTable("MensagemUsuario", (string)null);
                });

            // NotaFiscal has an optional link to one Entrega. Numero, Serie and both codes are
            // optional text of up to 50 characters.
            modelBuilder.Entity("TransportadoraWeb.Models.NotaFiscal", b =>
                {
                    b.Property<int>("IdNotaFiscal")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idNotaFiscal");

                    b.Property<string>("CodigoCliente")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)")
                        .HasColumnName("codigoCliente");

                    b.Property<string>("CodigoTransportadora")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)")
                        .HasColumnName("codigoTransportadora");

                    b.Property<DateTime?>("DataIntegracao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataIntegracao");

                    b.Property<DateTime?>("DataSaida")
                        .HasColumnType("datetime")
                        .HasColumnName("dataSaida");

                    b.Property<int?>("IdEntrega")
                        .HasColumnType("int(11)")
                        .HasColumnName("idEntrega");

                    // Numero is text here, unlike the int Endereco.Numero, so a value such as
                    // "00123" keeps its leading zeros.
                    b.Property<string>("Numero")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)")
                        .HasColumnName("numero");

                    // PesoBrutoTotal is a whole number. Fractional weights cannot be stored and
                    // would have to be rounded by the caller.
                    b.Property<int?>("PesoBrutoTotal")
                        .HasColumnType("int(11)")
                        .HasColumnName("pesoBrutoTotal");

                    b.Property<string>("Serie")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)")
                        .HasColumnName("serie");

                    b.HasKey("IdNotaFiscal")
                        .HasName("PRIMARY");

                    b.HasIndex("IdEntrega");

                    b.ToTable("NotaFiscal", (string)null);
                });

            // This key is not generated, so every insert must carry its own IdPapel. A row left at
            // 0 is stored with id 0, and a second such row fails on the primary key.
            modelBuilder.Entity("TransportadoraWeb.Models.Papel", b =>
                {
                    b.Property<int>("IdPapel")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPapel");

                    // Codigo, Descricao and Nome are all optional, and no column here is unique.
                    b.Property<string>("Codigo")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("codigo");

                    b.Property<string>("Descricao")
                        .HasMaxLength(1000)
                        .HasColumnType("varchar(1000)")
                        .HasColumnName("descricao");

                    // Optional link to TipoPessoa through R_121. A Papel can exist with no
                    // TipoPessoa.
                    b.Property<int?>("IdTipoPessoa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoPessoa");

                    b.Property<string>("Nome")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("nome");

                    b.HasKey("IdPapel")
                        .HasName("PRIMARY");

                    b.HasIndex("IdTipoPessoa");

                    b.ToTable("Papel", (string)null);
                });

            // PapelPessoa links Pessoa and Papel under a key that includes DataInclusao, so the
            // same Papel can be given to the same Pessoa again later.
            modelBuilder.Entity("TransportadoraWeb.Models.PapelPessoa", b =>
                {
                    b.Property<int>("IdPessoa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoa");

                    b.Property<int>("IdPapel")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPapel");

                    b.Property<DateTime>("DataInclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataInclusao");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    // This name is spelled IdUsuarioExclcusao in the property, column, index and
                    // relationship alike. Queries must use this exact spelling.
                    b.Property<int?>("IdUsuarioExclcusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclcusao");

                    b.Property<int?>("IdUsuarioInclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioInclusao");

                    // The key starts with IdPessoa, so R_45 uses the key while R_46 needs the
                    // IdPapel index below.
                    b.HasKey("IdPessoa", "IdPapel", "DataInclusao")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdPapel");

                    b.HasIndex("IdUsuarioExclcusao");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("PapelPessoa", (string)null);
                });

            // Perfil is auto-numbered. Ativo is bool?, so null, false and true are three distinct
            // states.
            modelBuilder.Entity("TransportadoraWeb.Models.Perfil", b =>
                {
                    b.Property<int>("IdPerfil")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idPerfil");

                    b.Property<bool?>("Ativo")
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("ativo");

                    b.Property<DateTime?>("DataCriacao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataCriacao");

                    b.Property<string>("Descricao")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("descricao");

                    b.Property<int?>("IdUsuarioCriacao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioCriacao");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    b.Property<string>("Nome")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("nome");

                    b.HasKey("IdPerfil")
                        .HasName("PRIMARY");

                    b.HasIndex("IdUsuarioCriacao");

                    b.HasIndex("IdUsuarioExclusao");

                    b.ToTable("Perfil", (string)null);
                });

            // PerfilFuncionalidade links Perfil and Funcionalidade under a key that includes
            // DataInclusao. Both links are required.
            modelBuilder.Entity("TransportadoraWeb.Models.PerfilFuncionalidade", b =>
                {
                    b.Property<int>("IdPerfil")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPerfil");

                    b.Property<int>("IdFuncionalidade")
                        .HasColumnType("int(11)")
                        .HasColumnName("idFuncionalidade");

                    b.Property<DateTime>("DataInclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataInclusao");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    b.Property<int?>("IdUsuarioInclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioInclusao");

                    // Linking the same Perfil and Funcionalidade twice within one second collides,
                    // because datetime keeps no fractional seconds.
                    b.HasKey("IdPerfil", "IdFuncionalidade", "DataInclusao")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    // IdPerfil leads the key and serves R_5. IdFuncionalidade needs this index for
                    // R_6.
                    b.HasIndex("IdFuncionalidade");

                    b.HasIndex("IdUsuarioExclusao");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("PerfilFuncionalidade", (string)null);
                });

            // PerfilUsuario links Perfil and Usuario under a key that includes DataInclusao. It
            // also holds two optional Usuario columns for inclusion and exclusion.
            modelBuilder.Entity("TransportadoraWeb.Models.PerfilUsuario", b =>
                {
                    b.Property<int>("IdPerfil")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPerfil");

                    b.Property<int>("IdUsuario")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuario");

                    b.Property<DateTime>("DataInclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataInclusao");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    b.Property<int?>("IdUsuarioInclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioInclusao");

                    b.HasKey("IdPerfil", "IdUsuario", "DataInclusao")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    // IdPerfil leads the key and serves R_3. IdUsuario needs this index for R_4.
                    b.HasIndex("IdUsuario");

                    b.HasIndex("IdUsuarioExclusao");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("PerfilUsuario", (string)null);
                });

            // Pessoa is referenced by contacts, documents, addresses, roles, routes, vehicles,
            // users, conversations, schedules and other Pessoa rows. Only Nome is required.
            modelBuilder.Entity("TransportadoraWeb.Models.Pessoa", b =>
                {
                    b.Property<int>("IdPessoa")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoa");

                    b.Property<string>("Apelido")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("apelido");

                    b.Property<string>("Codigo")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("codigo");

                    b.Property<DateTime?>("DataCriacao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataCriacao");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    b.Property<DateTime?>("DataOrigem")
                        .HasColumnType("datetime")
                        .HasColumnName("dataOrigem");

                    b.Property<int?>("IdTipoPessoa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoPessoa");

                    b.Property<int?>("IdUsuarioCriacao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioCriacao");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    // MediumBlob holds up to 16,777,215 bytes, against 65,535 for the blob used by
                    // Usuario.Imagem. Copying an image larger than that into a Usuario fails.
                    b.Property<byte[]>("Imagem")
                        .HasColumnType("MediumBlob")
                        .HasColumnName("imagem");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("nome");

                    b.HasKey("IdPessoa")
                        .HasName("PRIMARY");

                    b.HasIndex("IdTipoPessoa");

                    b.HasIndex("IdUsuarioCriacao");

                    b.HasIndex("IdUsuarioExclusao");

                    b.ToTable("Pessoa", (string)null);
                });

            // PessoaPessoa links two Pessoa rows. IdPessoaColaborador and IdPessoaEmpresa both
            // point at Pessoa, so one person may appear on either side, and IdPapel optionally
            // names a Papel.
            modelBuilder.Entity("TransportadoraWeb.Models.PessoaPessoa", b =>
                {
                    b.Property<int>("IdPessoaColaborador")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoaColaborador");

                    b.Property<int>("IdPessoaEmpresa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoaEmpresa");

                    b.Property<DateTime>("DataInclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataInclusao");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    b.Property<int?>("IdPapel")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPapel");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    b.Property<int?>("IdUsuarioInclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioInclusao");

                    // The key starts with IdPessoaColaborador and serves R_122. IdPessoaEmpresa,
                    // second in the key, gets its own index below for R_123.
                    b.HasKey("IdPessoaColaborador", "IdPessoaEmpresa", "DataInclusao")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdPapel");

                    b.HasIndex("IdPessoaEmpresa");

                    b.HasIndex("IdUsuarioExclusao");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("PessoaPessoa", (string)null);
                });

            // The class is Rotum, but the table is Rota and the key column is idRota. Raw SQL must
            // use Rota, and Veiculo's collection of these rows is also named Rota.
            modelBuilder.Entity("TransportadoraWeb.Models.Rotum", b =>
                {
                    b.Property<int>("IdRota")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idRota");

                    // IdPessoaEmpresa and IdPessoaMotorista both point at Pessoa and are both
                    // optional. A Rota can be stored with neither set.
                    b.Property<int?>("IdPessoaEmpresa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoaEmpresa");

                    b.Property<int?>("IdPessoaMotorista")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoaMotorista");

                    // Optional link to Veiculo through R_57. Because it does not cascade, it
                    // constrains deletes of vehicles.
                    b.Property<int?>("IdVeiculo")
                        .HasColumnType("int(11)")
                        .HasColumnName("idVeiculo");

                    b.HasKey("IdRota")
                        .HasName("PRIMARY");

                    b.HasIndex("IdPessoaEmpresa");

                    b.HasIndex("IdPessoaMotorista");

                    b.HasIndex("IdVeiculo");

                    // Maps Rotum to the table Rota.
                    b.ToTable("Rota");
                });

            // Situacao belongs optionally to one Topico. It is referenced by the three timed
            // tables for AgendamentoEntrada, Entrega and NotaFiscal.
            modelBuilder.Entity("TransportadoraWeb.Models.Situacao", b =>
                {
                    // IdSituacao is not generated. Callers supply it, and the same rule applies as
                    // for Papel: two rows left at 0 collide on the primary key.
                    b.Property<int>("IdSituacao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idSituacao");

                    b.Property<string>("Descricao")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("descricao");

                    b.Property<int?>("IdTopico")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTopico");

                    b.HasKey("IdSituacao")
                        .HasName("PRIMARY");

                    b.HasIndex("IdTopico");

                    b.ToTable("Situacao", (string)null);
                });

            // SituacaoAgendamentoEntrada links a Situacao to an AgendamentoEntrada from
            // DataInicio. The same pair can recur with a later DataInicio.
            modelBuilder.Entity("TransportadoraWeb.Models.SituacaoAgendamentoEntrada", b =>
                {
                    b.Property<int>("IdSituacao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idSituacao");

                    b.Property<int>("IdAgendamentoEntrada")
                        .HasColumnType("int(11)")
                        .HasColumnName("idAgendamentoEntrada");

                    b.Property<DateTime>("DataInicio")
                        .HasColumnType("datetime")
                        .HasColumnName("dataInicio");

                    b.Property<DateTime?>("DataFim")
                        .HasColumnType("datetime")
                        .HasColumnName("dataFim");

                    b.Property<int?>("IdUsuarioInclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioInclusao");

                    // The key starts with IdSituacao, so finding the rows of one
                    // AgendamentoEntrada uses the index below, not the key. Two rows of one pair
                    // within the same second collide.
                    b.HasKey("IdSituacao", "IdAgendamentoEntrada", "DataInicio")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdAgendamentoEntrada");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("SituacaoAgendamentoEntrada");
                });

            // SituacaoEntrega is the same pattern for Entrega: a Situacao and an Entrega, with
            // DataInicio in the key and DataFim nullable.
            modelBuilder.Entity("TransportadoraWeb.Models.SituacaoEntrega", b =>
                {
                    b.Property<int>("IdSituacao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idSituacao");

                    b.Property<int>("IdEntrega")
                        .HasColumnType("int(11)")
                        .HasColumnName("idEntrega");

                    b.Property<DateTime>("DataInicio")
                        .HasColumnType("datetime")
                        .HasColumnName("dataInicio");

                    b.Property<DateTime?>("DataFim")
                        .HasColumnType("datetime")
                        .HasColumnName("dataFim");

                    b.Property<int?>("IdUsuarioInclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioInclusao");

                    // IdSituacao leads the key and serves R_40. Looking up the rows of one Entrega
                    // relies on the IdEntrega index below, which also serves R_43.
                    b.HasKey("IdSituacao", "IdEntrega", "DataInicio")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdEntrega");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("SituacaoEntrega", (string)null);
                });

            // SituacaoNotaFiscal is the same pattern for NotaFiscal, with DataInicio in the key
            // and an optional inclusion user.
            modelBuilder.Entity("TransportadoraWeb.Models.SituacaoNotaFiscal", b =>
                {
                    b.Property<int>("IdSituacao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idSituacao");

                    b.Property<int>("IdNotaFiscal")
                        .HasColumnType("int(11)")
                        .HasColumnName("idNotaFiscal");

                    b.Property<DateTime>("DataInicio")
                        .HasColumnType("datetime")
                        .HasColumnName("dataInicio");

                    b.Property<DateTime?>("DataFim")
                        .HasColumnType("datetime")
                        .HasColumnName("dataFim");

                    b.Property<int?>("IdUsuarioInclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioInclusao");

                    // IdSituacao leads the key and serves R_41. R_44 on IdNotaFiscal needs the
                    // index below.
                    b.HasKey("IdSituacao", "IdNotaFiscal", "DataInicio")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdNotaFiscal");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("SituacaoNotaFiscal", (string)null);
                });

            // TipoContato is a lookup table whose id is supplied by the caller, not generated.
            // Contato rows reference it through R_83.
            modelBuilder.Entity("TransportadoraWeb.Models.TipoContato", b =>
                {
                    b.Property<int>("IdTipoContato")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoContato");

                    b.Property<string>("Descricao")
                        .HasMaxLength(1000)
                        .HasColumnType("varchar(1000)")
                        .HasColumnName("descricao");

                    b.Property<string>("Nome")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("nome");

                    b.HasKey("IdTipoContato")
                        .HasName("PRIMARY");

                    b.ToTable("TipoContato", (string)null);
                });

            // TipoConversa is a caller-keyed lookup referenced by Conversa through R_12.
            modelBuilder.Entity("TransportadoraWeb.Models.TipoConversa", b =>
                {
                    b.Property<int>("IdTipoConversa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoConversa");

                    b.Property<string>("Descricao")
                        .HasMaxLength(1000)
                        .HasColumnType("varchar(1000)")
                        .HasColumnName("descricao");

                    b.Property<string>("Nome")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("nome");

                    b.HasKey("IdTipoConversa")
                        .HasName("PRIMARY");

                    b.ToTable("TipoConversa", (string)null);
                });

            // TipoDocumento is a caller-keyed lookup. It may be tied to one TipoPessoa through
            // R_97 and is referenced by Documento through R_88.
            modelBuilder.Entity("TransportadoraWeb.Models.TipoDocumento", b =>
                {
                    b.Property<int>("IdTipoDocumento")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoDocumento");

                    b.Property<string>("Descricao")
                        .HasMaxLength(1000)
                        .HasColumnType("varchar(1000)")
                        .HasColumnName("descricao");

                    b.Property<int?>("IdTipoPessoa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoPessoa");

                    b.Property<string>("Nome")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("nome");

                    b.HasKey("IdTipoDocumento")
                        .HasName("PRIMARY");

                    b.HasIndex("IdTipoPessoa");

                    b.ToTable("TipoDocumento", (string)null);
                });

            // TipoMensagem is a caller-keyed lookup referenced by Mensagem through R_20.
            modelBuilder.Entity("TransportadoraWeb.Models.TipoMensagem", b =>
                {
                    b.Property<int>("IdTipoMensagem")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoMensagem");

                    b.Property<string>("Descricao")
                        .HasMaxLength(1000)
                        .HasColumnType("varchar(1000)")
                        .HasColumnName("descricao");

                    b.Property<string>("Nome")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("nome");

                    b.HasKey("IdTipoMensagem")
                        .HasName("PRIMARY");

                    b.ToTable("TipoMensagem", (string)null);
                });

            // TipoPessoa is a caller-keyed lookup referenced by Pessoa, Papel and TipoDocumento.
            modelBuilder.Entity("TransportadoraWeb.Models.TipoPessoa", b =>
                {
                    b.Property<int>("IdTipoPessoa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoPessoa");

                    b.Property<string>("Descricao")
                        .HasMaxLength(1000)
                        .HasColumnType("varchar(1000)")
                        .HasColumnName("descricao");

                    b.Property<string>("Nome")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("nome");

                    b.HasKey("IdTipoPessoa")
                        .HasName("PRIMARY");

                    b.ToTable("TipoPessoa", (string)null);
                });

            // TipoVeiculo is a caller-keyed lookup. Deleting a row cascades to its Veiculo rows
            // through R_48.
            modelBuilder.Entity("TransportadoraWeb.Models.TipoVeiculo", b =>
                {
                    b.Property<int>("IdTipoVeiculo")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoVeiculo");

                    b.Property<string>("Descricao")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("descricao");

                    b.Property<string>("Nome")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)")
                        .HasColumnName("nome");

                    b.HasKey("IdTipoVeiculo")
                        .HasName("PRIMARY");

                    b.ToTable("TipoVeiculo", (string)null);
                });

            // Topico is a caller-keyed lookup grouping Situacao rows through R_35.
            modelBuilder.Entity("TransportadoraWeb.Models.Topico", b =>
                {
                    b.Property<int>("IdTopico")
                        .HasColumnType("int(11)")
                        .HasColumnName("idTopico");

                    b.Property<string>("Descricao")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("descricao");

                    b.Property<string>("Nome")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)")
                        .HasColumnName("nome");

                    b.HasKey("IdTopico")
                        .HasName("PRIMARY");

                    b.ToTable("Topico", (string)null);
                });

            // Usuario has required Login, Nome and Senha, an optional link to one Pessoa, and
            // optional links to the users in IdUsuarioCriacao and IdUsuarioExclusao.
            modelBuilder.Entity("TransportadoraWeb.Models.Usuario", b =>
                {
                    b.Property<int>("IdUsuario")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuario");

                    b.Property<DateTime?>("DataCriacao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataCriacao");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    b.Property<int?>("IdPessoa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoa");

                    b.Property<int?>("IdUsuarioCriacao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioCriacao");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    // blob holds at most 65,535 bytes, a quarter of a megabyte less than it might
                    // seem: about 64 KB in all.
                    b.Property<byte[]>("Imagem")
                        .HasColumnType("blob")
                        .HasColumnName("imagem");

                    b.Property<string>("Login")
                        .IsRequired()
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)")
                        .HasColumnName("login");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("nome");

                    b.Property<string>("Senha")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("senha");

                    b.HasKey("IdUsuario")
                        .HasName("PRIMARY");

                    b.HasIndex("IdPessoa");

                    b.HasIndex("IdUsuarioCriacao");

                    b.HasIndex("IdUsuarioExclusao");

                    b.ToTable("Usuario", (string)null);
                });

            // Veiculo requires Placa, Renavam, Modelo, Ano, and links to Pessoa and TipoVeiculo.
            // Cubagem and Tara are optional whole numbers.
            modelBuilder.Entity("TransportadoraWeb.Models.Veiculo", b =>
                {
                    b.Property<int>("IdVeiculo")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idVeiculo");

                    // Ano is text, so sorting and comparing years happens as strings: "999" sorts
                    // after "2000".
                    b.Property<string>("Ano")
                        .IsRequired()
                        .HasMaxLength(10)
                        .HasColumnType("varchar(10)")
                        .HasColumnName("ano");

                    b.Property<int?>("Cubagem")
                        .HasColumnType("int(11)")
                        .HasColumnName("cubagem");

                    b.Property<DateTime?>("DataCriacao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataCriacao");

                    b.Property<DateTime?>("DataExclusao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataExclusao");

                    // The column has a database default, so EF treats false as "not set" and
                    // leaves the column out of the INSERT. MySQL then fills in its default.
                    // Because that default is also false, the stored value always equals the
                    // property: true writes 1, false ends up 0.
                    b.Property<bool>("Fechado")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("fechado")
                        .HasDefaultValue(false);

                    // The property is int?, but IsRequired makes both the column and the
                    // relationship R_101 required. A Veiculo saved with null here is refused. It
                    // must point at an existing Pessoa.
                    b.Property<int?>("IdPessoaEmpresa")
                        .IsRequired()
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoaEmpresa");

                    // Same as IdPessoaEmpresa: the property type allows null but the column does
                    // not, and R_48 needs an existing TipoVeiculo row.
                    b.Property<int?>("IdTipoVeiculo")
                        .IsRequired()
                        .HasColumnType("int(11)")
                        .HasColumnName("idTipoVeiculo");

                    b.Property<int?>("IdUsuarioCriacao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioCriacao");

                    b.Property<int?>("IdUsuarioExclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclusao");

                    b.Property<string>("Modelo")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("modelo");

                    // Placa holds at most 10 characters and has no unique index, so the database
                    // allows the same value on several vehicles.
                    b.Property<string>("Placa")
                        .IsRequired()
                        .HasMaxLength(10)
                        .HasColumnType("varchar(10)")
                        .HasColumnName("placa");

                    // Same rule as Fechado: false is omitted from the INSERT and the default of
                    // false fills it, so the stored value still matches the property.
                    b.Property<bool>("Refrigerado")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("refrigerado")
                        .HasDefaultValue(false);

                    b.Property<string>("Renavam")
                        .IsRequired()
                        .HasMaxLength(20)
                        .HasColumnType("varchar(20)")
                        .HasColumnName("renavam");

                    b.Property<int?>("Tara")
                        .HasColumnType("int(11)")
                        .HasColumnName("tara");

                    b.HasKey("IdVeiculo")
                        .HasName("PRIMARY");

                    b.HasIndex("IdPessoaEmpresa");

                    b.HasIndex("IdTipoVeiculo");

                    b.HasIndex("IdUsuarioCriacao");

                    b.HasIndex("IdUsuarioExclusao");

                    b.ToTable("Veiculo", (string)null);
                });

            // This second pass over the same entities declares the relationships. Repeated Entity
            // calls for one type add to that entity rather than replace it.
            modelBuilder.Entity("TransportadoraWeb.Models.AgendamentoEntrada", b =>
                {
                    // With no OnDelete, this relationship keeps EF's ClientSetNull default, so the
                    // constraint does not cascade. Deleting a Pessoa nulls IdPessoaEmpresa only on
                    // AgendamentoEntrada rows EF has loaded. Any other referencing row makes the
                    // database refuse the delete.
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaEmpresaNavigation")
                        .WithMany("AgendamentoEntradaIdPessoaEmpresaNavigations")
                        .HasForeignKey("IdPessoaEmpresa")
                        .HasConstraintName("R_106");

                    // A second relationship to Pessoa. The two are kept apart by their distinct
                    // collection names on Pessoa.
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaMotoristaNavigation")
                        .WithMany("AgendamentoEntradaIdPessoaMotoristaNavigations")
                        .HasForeignKey("IdPessoaMotorista")
                        .HasConstraintName("R_105");

                    // Creation and exclusion users follow the ClientSetNull rule. A Usuario
                    // referenced here by rows EF has not loaded cannot be deleted.
                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioCriacaoNavigation")
                        .WithMany("AgendamentoEntradaIdUsuarioCriacaoNavigations")
                        .HasForeignKey("IdUsuarioCriacao")
                        .HasConstraintName("R_104");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("AgendamentoEntradaIdUsuarioExclusaoNavigations")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_108");

                    b.Navigation("IdPessoaEmpresaNavigation");

                    b.Navigation("IdPessoaMotoristaNavigation");

                    b.Navigation("IdUsuarioCriacaoNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Auditoria", b =>
                {
                    // Deleting a Usuario with Auditoria rows is refused by R_75 unless those rows
                    // are loaded so EF can null IdUsuarioAlteracao.
                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioAlteracaoNavigation")
                        .WithMany("Auditoria")
                        .HasForeignKey("IdUsuarioAlteracao")
                        .HasConstraintName("R_75");

                    b.Navigation("IdUsuarioAlteracaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Contato", b =>
                {
                    // Optional, so a Contato may exist without a Pessoa. Deleting a Pessoa with
                    // unloaded contacts is refused.
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaNavigation")
                        .WithMany("Contatos")
                        .HasForeignKey("IdPessoa")
                        .HasConstraintName("R_84");

                    b.HasOne("TransportadoraWeb.Models.TipoContato", "IdTipoContatoNavigation")
                        .WithMany("Contatos")
                        .HasForeignKey("IdTipoContato")
                        .HasConstraintName("R_83");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioCriacaoNavigation")
                        .WithMany("ContatoIdUsuarioCriacaoNavigations")
                        .HasForeignKey("IdUsuarioCriacao")
                        .HasConstraintName("R_85");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("ContatoIdUsuarioExclusaoNavigations")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_86");

                    b.Navigation("IdPessoaNavigation");

                    b.Navigation("IdTipoContatoNavigation");

                    b.Navigation("IdUsuarioCriacaoNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Conversa", b =>
                {
                    // Deleting an Entrega nulls IdEntrega only on Conversa rows EF has loaded.
                    // Other referencing rows make R_17 refuse the delete.
                    b.HasOne("TransportadoraWeb.Models.Entrega", "IdEntregaNavigation")
                        .WithMany("Conversas")
                        .HasForeignKey("IdEntrega")
                        .HasConstraintName("R_17");

                    b.HasOne("TransportadoraWeb.Models.TipoConversa", "IdTipoConversaNavigation")
                        .WithMany("Conversas")
                        .HasForeignKey("IdTipoConversa")
                        .HasConstraintName("R_12");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioFimNavigation")
                        .WithMany("ConversaIdUsuarioFimNavigations")
                        .HasForeignKey("IdUsuarioFim")
                        .HasConstraintName("R_77");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioInicioNavigation")
                        .WithMany("ConversaIdUsuarioInicioNavigations")
                        .HasForeignKey("IdUsuarioInicio")
                        .HasConstraintName("R_76");

                    b.Navigation("IdEntregaNavigation");

                    b.Navigation("IdTipoConversaNavigation");

                    b.Navigation("IdUsuarioFimNavigation");

                    b.Navigation("IdUsuarioInicioNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.ConversaPessoa", b =>
                {
                    // This relationship is required and IdConversa is part of the key, so EF
                    // cannot null it. A Conversa with ConversaPessoa rows can be deleted only
                    // after those rows are removed.
                    b.HasOne("TransportadoraWeb.Models.Conversa", "IdConversaNavigation")
                        .WithMany("ConversaPessoas")
                        .HasForeignKey("IdConversa")
                        .IsRequired()
                        .HasConstraintName("R_61");

                    // Required and part of the key. A Pessoa in any conversation can be deleted
                    // only after its ConversaPessoa rows are removed.
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaNavigation")
                        .WithMany("ConversaPessoas")
                        .HasForeignKey("IdPessoa")
                        .IsRequired()
                        .HasConstraintName("R_135");

                    b.Navigation("IdConversaNavigation");

                    b.Navigation("IdPessoaNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Documento", b =>
                {
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaNavigation")
                        .WithMany("Documentos")
                        .HasForeignKey("IdPessoa")
                        .HasConstraintName("R_89");

                    b.HasOne("TransportadoraWeb.Models.TipoDocumento", "IdTipoDocumentoNavigation")
                        .WithMany("Documentos")
                        .HasForeignKey("IdTipoDocumento")
                        .HasConstraintName("R_88");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioCriacaoNavigation")
                        .WithMany("DocumentoIdUsuarioCriacaoNavigations")
                        .HasForeignKey("IdUsuarioCriacao")
                        .HasConstraintName("R_90");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("DocumentoIdUsuarioExclusaoNavigations")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_91");

                    b.Navigation("IdPessoaNavigation");

                    b.Navigation("IdTipoDocumentoNavigation");

                    b.Navigation("IdUsuarioCriacaoNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Endereco", b =>
                {
                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioCriacaoNavigation")
                        .WithMany("EnderecoIdUsuarioCriacaoNavigations")
                        .HasForeignKey("IdUsuarioCriacao")
                        .HasConstraintName("R_93");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("EnderecoIdUsuarioExclusaoNavigations")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_92");

                    b.Navigation("IdUsuarioCriacaoNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.EnderecoNotaFiscal", b =>
                {
                    // Required and part of the key. An Endereco linked to invoices cannot be
                    // deleted until those EnderecoNotaFiscal rows are removed.
                    b.HasOne("TransportadoraWeb.Models.Endereco", "IdEnderecoNavigation")
                        .WithMany("EnderecoNotaFiscals")
                        .HasForeignKey("IdEndereco")
                        .IsRequired()
                        .HasConstraintName("R_114");

                    // Same for NotaFiscal: its EnderecoNotaFiscal rows must go first.
                    b.HasOne("TransportadoraWeb.Models.NotaFiscal", "IdNotaFiscalNavigation")
                        .WithMany("EnderecoNotaFiscals")
                        .HasForeignKey("IdNotaFiscal")
                        .IsRequired()
                        .HasConstraintName("R_116");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("EnderecoNotaFiscalIdUsuarioExclusaoNavigations")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_120");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioInclusaoNavigation")
                        .WithMany("EnderecoNotaFiscalIdUsuarioInclusaoNavigations")
                        .HasForeignKey("IdUsuarioInclusao")
                        .HasConstraintName("R_119");

                    b.Navigation("IdEnderecoNavigation");

                    b.Navigation("IdNotaFiscalNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");

                    b.Navigation("IdUsuarioInclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.EnderecoPessoa", b =>
                {
                    // Required and part of the key. An Endereco linked to people cannot be deleted
                    // until its EnderecoPessoa rows are removed.
                    b.HasOne("TransportadoraWeb.Models.Endereco", "IdEnderecoNavigation")
                        .WithMany("EnderecoPessoas")
                        .HasForeignKey("IdEndereco")
                        .IsRequired()
                        .HasConstraintName("R_109");

                    // Same for Pessoa: its EnderecoPessoa rows must be removed before it can be
                    // deleted.
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaNavigation")
                        .WithMany("EnderecoPessoas")
                        .HasForeignKey("IdPessoa")
                        .IsRequired()
                        .HasConstraintName("R_110");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("EnderecoPessoaIdUsuarioExclusaoNavigations")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_111");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioInclusaoNavigation")
                        .WithMany("EnderecoPessoaIdUsuarioInclusaoNavigations")
                        .HasForeignKey("IdUsuarioInclusao")
                        .HasConstraintName("R_112");

                    b.Navigation("IdEnderecoNavigation");

                    b.Navigation("IdPessoaNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");

                    b.Navigation("IdUsuarioInclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Entrega", b =>
                {
                    // Deleting a Rota that EF has loaded together with its Entregas sets their
                    // IdRota to null. Otherwise R_21 refuses the delete.
                    b.HasOne("TransportadoraWeb.Models.Rotum", "IdRotaNavigation")
                        .WithMany("Entregas")
                        .HasForeignKey("IdRota")
                        .HasConstraintName("R_21");

                    b.Navigation("IdRotaNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Item", b =>
                {
                    // Optional. Deleting a NotaFiscal with unloaded Item rows is refused by R_23.
                    b.HasOne("TransportadoraWeb.Models.NotaFiscal", "IdNotaFiscalNavigation")
                        .WithMany("Items")
                        .HasForeignKey("IdNotaFiscal")
                        .HasConstraintName("R_23");

                    b.Navigation("IdNotaFiscalNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Mensagem", b =>
                {
                    // Optional. Deleting a Conversa with unloaded Mensagem rows is refused by
                    // R_79.
                    b.HasOne("TransportadoraWeb.Models.Conversa", "IdConversaNavigation")
                        .WithMany("Mensagems")
                        .HasForeignKey("IdConversa")
                        .HasConstraintName("R_79");

                    b.HasOne("TransportadoraWeb.Models.TipoMensagem", "IdTipoMensagemNavigation")
                        .WithMany("Mensagems")
                        .HasForeignKey("IdTipoMensagem")
                        .HasConstraintName("R_20");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioCriacaoNavigation")
                        .WithMany("MensagemIdUsuarioCriacaoNavigations")
                        .HasForeignKey("IdUsuarioCriacao")
                        .HasConstraintName("R_10");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("MensagemIdUsuarioExclusaoNavigations")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_78");

                    b.Navigation("IdConversaNavigation");

                    b.Navigation("IdTipoMensagemNavigation");

                    b.Navigation("IdUsuarioCriacaoNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.MensagemUsuario", b =>
                {
                    // Required and part of the key. A Mensagem can be deleted only after its
                    // MensagemUsuario rows are removed.
                    b.HasOne("TransportadoraWeb.Models.Mensagem", "IdMensagemNavigation")
                        .WithMany("MensagemUsuarios")
                        .HasForeignKey("IdMensagem")
                        .IsRequired()
                        .HasConstraintName("R_98");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioNavigation")
                        .WithMany("MensagemUsuarios")
                        .HasForeignKey("IdUsuario")
                        .IsRequired()
                        .HasConstraintName("R_136");

                    b.Navigation("IdMensagemNavigation");

                    b.Navigation("IdUsuarioNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.NotaFiscal", b =>
                {
                    // Optional. Deleting an Entrega with unloaded NotaFiscal rows is refused by
                    // R_22.
                    b.HasOne("TransportadoraWeb.Models.Entrega", "IdEntregaNavigation")
                        .WithMany("NotaFiscals")
                        .HasForeignKey("IdEntrega")
                        .HasConstraintName("R_22");

                    b.Navigation("IdEntregaNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Papel", b =>
                {
                    b.HasOne("TransportadoraWeb.Models.TipoPessoa", "IdTipoPessoaNavigation")
                        .WithMany("Papels")
                        .HasForeignKey("IdTipoPessoa")
                        .HasConstraintName("R_121");

                    b.Navigation("IdTipoPessoaNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.PapelPessoa", b =>
                {
                    // Required and part of the key. A Papel given to any Pessoa cannot be deleted
                    // until those PapelPessoa rows are removed.
                    b.HasOne("TransportadoraWeb.Models.Papel", "IdPapelNavigation")
                        .WithMany("PapelPessoas")
                        .HasForeignKey("IdPapel")
                        .IsRequired()
                        .HasConstraintName("R_46");

                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaNavigation")
                        .WithMany("PapelPessoas")
                        .HasForeignKey("IdPessoa")
                        .IsRequired()
                        .HasConstraintName("R_45");

                    // The inverse collection on Usuario carries the same IdUsuarioExclcusao
                    // spelling.
                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclcusaoNavigation")
                        .WithMany("PapelPessoaIdUsuarioExclcusaoNavigations")
                        .HasForeignKey("IdUsuarioExclcusao")
                        .HasConstraintName("R_82");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioInclusaoNavigation")
                        .WithMany("PapelPessoaIdUsuarioInclusaoNavigations")
                        .HasForeignKey("IdUsuarioInclusao")
                        .HasConstraintName("R_81");

                    b.Navigation("IdPapelNavigation");

                    b.Navigation("IdPessoaNavigation");

                    b.Navigation("IdUsuarioExclcusaoNavigation");

                    b.Navigation("IdUsuarioInclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Perfil", b =>
                {
                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioCriacaoNavigation")
                        .WithMany("PerfilIdUsuarioCriacaoNavigations")
                        .HasForeignKey("IdUsuarioCriacao")
                        .HasConstraintName("R_69");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("PerfilIdUsuarioExclusaoNavigations")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_72");

                    b.Navigation("IdUsuarioCriacaoNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.PerfilFuncionalidade", b =>
                {
                    // Required and part of the key. A Funcionalidade in any Perfil can be deleted
                    // only after its PerfilFuncionalidade rows go.
                    b.HasOne("TransportadoraWeb.Models.Funcionalidade", "IdFuncionalidadeNavigation")
                        .WithMany("PerfilFuncionalidades")
                        .HasForeignKey("IdFuncionalidade")
                        .IsRequired()
                        .HasConstraintName("R_6");

                    // Same for Perfil: its PerfilFuncionalidade rows must be removed first.
                    b.HasOne("TransportadoraWeb.Models.Perfil", "IdPerfilNavigation")
                        .WithMany("PerfilFuncionalidades")
                        .HasForeignKey("IdPerfil")
                        .IsRequired()
                        .HasConstraintName("R_5");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("PerfilFuncionalidadeIdUsuarioExclusaoNavigations")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_74");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioInclusaoNavigation")
                        .WithMany("PerfilFuncionalidadeIdUsuarioInclusaoNavigations")
                        .HasForeignKey("IdUsuarioInclusao")
                        .HasConstraintName("R_73");

                    b.Navigation("IdFuncionalidadeNavigation");

                    b.Navigation("IdPerfilNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");

                    b.Navigation("IdUsuarioInclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.PerfilUsuario", b =>
                {
                    // Required and part of the key. A Perfil held by any user can be deleted only
                    // after its PerfilUsuario rows are removed.
                    b.HasOne("TransportadoraWeb.Models.Perfil", "IdPerfilNavigation")
                        .WithMany("PerfilUsuarios")
                        .HasForeignKey("IdPerfil")
                        .IsRequired()
                        .HasConstraintName("R_3");

                    // A third relationship from PerfilUsuario to Usuario, beside inclusion and
                    // exclusion. Its inverse is PerfilUsuarioIdUsuarioNavigations.
                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioNavigation")
                        .WithMany("PerfilUsuarioIdUsuarioNavigations")
                        .HasForeignKey("IdUsuario")
                        .IsRequired()
                        .HasConstraintName("R_4");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("PerfilUsuarioIdUsuarioExclusaoNavigations")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_68");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioInclusaoNavigation")
                        .WithMany("PerfilUsuarioIdUsuarioInclusaoNavigations")
                        .HasForeignKey("IdUsuarioInclusao")
                        .HasConstraintName("R_67");

                    b.Navigation("IdPerfilNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");

                    b.Navigation("IdUsuarioInclusaoNavigation");

                    b.Navigation("IdUsuarioNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Pessoa", b =>
                {
                    b.HasOne("TransportadoraWeb.Models.TipoPessoa", "IdTipoPessoaNavigation")
                        .WithMany("Pessoas")
                        .HasForeignKey("IdTipoPessoa")
                        .HasConstraintName("R_63");

                    // Pessoa points at Usuario here, and Usuario points back at Pessoa through
                    // R_130. Both columns are nullable, so either row can be inserted first with
                    // null and linked by a later update.
                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioCriacaoNavigation")
                        .WithMany("PessoaIdUsuarioCriacaoNavigations")
                        .HasForeignKey("IdUsuarioCriacao")
                        .HasConstraintName("R_94");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("PessoaIdUsuarioExclusaoNavigations")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_95");

                    b.Navigation("IdTipoPessoaNavigation");

                    b.Navigation("IdUsuarioCriacaoNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.PessoaPessoa", b =>
                {
                    // Optional. A PessoaPessoa row may name no Papel, and a Papel in use cannot be
                    // deleted while unloaded rows reference it.
                    b.HasOne("TransportadoraWeb.Models.Papel", "IdPapelNavigation")
                        .WithMany("PessoaPessoas")
                        .HasForeignKey("IdPapel")
                        .HasConstraintName("R_131");

                    // Both Pessoa links are required and part of the key. Deleting either person
                    // needs the PessoaPessoa rows removed first.
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaColaboradorNavigation")
                        .WithMany("PessoaPessoaIdPessoaColaboradorNavigations")
                        .HasForeignKey("IdPessoaColaborador")
                        .IsRequired()
                        .HasConstraintName("R_122");

                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaEmpresaNavigation")
                        .WithMany("PessoaPessoaIdPessoaEmpresaNavigations")
                        .HasForeignKey("IdPessoaEmpresa")
                        .IsRequired()
                        .HasConstraintName("R_123");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("PessoaPessoaIdUsuarioExclusaoNavigations")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_125");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioInclusaoNavigation")
                        .WithMany("PessoaPessoaIdUsuarioInclusaoNavigations")
                        .HasForeignKey("IdUsuarioInclusao")
                        .HasConstraintName("R_124");

                    b.Navigation("IdPapelNavigation");

                    b.Navigation("IdPessoaColaboradorNavigation");

                    b.Navigation("IdPessoaEmpresaNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");

                    b.Navigation("IdUsuarioInclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Rotum", b =>
                {
                    // Both Pessoa links on Rota are optional and do not cascade.
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaEmpresaNavigation")
                        .WithMany("RotumIdPessoaEmpresaNavigations")
                        .HasForeignKey("IdPessoaEmpresa")
                        .HasConstraintName("R_55");

                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaMotoristaNavigation")
                        .WithMany("RotumIdPessoaMotoristaNavigations")
                        .HasForeignKey("IdPessoaMotorista")
                        .HasConstraintName("R_96");

                    // R_57 has no OnDelete, so it keeps EF's ClientSetNull default and the
                    // constraint does not cascade. A Veiculo used by any Rota row EF has not
                    // loaded cannot be deleted directly. It also cannot be removed by the cascades
                    // from Pessoa or TipoVeiculo.
                    b.HasOne("TransportadoraWeb.Models.Veiculo", "IdVeiculoNavigation")
                        .WithMany("Rota")
                        .HasForeignKey("IdVeiculo")
                        .HasConstraintName("R_57");

                    b.Navigation("IdPessoaEmpresaNavigation");

                    b.Navigation("IdPessoaMotoristaNavigation");

                    b.Navigation("IdVeiculoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Situacao", b =>
                {
                    // Optional. A Topico with Situacao rows EF has not loaded cannot be deleted.
                    b.HasOne("TransportadoraWeb.Models.Topico", "IdTopicoNavigation")
                        .WithMany("Situacaos")
                        .HasForeignKey("IdTopico")
                        .HasConstraintName("R_35");

                    b.Navigation("IdTopicoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.SituacaoAgendamentoEntrada", b =>
                {
                    // Required and part of the key. An AgendamentoEntrada with situation rows can
                    // be deleted only after they are removed.
                    b.HasOne("TransportadoraWeb.Models.AgendamentoEntrada", "IdAgendamentoEntradaNavigation")
                        .WithMany("SituacaoAgendamentoEntrada")
                        .HasForeignKey("IdAgendamentoEntrada")
                        .IsRequired()
                        .HasConstraintName("R_133");

                    // Required. A Situacao used in any of the three timed tables cannot be deleted
                    // while those rows exist.
                    b.HasOne("TransportadoraWeb.Models.Situacao", "IdSituacaoNavigation")
                        .WithMany("SituacaoAgendamentoEntrada")
                        .HasForeignKey("IdSituacao")
                        .IsRequired()
                        .HasConstraintName("R_132");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioInclusaoNavigation")
                        .WithMany("SituacaoAgendamentoEntrada")
                        .HasForeignKey("IdUsuarioInclusao")
                        .HasConstraintName("R_134");

                    b.Navigation("IdAgendamentoEntradaNavigation");

                    b.Navigation("IdSituacaoNavigation");

                    b.Navigation("IdUsuarioInclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.SituacaoEntrega", b =>
                {
                    // Required and part of the key. An Entrega with SituacaoEntrega rows can be
                    // deleted only after they are removed.
                    b.HasOne("TransportadoraWeb.Models.Entrega", "IdEntregaNavigation")
                        .WithMany("SituacaoEntregas")
                        .HasForeignKey("IdEntrega")
                        .IsRequired()
                        .HasConstraintName("R_43");

                    b.HasOne("TransportadoraWeb.Models.Situacao", "IdSituacaoNavigation")
                        .WithMany("SituacaoEntregas")
                        .HasForeignKey("IdSituacao")
                        .IsRequired()
                        .HasConstraintName("R_40");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioInclusaoNavigation")
                        .WithMany("SituacaoEntregas")
                        .HasForeignKey("IdUsuarioInclusao")
                        .HasConstraintName("R_65");

                    b.Navigation("IdEntregaNavigation");

                    b.Navigation("IdSituacaoNavigation");

                    b.Navigation("IdUsuarioInclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.SituacaoNotaFiscal", b =>
                {
                    // Required and part of the key. A NotaFiscal with SituacaoNotaFiscal rows can
                    // be deleted only after they are removed.
                    b.HasOne("TransportadoraWeb.Models.NotaFiscal", "IdNotaFiscalNavigation")
                        .WithMany("SituacaoNotaFiscals")
                        .HasForeignKey("IdNotaFiscal")
                        .IsRequired()
                        .HasConstraintName("R_44");

                    b.HasOne("TransportadoraWeb.Models.Situacao", "IdSituacaoNavigation")
                        .WithMany("SituacaoNotaFiscals")
                        .HasForeignKey("IdSituacao")
                        .IsRequired()
                        .HasConstraintName("R_41");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioInclusaoNavigation")
                        .WithMany("SituacaoNotaFiscals")
                        .HasForeignKey("IdUsuarioInclusao")
                        .HasConstraintName("R_66");

                    b.Navigation("IdNotaFiscalNavigation");

                    b.Navigation("IdSituacaoNavigation");

                    b.Navigation("IdUsuarioInclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.TipoDocumento", b =>
                {
                    // Optional. A TipoPessoa used by unloaded TipoDocumento rows cannot be
                    // deleted.
                    b.HasOne("TransportadoraWeb.Models.TipoPessoa", "IdTipoPessoaNavigation")
                        .WithMany("TipoDocumentos")
                        .HasForeignKey("IdTipoPessoa")
                        .HasConstraintName("R_97");

                    b.Navigation("IdTipoPessoaNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Usuario", b =>
                {
                    // Optional. A Usuario may exist without a Pessoa, and a Pessoa referenced by
                    // unloaded users cannot be deleted.
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaNavigation")
                        .WithMany("Usuarios")
                        .HasForeignKey("IdPessoa")
                        .HasConstraintName("R_130");

                    // This self-reference can only hold null or the id of an existing Usuario. The
                    // first user row therefore starts with null here unless its own id is supplied
                    // explicitly. A user that other users reference here cannot be deleted while
                    // those rows remain unloaded.
                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioCriacaoNavigation")
                        .WithMany("InverseIdUsuarioCriacaoNavigation")
                        .HasForeignKey("IdUsuarioCriacao")
                        .HasConstraintName("R_70");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("InverseIdUsuarioExclusaoNavigation")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_71");

                    b.Navigation("IdPessoaNavigation");

                    b.Navigation("IdUsuarioCriacaoNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Veiculo", b =>
                {
                    // Deleting a Pessoa cascades to its Veiculo rows in the database. If any Rota
                    // row still references one of those vehicles through R_57, which does not
                    // cascade, MySQL refuses the whole delete.
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaEmpresaNavigation")
                        .WithMany("Veiculos")
                        .HasForeignKey("IdPessoaEmpresa")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("R_101");

                    // This also cascades: deleting a TipoVeiculo deletes every Veiculo of that
                    // type. It fails the same way as R_101 when a Rota still references one of
                    // those vehicles.
                    b.HasOne("TransportadoraWeb.Models.TipoVeiculo", "IdTipoVeiculoNavigation")
                        .WithMany("Veiculos")
                        .HasForeignKey("IdTipoVeiculo")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("R_48");

                    // Creation and exclusion users of a Veiculo do not cascade, unlike the two
                    // required links above.
                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioCriacaoNavigation")
                        .WithMany("VeiculoIdUsuarioCriacaoNavigations")
                        .HasForeignKey("IdUsuarioCriacao")
                        .HasConstraintName("R_103");

                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioExclusaoNavigation")
                        .WithMany("VeiculoIdUsuarioExclusaoNavigations")
                        .HasForeignKey("IdUsuarioExclusao")
                        .HasConstraintName("R_102");

                    b.Navigation("IdPessoaEmpresaNavigation");

                    b.Navigation("IdTipoVeiculoNavigation");

                    b.Navigation("IdUsuarioCriacaoNavigation");

                    b.Navigation("IdUsuarioExclusaoNavigation");
                });

            // This last pass only names the collection side of relationships already declared
            // above through WithMany.
            modelBuilder.Entity("TransportadoraWeb.Models.AgendamentoEntrada", b =>
                {
                    b.Navigation("SituacaoAgendamentoEntrada");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Conversa", b =>
                {
                    b.Navigation("ConversaPessoas");

                    b.Navigation("Mensagems");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Endereco", b =>
                {
                    b.Navigation("EnderecoNotaFiscals");

                    b.Navigation("EnderecoPessoas");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Entrega", b =>
                {
                    b.Navigation("Conversas");

                    b.Navigation("NotaFiscals");

                    b.Navigation("SituacaoEntregas");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Funcionalidade", b =>
                {
                    b.Navigation("PerfilFuncionalidades");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Mensagem", b =>
                {
                    b.Navigation("MensagemUsuarios");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.NotaFiscal", b =>
                {
                    b.Navigation("EnderecoNotaFiscals");

                    b.Navigation("Items");

                    b.Navigation("SituacaoNotaFiscals");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Papel", b =>
                {
                    b.Navigation("PapelPessoas");

                    b.Navigation("PessoaPessoas");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Perfil", b =>
                {
                    b.Navigation("PerfilFuncionalidades");

                    b.Navigation("PerfilUsuarios");
                });

            // Pessoa carries one collection per foreign key pointing at it. AgendamentoEntrada,
            // PessoaPessoa and Rotum each point at Pessoa twice, so each has two collections here.
            modelBuilder.Entity("TransportadoraWeb.Models.Pessoa", b =>
                {
                    b.Navigation("AgendamentoEntradaIdPessoaEmpresaNavigations");

                    b.Navigation("AgendamentoEntradaIdPessoaMotoristaNavigations");

                    b.Navigation("Contatos");

                    b.Navigation("ConversaPessoas");

                    b.Navigation("Documentos");

                    b.Navigation("EnderecoPessoas");

                    b.Navigation("PapelPessoas");

                    b.Navigation("PessoaPessoaIdPessoaColaboradorNavigations");

                    b.Navigation("PessoaPessoaIdPessoaEmpresaNavigations");

                    b.Navigation("RotumIdPessoaEmpresaNavigations");

                    b.Navigation("RotumIdPessoaMotoristaNavigations");

                    b.Navigation("Usuarios");

                    b.Navigation("Veiculos");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Rotum", b =>
                {
                    b.Navigation("Entregas");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Situacao", b =>
                {
                    b.Navigation("SituacaoAgendamentoEntrada");

                    b.Navigation("SituacaoEntregas");

                    b.Navigation("SituacaoNotaFiscals");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.TipoContato", b =>
                {
                    b.Navigation("Contatos");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.TipoConversa", b =>
                {
                    b.Navigation("Conversas");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.TipoDocumento", b =>
                {
                    b.Navigation("Documentos");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.TipoMensagem", b =>
                {
                    b.Navigation("Mensagems");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.TipoPessoa", b =>
                {
                    b.Navigation("Papels");

                    b.Navigation("Pessoas");

                    b.Navigation("TipoDocumentos");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.TipoVeiculo", b =>
                {
                    b.Navigation("Veiculos");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Topico", b =>
                {
                    b.Navigation("Situacaos");
                });

            // Usuario carries 38 collections, one for each foreign key that points at it,
            // including its own self-references.
            modelBuilder.Entity("TransportadoraWeb.Models.Usuario", b =>
                {
                    b.Navigation("AgendamentoEntradaIdUsuarioCriacaoNavigations");

                    b.Navigation("AgendamentoEntradaIdUsuarioExclusaoNavigations");

                    b.Navigation("Auditoria");

                    b.Navigation("ContatoIdUsuarioCriacaoNavigations");

                    b.Navigation("ContatoIdUsuarioExclusaoNavigations");

                    b.Navigation("ConversaIdUsuarioFimNavigations");

                    b.Navigation("ConversaIdUsuarioInicioNavigations");

                    b.Navigation("DocumentoIdUsuarioCriacaoNavigations");

                    b.Navigation("DocumentoIdUsuarioExclusaoNavigations");

                    b.Navigation("EnderecoIdUsuarioCriacaoNavigations");

                    b.Navigation("EnderecoIdUsuarioExclusaoNavigations");

                    b.Navigation("EnderecoNotaFiscalIdUsuarioExclusaoNavigations");

                    b.Navigation("EnderecoNotaFiscalIdUsuarioInclusaoNavigations");

                    b.Navigation("EnderecoPessoaIdUsuarioExclusaoNavigations");

                    b.Navigation("EnderecoPessoaIdUsuarioInclusaoNavigations");

                    // InverseIdUsuarioCriacaoNavigation holds the Usuario rows whose
                    // IdUsuarioCriacao is this user, the other side of R_70.
                    b.Navigation("InverseIdUsuarioCriacaoNavigation");

                    b.Navigation("InverseIdUsuarioExclusaoNavigation");

                    b.Navigation("MensagemIdUsuarioCriacaoNavigations");

                    b.Navigation("MensagemIdUsuarioExclusaoNavigations");

                    b.Navigation("MensagemUsuarios");

                    b.Navigation("PapelPessoaIdUsuarioExclcusaoNavigations");

                    b.Navigation("PapelPessoaIdUsuarioInclusaoNavigations");

                    b.Navigation("PerfilFuncionalidadeIdUsuarioExclusaoNavigations");

                    b.Navigation("PerfilFuncionalidadeIdUsuarioInclusaoNavigations");

                    b.Navigation("PerfilIdUsuarioCriacaoNavigations");

                    b.Navigation("PerfilIdUsuarioExclusaoNavigations");

                    b.Navigation("PerfilUsuarioIdUsuarioExclusaoNavigations");

                    b.Navigation("PerfilUsuarioIdUsuarioInclusaoNavigations");

                    b.Navigation("PerfilUsuarioIdUsuarioNavigations");

                    b.Navigation("PessoaIdUsuarioCriacaoNavigations");

                    b.Navigation("PessoaIdUsuarioExclusaoNavigations");

                    b.Navigation("PessoaPessoaIdUsuarioExclusaoNavigations");

                    b.Navigation("PessoaPessoaIdUsuarioInclusaoNavigations");

                    b.Navigation("SituacaoAgendamentoEntrada");

                    b.Navigation("SituacaoEntregas");

                    b.Navigation("SituacaoNotaFiscals");

                    b.Navigation("VeiculoIdUsuarioCriacaoNavigations");

                    b.Navigation("VeiculoIdUsuarioExclusaoNavigations");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Veiculo", b =>
                {
                    // Rota holds the Rotum rows whose IdVeiculo is this vehicle.
                    b.Navigation("Rota");
                });
#pragma warning restore 612, 618
        }
    }
}
