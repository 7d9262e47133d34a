using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Pomelo.EntityFrameworkCore.MySql.Metadata;
using TransportadoraWeb.BD;

#nullable disable

namespace TransportadoraWeb.Migrations
{
    [DbContext(typeof(TransportadoraContext))]
    [Migration("20230227235653_NotaFiscal_Estabelecimento")]
    partial class NotaFiscal_Estabelecimento
    {
        /// <summary>
        /// Target model for this migration. EF Core compares it with the next model to compute
        /// later schema changes, so it must match the state Up leaves behind.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // MaxIdentifierLength 64 is MySQL's identifier limit; EF shortens generated names
            // longer than that.
            modelBuilder
                .HasAnnotation("ProductVersion", "6.0.10")
                .HasAnnotation("Relational:MaxIdentifierLength", 64);

            modelBuilder.Entity("TransportadoraWeb.Models.AgendamentoEntrada", b =>
                {
                    b.Property<int>("IdAgendamentoEntrada")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idAgendamentoEntrada");

                    b.Property<DateTime?>("DataChegadaPrevista")
                        .HasColumnType("datetime")
                        .HasColumnName("dataChegadaPrevista");

                    b.Property<DateTime?>("DataCriacao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataCriacao");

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

                    // The primary key constraint name is PRIMARY because MySQL always names
                    // primary keys that way.
                    b.HasKey("IdAgendamentoEntrada")
                        .HasName("PRIMARY");

                    // Each foreign key column gets its own index, since MySQL requires an index on
                    // foreign key columns.
                    b.HasIndex("IdPessoaEmpresa");

                    b.HasIndex("IdPessoaMotorista");

                    b.HasIndex("IdUsuarioCriacao");

                    b.HasIndex("IdUsuarioExclusao");

                    // This table is also mapped without the schema argument. It maps to the table
                    // of the same name.
                    b.ToTable("AgendamentoEntrada");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Auditoria", b =>
                {
                    b.Property<int>("IdAuditoria")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idAuditoria");

                    b.Property<string>("Coluna")
                        .HasMaxLength(100)
                        .HasColumnType("varchar(100)")
                        .HasColumnName("coluna");

                    // Audit rows keep old and new values as text of at most 255 characters, so
                    // longer values cannot be stored whole.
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

            modelBuilder.Entity("TransportadoraWeb.Models.Contato", b =>
                {
                    b.Property<int>("IdContato")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idContato");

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

            modelBuilder.Entity("TransportadoraWeb.Models.ConversaPessoa", b =>
                {
                    b.Property<int>("IdConversa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idConversa");

                    b.Property<int>("IdPessoa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoa");

                    b.Property<DateTime>("DataInicio")
                        .HasColumnType("datetime")
                        .HasColumnName("dataInicio");

                    b.Property<DateTime?>("DataFim")
                        .HasColumnType("datetime")
                        .HasColumnName("dataFim");

                    // The key includes DataInicio, so one person can join the same conversation
                    // more than once, at different start times. Two entries with the same start
                    // time collide.
                    b.HasKey("IdConversa", "IdPessoa", "DataInicio")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdPessoa");

                    b.ToTable("ConversaPessoa", (string)null);
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Documento", b =>
                {
                    b.Property<int>("IdDocumento")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idDocumento");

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

                    // Nine characters fit a postal code with its separator, for example 12345-678.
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

                    // The CLR type is nullable, yet IsRequired makes the column NOT NULL, so an
                    // address without a number cannot be stored.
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

            modelBuilder.Entity("TransportadoraWeb.Models.EnderecoNotaFiscal", b =>
                {
                    b.Property<int>("IdEndereco")
                        .HasColumnType("int(11)")
                        .HasColumnName("idEndereco");

                    b.Property<int>("IdNotaFiscal")
                        .HasColumnType("int(11)")
                        .HasColumnName("idNotaFiscal");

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

                    // The link key includes DataInclusao, so an address can be re-linked to an
                    // invoice after an earlier link. A repeat insert at the same timestamp
                    // violates the key.
                    b.HasKey("IdEndereco", "IdNotaFiscal", "DataInclusao")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdNotaFiscal");

                    b.HasIndex("IdUsuarioExclusao");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("EnderecoNotaFiscal", (string)null);
                });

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

                    // Same history pattern: one row per inclusion, told apart by DataInclusao.
                    b.HasKey("IdEndereco", "IdPessoa", "DataInclusao")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdPessoa");

                    b.HasIndex("IdUsuarioExclusao");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("EnderecoPessoa", (string)null);
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Entrega", b =>
                {
                    b.Property<int>("IdEntrega")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idEntrega");

                    b.Property<DateTime?>("DataPrevista")
                        .HasColumnType("datetime")
                        .HasColumnName("dataPrevista");

                    b.Property<int?>("IdRota")
                        .HasColumnType("int(11)")
                        .HasColumnName("idRota");

                    b.Property<int?>("Ordem")
                        .HasColumnType("int(11)")
                        .HasColumnName("ordem");

                    b.HasKey("IdEntrega")
                        .HasName("PRIMARY");

                    b.HasIndex("IdRota");

                    b.ToTable("Entrega", (string)null);
                });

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

                    // Quantities keep two decimal places; a value with more decimals is rounded by
                    // the database when stored.
                    b.Property<decimal?>("Quantidade")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)")
                        .HasColumnName("quantidade");

                    b.HasKey("IdItem")
                        .HasName("PRIMARY");

                    b.HasIndex("IdNotaFiscal");

                    b.ToTable("Item", (string)null);
                });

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

                    // A blob caps the binary payload at 64 KB per message.
                    b.Property<byte[]>("ValorBinario")
                        .HasColumnType("blob")
                        .HasColumnName("valorBinario");

                    // Text messages are limited to 4000 characters. With utf8mb4 this can reach
                    // 16000 bytes, which counts toward the row size limit.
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

                    b.Property<bool?>("Excluida")
                        .HasColumnType("tinyint(1)")
                        .HasColumnName("excluida");

                    b.Property<DateTime?>("LidaEm")
                        .HasColumnType("datetime")
                        .HasColumnName("lidaEm");

                    // No date in this key, so each message has at most one row per user.
                    b.HasKey("IdMensagem", "IdUsuario")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0 });

                    b.HasIndex("IdUsuario");

                    b.ToTable("MensagemUsuario", (string)null);
                });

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

                    // This entry mirrors the column the migration adds. IsRequired here matches
                    // nullable: false there, and a change to one without the other makes the next
                    // generated migration alter the column.
                    b.Property<string>("Estabelecimento")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("estabelecimento");

                    b.Property<int?>("IdEntrega")
                        .HasColumnType("int(11)")
                        .HasColumnName("idEntrega");

                    b.Property<string>("Numero")
                        .HasMaxLength(50)
                        .HasColumnType("varchar(50)")
                        .HasColumnName("numero");

                    // Gross weight is a whole number; no unit or scale appears in this mapping.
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

            modelBuilder.Entity("TransportadoraWeb.Models.Papel", b =>
                {
                    // No ValueGeneratedOnAdd, so the application must supply the id on insert; the
                    // database does not generate it.
                    b.Property<int>("IdPapel")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPapel");

                    b.Property<string>("Codigo")
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("codigo");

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

                    b.HasKey("IdPapel")
                        .HasName("PRIMARY");

                    b.HasIndex("IdTipoPessoa");

                    b.ToTable("Papel", (string)null);
                });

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

                    // The property and column name are spelled this way throughout, including the
                    // index and foreign key below; renaming any of them produces a column rename.
                    b.Property<int?>("IdUsuarioExclcusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioExclcusao");

                    b.Property<int?>("IdUsuarioInclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioInclusao");

                    // One row per role assignment period; the same person and role may appear
                    // again with a later DataInclusao.
                    b.HasKey("IdPessoa", "IdPapel", "DataInclusao")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdPapel");

                    b.HasIndex("IdUsuarioExclcusao");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("PapelPessoa", (string)null);
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Parametro", b =>
                {
                    // The id must be supplied on insert. The column name keeps its capital I,
                    // unlike the other id columns.
                    b.Property<int>("IdParametro")
                        .HasColumnType("int(11)")
                        .HasColumnName("IdParametro");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(100)
                        .HasColumnType("varchar(100)")
                        .HasColumnName("nome");

                    b.Property<string>("Valor")
                        .HasMaxLength(2000)
                        .HasColumnType("varchar(2000)")
                        .HasColumnName("valor");

                    b.HasKey("IdParametro")
                        .HasName("PRIMARY");

                    b.ToTable("Parametro", (string)null);
                });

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

                    // One row per inclusion of a feature in a profile, keyed by inclusion time.
                    b.HasKey("IdPerfil", "IdFuncionalidade", "DataInclusao")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdFuncionalidade");

                    b.HasIndex("IdUsuarioExclusao");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("PerfilFuncionalidade", (string)null);
                });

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

                    // One row per inclusion of a user in a profile, keyed by inclusion time.
                    b.HasKey("IdPerfil", "IdUsuario", "DataInclusao")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdUsuario");

                    b.HasIndex("IdUsuarioExclusao");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("PerfilUsuario", (string)null);
                });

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

                    // The column name contains a non-ASCII character and must be matched exactly
                    // by any hand-written SQL.
                    b.Property<DateTime?>("DataAlteracao")
                        .HasColumnType("datetime")
                        .HasColumnName("dataAlteração");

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

                    // MediumBlob holds up to 16 MB, while the blob columns used elsewhere hold up
                    // to 64 KB.
                    b.Property<byte[]>("Imagem")
                        .HasColumnType("MediumBlob")
                        .HasColumnName("imagem");

                    b.Property<string>("Nome")
                        .IsRequired()
                        .HasMaxLength(255)
                        .HasColumnType("varchar(255)")
                        .HasColumnName("nome");

                    // Nome is the only required text column on Pessoa; code, nickname and image
                    // may be absent.
                    b.HasKey("IdPessoa")
                        .HasName("PRIMARY");

                    b.HasIndex("IdTipoPessoa");

                    b.HasIndex("IdUsuarioCriacao");

                    b.HasIndex("IdUsuarioExclusao");

                    b.ToTable("Pessoa", (string)null);
                });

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

                    // The link between collaborator and company is keyed by both people and the
                    // inclusion time, so the pair may repeat over time.
                    b.HasKey("IdPessoaColaborador", "IdPessoaEmpresa", "DataInclusao")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdPapel");

                    b.HasIndex("IdPessoaEmpresa");

                    b.HasIndex("IdUsuarioExclusao");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("PessoaPessoa", (string)null);
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Rotum", b =>
                {
                    b.Property<int>("IdRota")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idRota");

                    b.Property<DateTime?>("DataPrevista")
                        .HasColumnType("datetime")
                        .HasColumnName("dataPrevista");

                    b.Property<int?>("IdPessoaEmpresa")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoaEmpresa");

                    b.Property<int?>("IdPessoaMotorista")
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoaMotorista");

                    b.Property<int?>("IdVeiculo")
                        .HasColumnType("int(11)")
                        .HasColumnName("idVeiculo");

                    b.HasKey("IdRota")
                        .HasName("PRIMARY");

                    b.HasIndex("IdPessoaEmpresa");

                    b.HasIndex("IdPessoaMotorista");

                    b.HasIndex("IdVeiculo");

                    // The table name is given without the null schema argument used elsewhere.
                    // Entity and table names differ (Rotum and Rota), so queries on the class hit
                    // the Rota table.
                    b.ToTable("Rota");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Situacao", b =>
                {
                    b.Property<int>("IdSituacao")
                        .ValueGeneratedOnAdd()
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

                    b.Property<string>("Comentario")
                        .HasMaxLength(2000)
                        .HasColumnType("varchar(2000)")
                        .HasColumnName("comentario");

                    b.Property<DateTime?>("DataFim")
                        .HasColumnType("datetime")
                        .HasColumnName("dataFim");

                    b.Property<int?>("IdUsuarioInclusao")
                        .HasColumnType("int(11)")
                        .HasColumnName("idUsuarioInclusao");

                    // Status history: each status start is its own row, and DataFim closes it.
                    b.HasKey("IdSituacao", "IdAgendamentoEntrada", "DataInicio")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdAgendamentoEntrada");

                    b.HasIndex("IdUsuarioInclusao");

                    // Like Rota, this table mapping is written without the schema argument.
                    b.ToTable("SituacaoAgendamentoEntrada");
                });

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

                    // Delivery status history keyed by status, delivery and start time; a status
                    // can recur for the same delivery at a different start.
                    b.HasKey("IdSituacao", "IdEntrega", "DataInicio")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdEntrega");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("SituacaoEntrega", (string)null);
                });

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

                    // Invoice status history keyed by status, invoice and start time.
                    b.HasKey("IdSituacao", "IdNotaFiscal", "DataInicio")
                        .HasName("PRIMARY")
                        .HasAnnotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });

                    b.HasIndex("IdNotaFiscal");

                    b.HasIndex("IdUsuarioInclusao");

                    b.ToTable("SituacaoNotaFiscal", (string)null);
                });

            modelBuilder.Entity("TransportadoraWeb.Models.TipoContato", b =>
                {
                    // Lookup table whose ids are supplied by the caller, not generated.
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

            modelBuilder.Entity("TransportadoraWeb.Models.TipoConversa", b =>
                {
                    // Ids are supplied explicitly on insert.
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

            modelBuilder.Entity("TransportadoraWeb.Models.TipoDocumento", b =>
                {
                    // Ids are supplied explicitly on insert.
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

            modelBuilder.Entity("TransportadoraWeb.Models.TipoMensagem", b =>
                {
                    // Ids are supplied explicitly on insert.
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

            modelBuilder.Entity("TransportadoraWeb.Models.TipoPessoa", b =>
                {
                    // Ids are supplied explicitly on insert.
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

            modelBuilder.Entity("TransportadoraWeb.Models.TipoVeiculo", b =>
                {
                    // Ids are supplied explicitly on insert.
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

            modelBuilder.Entity("TransportadoraWeb.Models.Topico", b =>
                {
                    // Ids are supplied explicitly on insert.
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

                    // A blob caps the user image at 64 KB, smaller than the person image column.
                    b.Property<byte[]>("Imagem")
                        .HasColumnType("blob")
                        .HasColumnName("imagem");

                    // Login is required, but no unique index is declared here, so duplicate logins
                    // are not rejected by the schema.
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

                    // Password column of 255 characters; nothing in this mapping transforms its
                    // value.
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

            modelBuilder.Entity("TransportadoraWeb.Models.Veiculo", b =>
                {
                    b.Property<int>("IdVeiculo")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int(11)")
                        .HasColumnName("idVeiculo");

                    // The year is stored as text of at most 10 characters, not as a number.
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

                    // ValueGeneratedOnAdd with HasDefaultValue(false) lets the database supply
                    // false on insert. A false set in code equals the CLR default, so EF omits it
                    // and the database default applies.
                    b.Property<bool>("Fechado")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false)
                        .HasColumnName("fechado");

                    // The CLR type is int? but IsRequired makes the column NOT NULL, so a Veiculo
                    // saved with this null fails at the database.
                    b.Property<int?>("IdPessoaEmpresa")
                        .IsRequired()
                        .HasColumnType("int(11)")
                        .HasColumnName("idPessoaEmpresa");

                    // Nullable in code but required in the schema, like IdPessoaEmpresa; inserts
                    // need a real vehicle type id.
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

                    b.Property<string>("Placa")
                        .IsRequired()
                        .HasMaxLength(10)
                        .HasColumnType("varchar(10)")
                        .HasColumnName("placa");

                    // Same pattern as Fechado: an unset flag is left to the database default of
                    // false.
                    b.Property<bool>("Refrigerado")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("tinyint(1)")
                        .HasDefaultValue(false)
                        .HasColumnName("refrigerado");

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

            // Relationships follow the property definitions. Constraint names are fixed, so
            // renaming one here yields a drop-and-add in the next migration.
            modelBuilder.Entity("TransportadoraWeb.Models.AgendamentoEntrada", b =>
                {
                    // Optional relationships carry no OnDelete here, so EF Core's default for
                    // optional keys applies rather than cascade.
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaEmpresaNavigation")
                        .WithMany("AgendamentoEntradaIdPessoaEmpresaNavigations")
                        .HasForeignKey("IdPessoaEmpresa")
                        .HasConstraintName("R_106");

                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaMotoristaNavigation")
                        .WithMany("AgendamentoEntradaIdPessoaMotoristaNavigations")
                        .HasForeignKey("IdPessoaMotorista")
                        .HasConstraintName("R_105");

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
                    b.HasOne("TransportadoraWeb.Models.Usuario", "IdUsuarioAlteracaoNavigation")
                        .WithMany("Auditoria")
                        .HasForeignKey("IdUsuarioAlteracao")
                        .HasConstraintName("R_75");

                    b.Navigation("IdUsuarioAlteracaoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Contato", b =>
                {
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
                    // Required relationship: a participant row cannot exist without its
                    // conversation.
                    b.HasOne("TransportadoraWeb.Models.Conversa", "IdConversaNavigation")
                        .WithMany("ConversaPessoas")
                        .HasForeignKey("IdConversa")
                        .IsRequired()
                        .HasConstraintName("R_61");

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
                    // Both ends of the link are required, so a row must reference an existing
                    // address and invoice.
                    b.HasOne("TransportadoraWeb.Models.Endereco", "IdEnderecoNavigation")
                        .WithMany("EnderecoNotaFiscals")
                        .HasForeignKey("IdEndereco")
                        .IsRequired()
                        .HasConstraintName("R_114");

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
                    b.HasOne("TransportadoraWeb.Models.Endereco", "IdEnderecoNavigation")
                        .WithMany("EnderecoPessoas")
                        .HasForeignKey("IdEndereco")
                        .IsRequired()
                        .HasConstraintName("R_109");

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
                    // A delivery's route is optional, so deliveries can exist unassigned.
                    b.HasOne("TransportadoraWeb.Models.Rotum", "IdRotaNavigation")
                        .WithMany("Entregas")
                        .HasForeignKey("IdRota")
                        .HasConstraintName("R_21");

                    b.Navigation("IdRotaNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Item", b =>
                {
                    b.HasOne("TransportadoraWeb.Models.NotaFiscal", "IdNotaFiscalNavigation")
                        .WithMany("Items")
                        .HasForeignKey("IdNotaFiscal")
                        .HasConstraintName("R_23");

                    b.Navigation("IdNotaFiscalNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Mensagem", b =>
                {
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
                    // Invoices link to a delivery optionally; an invoice may exist before it is
                    // assigned.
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

                    // The foreign key uses the same spelling as the property and column it refers
                    // to.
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
                    b.HasOne("TransportadoraWeb.Models.Funcionalidade", "IdFuncionalidadeNavigation")
                        .WithMany("PerfilFuncionalidades")
                        .HasForeignKey("IdFuncionalidade")
                        .IsRequired()
                        .HasConstraintName("R_6");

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
                    b.HasOne("TransportadoraWeb.Models.Perfil", "IdPerfilNavigation")
                        .WithMany("PerfilUsuarios")
                        .HasForeignKey("IdPerfil")
                        .IsRequired()
                        .HasConstraintName("R_3");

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
                    b.HasOne("TransportadoraWeb.Models.Papel", "IdPapelNavigation")
                        .WithMany("PessoaPessoas")
                        .HasForeignKey("IdPapel")
                        .HasConstraintName("R_131");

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
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaEmpresaNavigation")
                        .WithMany("RotumIdPessoaEmpresaNavigations")
                        .HasForeignKey("IdPessoaEmpresa")
                        .HasConstraintName("R_55");

                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaMotoristaNavigation")
                        .WithMany("RotumIdPessoaMotoristaNavigations")
                        .HasForeignKey("IdPessoaMotorista")
                        .HasConstraintName("R_96");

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
                    b.HasOne("TransportadoraWeb.Models.Topico", "IdTopicoNavigation")
                        .WithMany("Situacaos")
                        .HasForeignKey("IdTopico")
                        .HasConstraintName("R_35");

                    b.Navigation("IdTopicoNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.SituacaoAgendamentoEntrada", b =>
                {
                    b.HasOne("TransportadoraWeb.Models.AgendamentoEntrada", "IdAgendamentoEntradaNavigation")
                        .WithMany("SituacaoAgendamentoEntrada")
                        .HasForeignKey("IdAgendamentoEntrada")
                        .IsRequired()
                        .HasConstraintName("R_133");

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
                    b.HasOne("TransportadoraWeb.Models.TipoPessoa", "IdTipoPessoaNavigation")
                        .WithMany("TipoDocumentos")
                        .HasForeignKey("IdTipoPessoa")
                        .HasConstraintName("R_97");

                    b.Navigation("IdTipoPessoaNavigation");
                });

            modelBuilder.Entity("TransportadoraWeb.Models.Usuario", b =>
                {
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaNavigation")
                        .WithMany("Usuarios")
                        .HasForeignKey("IdPessoa")
                        .HasConstraintName("R_130");

                    // Self-references on Usuario: a user records which user created or removed it.
                    // Both are optional, so the first user can have none.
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
                    // Cascade delete: deleting a Pessoa deletes the vehicles that reference it as
                    // owner company.
                    b.HasOne("TransportadoraWeb.Models.Pessoa", "IdPessoaEmpresaNavigation")
                        .WithMany("Veiculos")
                        .HasForeignKey("IdPessoaEmpresa")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("R_101");

                    // Cascade delete: deleting a TipoVeiculo deletes every vehicle of that type.
                    b.HasOne("TransportadoraWeb.Models.TipoVeiculo", "IdTipoVeiculoNavigation")
                        .WithMany("Veiculos")
                        .HasForeignKey("IdTipoVeiculo")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired()
                        .HasConstraintName("R_48");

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

            // Collection navigations are listed separately from the relationships that define
            // them. They only name the inverse side, so removing one here without changing the
            // model causes a snapshot diff.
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

            // Pessoa is referenced from many tables, and several of them reference it twice
            // (company and driver, collaborator and company), hence the paired collections.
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

            // Every audit column that points at a user gives Usuario an inverse collection, which
            // is why this list is long.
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
                    // The collection on Veiculo is named Rota while the entity is Rotum; the name
                    // must match the model property exactly.
                    b.Navigation("Rota");
                });
#pragma warning restore 612, 618
        }
    }
}
