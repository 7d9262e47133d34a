/*
 * Creates the whole relational schema on MySQL in a single Up pass, and its steps run strictly in
 * the written order. It first sets the database character set. It then creates each table with its
 * columns, its primary key and only those foreign keys whose principal table already exists. Next
 * it adds the secondary indexes, and last it adds the remaining foreign keys once every table is
 * present. Single-key tables hold the records, while link tables use composite keys, most of which
 * include a datetime so one pairing can be stored more than once over time. Up inserts no rows.
 */
using System;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

namespace TransportadoraWeb.Migrations
{
    /// <inheritdoc />
    public partial class Inicial : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The database, every table and every text column default to utf8mb4, so accented names
            // and values are stored as they are.
            migrationBuilder.AlterDatabase()
                .Annotation("MySql:CharSet", "utf8mb4");

            // Tables are created parent before child, so each foreign key declared inside a
            // CreateTable points at a table that already exists. The identity annotation makes a
            // key AUTO_INCREMENT; it is on the 16 keys the model generates on insert. The lookup
            // tables (the Tipo* tables, Papel, Situacao, Topico) have none: the seed sets their ids.
            migrationBuilder.CreateTable(
                name: "Funcionalidade",
                columns: table => new
                {
                    idFuncionalidade = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    codigo = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    descricao = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    nome = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    // MySQL names every primary key PRIMARY whatever name is passed, which is why
                    // each table here uses that same name. With the identity annotation, an insert
                    // that omits idFuncionalidade or passes NULL gets the next counter value. An
                    // explicit value is stored as given and, if higher, moves the counter past it.
                    // PerfilFuncionalidade points at this table through R_6, so a row here cannot
                    // be removed while a PerfilFuncionalidade row names it.
                    table.PrimaryKey("PRIMARY", x => x.idFuncionalidade);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // idTipoContato has no value generation, so each insert must carry its own id, and a
            // second row with an id already present fails as a duplicate key. Contato refers to
            // this table inline through R_83, so the table must exist before Contato is created,
            // and a row cannot be deleted while any Contato still names it.
            migrationBuilder.CreateTable(
                name: "TipoContato",
                columns: table => new
                {
                    idTipoContato = table.Column<int>(type: "int(11)", nullable: false),
                    descricao = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    nome = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    // int(11) is MySQL's 4-byte signed int; the 11 is only a display width, so an
                    // id can go up to 2,147,483,647 whatever width is shown.
                    table.PrimaryKey("PRIMARY", x => x.idTipoContato);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Conversa refers to this table inline through R_12, which is why it is created ahead
            // of Conversa. Its ids must be supplied on insert. Its descricao allows up to 1000
            // characters, where TipoVeiculo and Topico allow 255.
            migrationBuilder.CreateTable(
                name: "TipoConversa",
                columns: table => new
                {
                    idTipoConversa = table.Column<int>(type: "int(11)", nullable: false),
                    descricao = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    nome = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idTipoConversa);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Mensagem refers here through R_20, and Mensagem's idTipoMensagem is nullable, so a
            // message row may have no type; when it has one, the id must already be a row of this
            // table.
            migrationBuilder.CreateTable(
                name: "TipoMensagem",
                columns: table => new
                {
                    idTipoMensagem = table.Column<int>(type: "int(11)", nullable: false),
                    descricao = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    nome = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idTipoMensagem);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Three tables point at TipoPessoa inside their own CreateTable calls: Papel (R_121),
            // TipoDocumento (R_97) and Pessoa (R_63). It therefore has to stay ahead of all three;
            // moving it later would make those CREATE TABLE statements fail because the referenced
            // table would not yet exist.
            migrationBuilder.CreateTable(
                name: "TipoPessoa",
                columns: table => new
                {
                    idTipoPessoa = table.Column<int>(type: "int(11)", nullable: false),
                    descricao = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    nome = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idTipoPessoa);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Unlike the other Tipo tables, nome here is varchar(50) and descricao varchar(255).
            // Under MySQL strict mode a 60-character nome is rejected; without strict mode it is
            // cut to 50 characters with a warning. Veiculo refers here inline through R_48.
            migrationBuilder.CreateTable(
                name: "TipoVeiculo",
                columns: table => new
                {
                    idTipoVeiculo = table.Column<int>(type: "int(11)", nullable: false),
                    descricao = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    nome = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idTipoVeiculo);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Topico has the same narrower widths as TipoVeiculo and, like the Tipo tables, no
            // generated key. Situacao points at it through R_35, so Topico has to be created
            // first.
            migrationBuilder.CreateTable(
                name: "Topico",
                columns: table => new
                {
                    idTopico = table.Column<int>(type: "int(11)", nullable: false),
                    descricao = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    nome = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idTopico);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Papel is both a lookup table and a child: its id is supplied on insert, and its
            // idTipoPessoa must match a TipoPessoa row whenever it is not NULL. PapelPessoa (R_46)
            // and PessoaPessoa (R_131) refer to it in turn.
            migrationBuilder.CreateTable(
                name: "Papel",
                columns: table => new
                {
                    idPapel = table.Column<int>(type: "int(11)", nullable: false),
                    idTipoPessoa = table.Column<int>(type: "int(11)", nullable: true),
                    descricao = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    nome = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idPapel);
                    // No onDelete or onUpdate is passed here or in any other foreign key of Up, so
                    // EF Core uses NoAction, which InnoDB, MySQL's default engine, treats as
                    // RESTRICT. Deleting a TipoPessoa row, or changing its id, fails while a Papel
                    // row refers to it, and nothing cascades. A NULL idTipoPessoa is not checked
                    // at all.
                    table.ForeignKey(
                        name: "R_121",
                        column: x => x.idTipoPessoa,
                        principalTable: "TipoPessoa",
                        principalColumn: "idTipoPessoa");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Shaped like Papel: an id supplied on insert, a nullable name and description, and an
            // optional idTipoPessoa checked against TipoPessoa by R_97. Documento refers to this
            // table inline through R_88, so TipoDocumento must come before Documento.
            migrationBuilder.CreateTable(
                name: "TipoDocumento",
                columns: table => new
                {
                    idTipoDocumento = table.Column<int>(type: "int(11)", nullable: false),
                    idTipoPessoa = table.Column<int>(type: "int(11)", nullable: true),
                    descricao = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    nome = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idTipoDocumento);
                    table.ForeignKey(
                        name: "R_97",
                        column: x => x.idTipoPessoa,
                        principalTable: "TipoPessoa",
                        principalColumn: "idTipoPessoa");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Situacao has descricao but no nome column, unlike the other lookup tables. Three
            // history tables share its rows through R_132, R_40 and R_41:
            // SituacaoAgendamentoEntrada, SituacaoEntrega and SituacaoNotaFiscal. A Situacao row
            // therefore cannot be removed while any of them names it.
            migrationBuilder.CreateTable(
                name: "Situacao",
                columns: table => new
                {
                    idSituacao = table.Column<int>(type: "int(11)", nullable: false),
                    idTopico = table.Column<int>(type: "int(11)", nullable: true),
                    descricao = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idSituacao);
                    table.ForeignKey(
                        name: "R_35",
                        column: x => x.idTopico,
                        principalTable: "Topico",
                        principalColumn: "idTopico");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // None of its four id columns gets a constraint here, because Pessoa and Usuario are
            // created later. R_104, R_105, R_106 and R_108 are added at the end of Up instead.
            // dataEntrega is a date with no time of day, while the other three dates are datetime
            // values.
            migrationBuilder.CreateTable(
                name: "AgendamentoEntrada",
                columns: table => new
                {
                    idAgendamentoEntrada = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idPessoaEmpresa = table.Column<int>(type: "int(11)", nullable: true),
                    idPessoaMotorista = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioCriacao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    dataChegadaPrevista = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataCriacao = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataEntrega = table.Column<DateOnly>(type: "date", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idAgendamentoEntrada);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Auditoria's only link is idUsuarioAlteracao, checked by R_75 once Usuario exists.
            // tabela and coluna are free text, not foreign keys. valorAntigo and valorNovo are
            // varchar(255), so whatever is stored there is text of at most 255 characters, and a
            // longer string is rejected under strict mode or cut otherwise.
            migrationBuilder.CreateTable(
                name: "Auditoria",
                columns: table => new
                {
                    idAuditoria = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idUsuarioAlteracao = table.Column<int>(type: "int(11)", nullable: true),
                    coluna = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    dataAlteracao = table.Column<DateTime>(type: "datetime", nullable: true),
                    tabela = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    valorAntigo = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    valorNovo = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idAuditoria);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // contato and nome are the only NOT NULL columns besides the key, so an insert without
            // either fails. R_83 to TipoContato is declared inline. idPessoa and the two user
            // columns get R_84, R_85 and R_86 only at the end, after Pessoa and Usuario exist.
            migrationBuilder.CreateTable(
                name: "Contato",
                columns: table => new
                {
                    idContato = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idPessoa = table.Column<int>(type: "int(11)", nullable: true),
                    idTipoContato = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioCriacao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    contato = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    dataCriacao = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true),
                    nome = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idContato);
                    table.ForeignKey(
                        name: "R_83",
                        column: x => x.idTipoContato,
                        principalTable: "TipoContato",
                        principalColumn: "idTipoContato");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Only R_12 is inline. idEntrega points at Entrega, created later, and idUsuarioInicio
            // and idUsuarioFim point at Usuario, so R_17, R_76 and R_77 are added after all
            // tables. Every column besides the key is nullable, so a Conversa row can be inserted
            // with nothing but its generated key.
            migrationBuilder.CreateTable(
                name: "Conversa",
                columns: table => new
                {
                    idConversa = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idEntrega = table.Column<int>(type: "int(11)", nullable: true),
                    idTipoConversa = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioFim = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioInicio = table.Column<int>(type: "int(11)", nullable: true),
                    dataFim = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataInicio = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idConversa);
                    table.ForeignKey(
                        name: "R_12",
                        column: x => x.idTipoConversa,
                        principalTable: "TipoConversa",
                        principalColumn: "idTipoConversa");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Pairs a Conversa with a Pessoa, with a start and an end time for each pairing. It
            // has no generated key, so every insert supplies idConversa, idPessoa and dataInicio
            // itself.
            migrationBuilder.CreateTable(
                name: "ConversaPessoa",
                columns: table => new
                {
                    idConversa = table.Column<int>(type: "int(11)", nullable: false),
                    idPessoa = table.Column<int>(type: "int(11)", nullable: false),
                    dataInicio = table.Column<DateTime>(type: "datetime", nullable: false),
                    dataFim = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    // The key includes dataInicio, so the same Pessoa can be paired with the same
                    // Conversa again as a new row. A MySQL datetime with no fractional digits
                    // keeps whole seconds and rounds the rest. Inserts for conversation 5 and
                    // person 9 stamped 10:00:00.1 and 10:00:00.3 both store 10:00:00, so the
                    // second fails as a duplicate. The prefix-length list has one zero per key
                    // column, so no column is indexed by a prefix.
                    table.PrimaryKey("PRIMARY", x => new { x.idConversa, x.idPessoa, x.dataInicio })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    // Only idConversa is checked here; idPessoa is checked by R_135, added after
                    // Pessoa is created. idConversa also leads the primary key, which is why it
                    // gets no separate IX index below.
                    table.ForeignKey(
                        name: "R_61",
                        column: x => x.idConversa,
                        principalTable: "Conversa",
                        principalColumn: "idConversa");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // codigo is required (varchar(50) NOT NULL), while dataEmissao and orgaoEmissor are
            // optional. R_88 to TipoDocumento is inline. idPessoa and the two user columns are
            // checked by R_89, R_90 and R_91, added at the end.
            migrationBuilder.CreateTable(
                name: "Documento",
                columns: table => new
                {
                    idDocumento = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idPessoa = table.Column<int>(type: "int(11)", nullable: true),
                    idTipoDocumento = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioCriacao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    codigo = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    dataCriacao = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataEmissao = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true),
                    orgaoEmissor = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idDocumento);
                    table.ForeignKey(
                        name: "R_88",
                        column: x => x.idTipoDocumento,
                        principalTable: "TipoDocumento",
                        principalColumn: "idTipoDocumento");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Endereco has no column pointing at Pessoa or NotaFiscal; an address is tied to them
            // only through EnderecoPessoa and EnderecoNotaFiscal rows. logradouro, numero, bairro,
            // cidade, uf, pais and cep are NOT NULL, so an insert missing any of them fails.
            // numero is an int, so a value such as "12A" cannot be stored there, and cep holds at
            // most 9 characters.
            migrationBuilder.CreateTable(
                name: "Endereco",
                columns: table => new
                {
                    idEndereco = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idUsuarioCriacao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    bairro = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    cep = table.Column<string>(type: "varchar(9)", maxLength: 9, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    cidade = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    complemento = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    dataCriacao = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true),
                    descricao = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    logradouro = table.Column<string>(type: "varchar(1000)", maxLength: 1000, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    numero = table.Column<int>(type: "int(11)", nullable: false),
                    pais = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    referencia = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    uf = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idEndereco);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each row pairs an Endereco with a NotaFiscal from dataInclusao on. The table is
            // created before NotaFiscal, so only R_114 to Endereco is inline. idNotaFiscal is
            // checked by R_116, and the two user columns by R_119 and R_120, all at the end.
            migrationBuilder.CreateTable(
                name: "EnderecoNotaFiscal",
                columns: table => new
                {
                    idEndereco = table.Column<int>(type: "int(11)", nullable: false),
                    idNotaFiscal = table.Column<int>(type: "int(11)", nullable: false),
                    dataInclusao = table.Column<DateTime>(type: "datetime", nullable: false),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioInclusao = table.Column<int>(type: "int(11)", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    // As in the other dated link tables, dataInclusao is part of the key. Pairing
                    // Endereco 3 with NotaFiscal 8 a second time is therefore a new row, provided
                    // its dataInclusao differs by at least a second after MySQL's rounding.
                    table.PrimaryKey("PRIMARY", x => new { x.idEndereco, x.idNotaFiscal, x.dataInclusao })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    // R_114 can be inline because Endereco was created just before. Its column
                    // leads the primary key, so InnoDB can use that key for the check, and no IX
                    // index is made for idEndereco.
                    table.ForeignKey(
                        name: "R_114",
                        column: x => x.idEndereco,
                        principalTable: "Endereco",
                        principalColumn: "idEndereco");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Same layout as EnderecoNotaFiscal, with idPessoa in place of idNotaFiscal. R_109 to
            // Endereco is inline, while idPessoa and the user columns get R_110, R_111 and R_112
            // once Pessoa and Usuario exist.
            migrationBuilder.CreateTable(
                name: "EnderecoPessoa",
                columns: table => new
                {
                    idEndereco = table.Column<int>(type: "int(11)", nullable: false),
                    idPessoa = table.Column<int>(type: "int(11)", nullable: false),
                    dataInclusao = table.Column<DateTime>(type: "datetime", nullable: false),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioInclusao = table.Column<int>(type: "int(11)", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    // Lookups by idEndereco use this primary key directly because that column
                    // leads it; lookups by idPessoa rely on IX_EnderecoPessoa_idPessoa instead.
                    table.PrimaryKey("PRIMARY", x => new { x.idEndereco, x.idPessoa, x.dataInclusao })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    table.ForeignKey(
                        name: "R_109",
                        column: x => x.idEndereco,
                        principalTable: "Endereco",
                        principalColumn: "idEndereco");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Entrega carries only a Rota and a position. idRota will point at Rota, the last
            // table created, so its check R_21 is added at the end. ordem is a nullable int with
            // no unique index, so two Entrega rows of one Rota may share a position or have none.
            migrationBuilder.CreateTable(
                name: "Entrega",
                columns: table => new
                {
                    idEntrega = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idRota = table.Column<int>(type: "int(11)", nullable: true),
                    ordem = table.Column<int>(type: "int(11)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idEntrega);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // R_22 to Entrega is inline because Entrega already exists. numero, serie and both
            // codigo columns are varchar(50) text rather than numbers, so leading zeros are kept
            // as typed. pesoBrutoTotal is a whole-number int, so a fractional weight cannot be
            // stored.
            migrationBuilder.CreateTable(
                name: "NotaFiscal",
                columns: table => new
                {
                    idNotaFiscal = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idEntrega = table.Column<int>(type: "int(11)", nullable: true),
                    codigoCliente = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    codigoTransportadora = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    dataIntegracao = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataSaida = table.Column<DateTime>(type: "datetime", nullable: true),
                    numero = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    pesoBrutoTotal = table.Column<int>(type: "int(11)", nullable: true),
                    serie = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idNotaFiscal);
                    table.ForeignKey(
                        name: "R_22",
                        column: x => x.idEntrega,
                        principalTable: "Entrega",
                        principalColumn: "idEntrega");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // quantidade is decimal(18,2): up to 16 digits before the point and 2 after. MySQL
            // rounds extra decimals, so 2.345 is stored as 2.35 and 1.004 as 1.00. R_23 ties an
            // Item to a NotaFiscal only when idNotaFiscal is set; a NULL leaves it unattached.
            migrationBuilder.CreateTable(
                name: "Item",
                columns: table => new
                {
                    idItem = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idNotaFiscal = table.Column<int>(type: "int(11)", nullable: true),
                    descricao = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    quantidade = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idItem);
                    table.ForeignKey(
                        name: "R_23",
                        column: x => x.idNotaFiscal,
                        principalTable: "NotaFiscal",
                        principalColumn: "idNotaFiscal");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Both inline checks are possible because TipoMensagem and Conversa already exist; the
            // creator and remover columns get R_10 and R_78 later. valorTexto holds up to 4000
            // characters. valorBinario is a BLOB, which MySQL caps at 65,535 bytes, so larger
            // content fails under strict mode. dataSincronizacao is a date with no time part.
            migrationBuilder.CreateTable(
                name: "Mensagem",
                columns: table => new
                {
                    idMensagem = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idConversa = table.Column<int>(type: "int(11)", nullable: true),
                    idTipoMensagem = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioCriacao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    dataCriacao = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataSincronizacao = table.Column<DateOnly>(type: "date", nullable: true),
                    valorBinario = table.Column<byte[]>(type: "blob", nullable: true),
                    valorTexto = table.Column<string>(type: "varchar(4000)", maxLength: 4000, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idMensagem);
                    table.ForeignKey(
                        name: "R_20",
                        column: x => x.idTipoMensagem,
                        principalTable: "TipoMensagem",
                        principalColumn: "idTipoMensagem");
                    table.ForeignKey(
                        name: "R_79",
                        column: x => x.idConversa,
                        principalTable: "Conversa",
                        principalColumn: "idConversa");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // The key is just (idMensagem, idUsuario), with no date, so there is at most one row
            // per message and user. A second insert for message 12 and user 4 fails as a
            // duplicate, and a change to that pair has to be an update. excluida, entregueEm and
            // lidaEm are all nullable, so a row may exist before any of them is set.
            migrationBuilder.CreateTable(
                name: "MensagemUsuario",
                columns: table => new
                {
                    idMensagem = table.Column<int>(type: "int(11)", nullable: false),
                    idUsuario = table.Column<int>(type: "int(11)", nullable: false),
                    entregueEm = table.Column<DateTime>(type: "datetime", nullable: true),
                    excluida = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    lidaEm = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    // With two key columns, the prefix-length list has two zeros. idMensagem leads
                    // the key and is checked by R_98 here; idUsuario gets its own index and is
                    // checked by R_136 at the end.
                    table.PrimaryKey("PRIMARY", x => new { x.idMensagem, x.idUsuario })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0 });
                    table.ForeignKey(
                        name: "R_98",
                        column: x => x.idMensagem,
                        principalTable: "Mensagem",
                        principalColumn: "idMensagem");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // The column is spelled idUsuarioExclcusao, and the same spelling is used by
            // IX_PapelPessoa_idUsuarioExclcusao and by R_82. Renaming it means changing the
            // column, the index and the foreign key together. Only R_46 to Papel is inline;
            // idPessoa is checked by R_45 later.
            migrationBuilder.CreateTable(
                name: "PapelPessoa",
                columns: table => new
                {
                    idPessoa = table.Column<int>(type: "int(11)", nullable: false),
                    idPapel = table.Column<int>(type: "int(11)", nullable: false),
                    dataInclusao = table.Column<DateTime>(type: "datetime", nullable: false),
                    idUsuarioExclcusao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioInclusao = table.Column<int>(type: "int(11)", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    // A Pessoa may hold the same Papel in several periods, each a row with its own
                    // dataInclusao. idPessoa leads the key, so it needs no separate index for
                    // R_45.
                    table.PrimaryKey("PRIMARY", x => new { x.idPessoa, x.idPapel, x.dataInclusao })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    table.ForeignKey(
                        name: "R_46",
                        column: x => x.idPapel,
                        principalTable: "Papel",
                        principalColumn: "idPapel");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // ativo is a nullable tinyint(1), so it has three states: 1, 0 and NULL. Perfil is
            // created before Usuario, so the checks R_69 and R_72 for its user columns come at the
            // end.
            migrationBuilder.CreateTable(
                name: "Perfil",
                columns: table => new
                {
                    idPerfil = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idUsuarioCriacao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    ativo = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    dataCriacao = table.Column<DateTime>(type: "datetime", nullable: true),
                    descricao = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    nome = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idPerfil);
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Both main checks, R_5 to Perfil and R_6 to Funcionalidade, are inline because both
            // tables already exist. Only the user columns wait for R_73 and R_74.
            migrationBuilder.CreateTable(
                name: "PerfilFuncionalidade",
                columns: table => new
                {
                    idPerfil = table.Column<int>(type: "int(11)", nullable: false),
                    idFuncionalidade = table.Column<int>(type: "int(11)", nullable: false),
                    dataInclusao = table.Column<DateTime>(type: "datetime", nullable: false),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioInclusao = table.Column<int>(type: "int(11)", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    // idPerfil leads the key and serves the R_5 check, while idFuncionalidade gets
                    // IX_PerfilFuncionalidade_idFuncionalidade. Pairing the same Funcionalidade
                    // with a Perfil again is a new row with a different dataInclusao.
                    table.PrimaryKey("PRIMARY", x => new { x.idPerfil, x.idFuncionalidade, x.dataInclusao })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    table.ForeignKey(
                        name: "R_5",
                        column: x => x.idPerfil,
                        principalTable: "Perfil",
                        principalColumn: "idPerfil");
                    table.ForeignKey(
                        name: "R_6",
                        column: x => x.idFuncionalidade,
                        principalTable: "Funcionalidade",
                        principalColumn: "idFuncionalidade");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // R_3 to Perfil is inline, but idUsuario is checked only by R_4 at the end, because
            // Usuario is created after this table.
            migrationBuilder.CreateTable(
                name: "PerfilUsuario",
                columns: table => new
                {
                    idPerfil = table.Column<int>(type: "int(11)", nullable: false),
                    idUsuario = table.Column<int>(type: "int(11)", nullable: false),
                    dataInclusao = table.Column<DateTime>(type: "datetime", nullable: false),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioInclusao = table.Column<int>(type: "int(11)", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => new { x.idPerfil, x.idUsuario, x.dataInclusao })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    table.ForeignKey(
                        name: "R_3",
                        column: x => x.idPerfil,
                        principalTable: "Perfil",
                        principalColumn: "idPerfil");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // nome is the only required column besides the key. imagem is a BLOB, limited by MySQL
            // to 65,535 bytes. R_63 to TipoPessoa is inline, while the creator and remover checks
            // R_94 and R_95 must wait. Usuario refers back to Pessoa, so one of the two tables has
            // to be created without its check.
            migrationBuilder.CreateTable(
                name: "Pessoa",
                columns: table => new
                {
                    idPessoa = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idTipoPessoa = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioCriacao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    apelido = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    dataCriacao = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataOrigem = table.Column<DateTime>(type: "datetime", nullable: true),
                    imagem = table.Column<byte[]>(type: "blob", nullable: true),
                    nome = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idPessoa);
                    table.ForeignKey(
                        name: "R_63",
                        column: x => x.idTipoPessoa,
                        principalTable: "TipoPessoa",
                        principalColumn: "idTipoPessoa");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // login, nome and senha are NOT NULL, and an insert without any of them fails. Usuario
            // is the principal of most user columns in the schema, which is why most of the late
            // AddForeignKey calls point here.
            migrationBuilder.CreateTable(
                name: "Usuario",
                columns: table => new
                {
                    idUsuario = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idPessoa = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioCriacao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    dataCriacao = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true),
                    imagem = table.Column<byte[]>(type: "blob", nullable: true),
                    login = table.Column<string>(type: "varchar(50)", maxLength: 50, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    nome = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    senha = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idUsuario);
                    // Pessoa already exists, so R_130 can be declared inline. idPessoa is
                    // nullable, so a Usuario may exist without a Pessoa.
                    table.ForeignKey(
                        name: "R_130",
                        column: x => x.idPessoa,
                        principalTable: "Pessoa",
                        principalColumn: "idPessoa");
                    // A table may reference itself inside its own CREATE TABLE, so R_70 needs no
                    // later step. Because idUsuarioCriacao is nullable, the first Usuario row can
                    // be inserted with no creator, and later rows can name any existing Usuario.
                    table.ForeignKey(
                        name: "R_70",
                        column: x => x.idUsuarioCriacao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                    // Same self-reference as R_70. With NoAction, a Usuario named as another row's
                    // creator or remover cannot be deleted while that row still names it.
                    table.ForeignKey(
                        name: "R_71",
                        column: x => x.idUsuarioExclusao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Created only after Pessoa, Usuario and Papel, the tables its foreign keys point at.
            migrationBuilder.CreateTable(
                name: "PessoaPessoa",
                columns: table => new
                {
                    idPessoaColaborador = table.Column<int>(type: "int", nullable: false),
                    idPessoaEmpresa = table.Column<int>(type: "int", nullable: false),
                    dataInclusao = table.Column<DateTime>(type: "datetime", nullable: false),
                    idUsuarioInclusao = table.Column<int>(type: "int", nullable: true),
                    idUsuarioExclusao = table.Column<int>(type: "int", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true),
                    idPapel = table.Column<int>(type: "int", nullable: true)
                },
                constraints: table =>
                {
                    // The key is (idPessoaColaborador, idPessoaEmpresa, dataInclusao). These
                    // columns use type int rather than int(11), but both are the same 4-byte
                    // signed MySQL integer, the width being display only. That is why they match
                    // the int(11) columns they reference.
                    table.PrimaryKey("PRIMARY", x => new { x.idPessoaColaborador, x.idPessoaEmpresa, x.dataInclusao })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    // R_122 and R_123 both point at Pessoa, so one row links two Pessoa rows. Each
                    // column is checked on its own, and neither Pessoa can be deleted while the
                    // row names it.
                    table.ForeignKey(
                        name: "R_122",
                        column: x => x.idPessoaColaborador,
                        principalTable: "Pessoa",
                        principalColumn: "idPessoa");
                    table.ForeignKey(
                        name: "R_123",
                        column: x => x.idPessoaEmpresa,
                        principalTable: "Pessoa",
                        principalColumn: "idPessoa");
                    // R_124 and R_125 check the two user columns inline rather than later, because
                    // Usuario was created just before this table.
                    table.ForeignKey(
                        name: "R_124",
                        column: x => x.idUsuarioInclusao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                    table.ForeignKey(
                        name: "R_125",
                        column: x => x.idUsuarioExclusao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                    // idPapel is nullable too; a role that is set must be a row of Papel.
                    table.ForeignKey(
                        name: "R_131",
                        column: x => x.idPapel,
                        principalTable: "Papel",
                        principalColumn: "idPapel");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each row pairs a Situacao with an AgendamentoEntrada from dataInicio, and dataFim is
            // nullable. All three checks are inline because Situacao, AgendamentoEntrada and
            // Usuario all exist by now.
            migrationBuilder.CreateTable(
                name: "SituacaoAgendamentoEntrada",
                columns: table => new
                {
                    idSituacao = table.Column<int>(type: "int(11)", nullable: false),
                    idAgendamentoEntrada = table.Column<int>(type: "int(11)", nullable: false),
                    dataInicio = table.Column<DateTime>(type: "datetime", nullable: false),
                    idUsuarioInclusao = table.Column<int>(type: "int(11)", nullable: true),
                    dataFim = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    // idSituacao leads the key, so finding the rows of one AgendamentoEntrada uses
                    // IX_SituacaoAgendamentoEntrada_idAgendamentoEntrada rather than the primary
                    // key. The same Situacao can recur for one AgendamentoEntrada at different
                    // dataInicio values.
                    table.PrimaryKey("PRIMARY", x => new { x.idSituacao, x.idAgendamentoEntrada, x.dataInicio })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    table.ForeignKey(
                        name: "R_132",
                        column: x => x.idSituacao,
                        principalTable: "Situacao",
                        principalColumn: "idSituacao");
                    table.ForeignKey(
                        name: "R_133",
                        column: x => x.idAgendamentoEntrada,
                        principalTable: "AgendamentoEntrada",
                        principalColumn: "idAgendamentoEntrada");
                    table.ForeignKey(
                        name: "R_134",
                        column: x => x.idUsuarioInclusao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Same shape as SituacaoAgendamentoEntrada, but for Entrega, checked by R_40, R_43 and
            // R_65. Situacao, Entrega and Usuario all exist here, so none of these checks has to
            // wait.
            migrationBuilder.CreateTable(
                name: "SituacaoEntrega",
                columns: table => new
                {
                    idSituacao = table.Column<int>(type: "int(11)", nullable: false),
                    idEntrega = table.Column<int>(type: "int(11)", nullable: false),
                    dataInicio = table.Column<DateTime>(type: "datetime", nullable: false),
                    idUsuarioInclusao = table.Column<int>(type: "int(11)", nullable: true),
                    dataFim = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    // The key only keeps (idSituacao, idEntrega, dataInicio) distinct. The schema
                    // lets two rows for the same Entrega both have a NULL dataFim, and nothing
                    // orders them except dataInicio.
                    table.PrimaryKey("PRIMARY", x => new { x.idSituacao, x.idEntrega, x.dataInicio })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    table.ForeignKey(
                        name: "R_40",
                        column: x => x.idSituacao,
                        principalTable: "Situacao",
                        principalColumn: "idSituacao");
                    table.ForeignKey(
                        name: "R_43",
                        column: x => x.idEntrega,
                        principalTable: "Entrega",
                        principalColumn: "idEntrega");
                    table.ForeignKey(
                        name: "R_65",
                        column: x => x.idUsuarioInclusao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // A third history table of the same shape, for NotaFiscal. R_41, R_44 and R_66 are
            // inline because NotaFiscal was created earlier in Up.
            migrationBuilder.CreateTable(
                name: "SituacaoNotaFiscal",
                columns: table => new
                {
                    idSituacao = table.Column<int>(type: "int(11)", nullable: false),
                    idNotaFiscal = table.Column<int>(type: "int(11)", nullable: false),
                    dataInicio = table.Column<DateTime>(type: "datetime", nullable: false),
                    idUsuarioInclusao = table.Column<int>(type: "int(11)", nullable: true),
                    dataFim = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => new { x.idSituacao, x.idNotaFiscal, x.dataInicio })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    table.ForeignKey(
                        name: "R_41",
                        column: x => x.idSituacao,
                        principalTable: "Situacao",
                        principalColumn: "idSituacao");
                    table.ForeignKey(
                        name: "R_44",
                        column: x => x.idNotaFiscal,
                        principalTable: "NotaFiscal",
                        principalColumn: "idNotaFiscal");
                    table.ForeignKey(
                        name: "R_66",
                        column: x => x.idUsuarioInclusao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Every reference of Veiculo can be checked inline, since Pessoa, Usuario and
            // TipoVeiculo all exist by now. tara and cubagem are whole-number ints, and ano is
            // text of up to 10 characters. fechado and refrigerado are nullable tinyint(1) flags
            // with the three states 1, 0 and NULL.
            migrationBuilder.CreateTable(
                name: "Veiculo",
                columns: table => new
                {
                    idVeiculo = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idPessoaEmpresa = table.Column<int>(type: "int(11)", nullable: true),
                    idTipoVeiculo = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioCriacao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    ano = table.Column<string>(type: "varchar(10)", maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    cubagem = table.Column<int>(type: "int(11)", nullable: true),
                    dataCriacao = table.Column<DateTime>(type: "datetime", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true),
                    fechado = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    modelo = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    placa = table.Column<string>(type: "varchar(10)", maxLength: 10, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    refrigerado = table.Column<bool>(type: "tinyint(1)", nullable: true),
                    renavam = table.Column<string>(type: "varchar(20)", maxLength: 20, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    tara = table.Column<int>(type: "int(11)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idVeiculo);
                    // idPessoaEmpresa points at the general Pessoa table. The constraint checks
                    // only that the row exists, not which TipoPessoa it has.
                    table.ForeignKey(
                        name: "R_101",
                        column: x => x.idPessoaEmpresa,
                        principalTable: "Pessoa",
                        principalColumn: "idPessoa");
                    table.ForeignKey(
                        name: "R_102",
                        column: x => x.idUsuarioExclusao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                    table.ForeignKey(
                        name: "R_103",
                        column: x => x.idUsuarioCriacao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                    table.ForeignKey(
                        name: "R_48",
                        column: x => x.idTipoVeiculo,
                        principalTable: "TipoVeiculo",
                        principalColumn: "idTipoVeiculo");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Rota is created last because it refers to Veiculo. Entrega refers to Rota, which is
            // why R_21 is added afterwards rather than inside Entrega's CreateTable.
            migrationBuilder.CreateTable(
                name: "Rota",
                columns: table => new
                {
                    idRota = table.Column<int>(type: "int(11)", nullable: false)
                        .Annotation("MySql:ValueGenerationStrategy", MySqlValueGenerationStrategy.IdentityColumn),
                    idPessoaEmpresa = table.Column<int>(type: "int(11)", nullable: true),
                    idPessoaMotorista = table.Column<int>(type: "int(11)", nullable: true),
                    idVeiculo = table.Column<int>(type: "int(11)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.idRota);
                    // R_55 and R_96 both point at Pessoa through different columns. A single
                    // Pessoa may be named in both, since each is checked on its own.
                    table.ForeignKey(
                        name: "R_55",
                        column: x => x.idPessoaEmpresa,
                        principalTable: "Pessoa",
                        principalColumn: "idPessoa");
                    // R_57 completes the chain Entrega to Rota to Veiculo to TipoVeiculo. Deleting
                    // a Veiculo fails while a Rota names it, just as deleting a Rota fails while
                    // an Entrega names it once R_21 exists.
                    table.ForeignKey(
                        name: "R_57",
                        column: x => x.idVeiculo,
                        principalTable: "Veiculo",
                        principalColumn: "idVeiculo");
                    table.ForeignKey(
                        name: "R_96",
                        column: x => x.idPessoaMotorista,
                        principalTable: "Pessoa",
                        principalColumn: "idPessoa");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Each foreign key column gets its own named index, as the model expects.
            migrationBuilder.CreateIndex(
                name: "IX_AgendamentoEntrada_idPessoaEmpresa",
                table: "AgendamentoEntrada",
                column: "idPessoaEmpresa");

            // CreateIndex without a unique flag builds a plain, non-unique index. Duplicate values
            // and NULLs are allowed in every column indexed here.
            migrationBuilder.CreateIndex(
                name: "IX_AgendamentoEntrada_idPessoaMotorista",
                table: "AgendamentoEntrada",
                column: "idPessoaMotorista");

            migrationBuilder.CreateIndex(
                name: "IX_AgendamentoEntrada_idUsuarioCriacao",
                table: "AgendamentoEntrada",
                column: "idUsuarioCriacao");

            migrationBuilder.CreateIndex(
                name: "IX_AgendamentoEntrada_idUsuarioExclusao",
                table: "AgendamentoEntrada",
                column: "idUsuarioExclusao");

            // This index exists before R_75 is added. When a foreign key is added and a usable
            // index is already present, InnoDB uses it instead of creating one of its own.
            migrationBuilder.CreateIndex(
                name: "IX_Auditoria_idUsuarioAlteracao",
                table: "Auditoria",
                column: "idUsuarioAlteracao");

            migrationBuilder.CreateIndex(
                name: "IX_Contato_idPessoa",
                table: "Contato",
                column: "idPessoa");

            // For inline constraints such as R_83 on Contato.idTipoContato, InnoDB made an index
            // itself at CREATE TABLE time. It may drop that implicit index once an explicit one
            // like this can serve the constraint.
            migrationBuilder.CreateIndex(
                name: "IX_Contato_idTipoContato",
                table: "Contato",
                column: "idTipoContato");

            migrationBuilder.CreateIndex(
                name: "IX_Contato_idUsuarioCriacao",
                table: "Contato",
                column: "idUsuarioCriacao");

            migrationBuilder.CreateIndex(
                name: "IX_Contato_idUsuarioExclusao",
                table: "Contato",
                column: "idUsuarioExclusao");

            // IX_Conversa_idEntrega is created now, before R_17 exists. This order lets the late
            // foreign key reuse the index.
            migrationBuilder.CreateIndex(
                name: "IX_Conversa_idEntrega",
                table: "Conversa",
                column: "idEntrega");

            migrationBuilder.CreateIndex(
                name: "IX_Conversa_idTipoConversa",
                table: "Conversa",
                column: "idTipoConversa");

            migrationBuilder.CreateIndex(
                name: "IX_Conversa_idUsuarioFim",
                table: "Conversa",
                column: "idUsuarioFim");

            migrationBuilder.CreateIndex(
                name: "IX_Conversa_idUsuarioInicio",
                table: "Conversa",
                column: "idUsuarioInicio");

            // Only idPessoa needs an index in ConversaPessoa. idConversa already leads the
            // composite primary key, which InnoDB can use for R_61.
            migrationBuilder.CreateIndex(
                name: "IX_ConversaPessoa_idPessoa",
                table: "ConversaPessoa",
                column: "idPessoa");

            migrationBuilder.CreateIndex(
                name: "IX_Documento_idPessoa",
                table: "Documento",
                column: "idPessoa");

            migrationBuilder.CreateIndex(
                name: "IX_Documento_idTipoDocumento",
                table: "Documento",
                column: "idTipoDocumento");

            migrationBuilder.CreateIndex(
                name: "IX_Documento_idUsuarioCriacao",
                table: "Documento",
                column: "idUsuarioCriacao");

            migrationBuilder.CreateIndex(
                name: "IX_Documento_idUsuarioExclusao",
                table: "Documento",
                column: "idUsuarioExclusao");

            migrationBuilder.CreateIndex(
                name: "IX_Endereco_idUsuarioCriacao",
                table: "Endereco",
                column: "idUsuarioCriacao");

            migrationBuilder.CreateIndex(
                name: "IX_Endereco_idUsuarioExclusao",
                table: "Endereco",
                column: "idUsuarioExclusao");

            // idEndereco leads EnderecoNotaFiscal's key, so only idNotaFiscal and the two user
            // columns get indexes here, ready for R_116, R_119 and R_120.
            migrationBuilder.CreateIndex(
                name: "IX_EnderecoNotaFiscal_idNotaFiscal",
                table: "EnderecoNotaFiscal",
                column: "idNotaFiscal");

            migrationBuilder.CreateIndex(
                name: "IX_EnderecoNotaFiscal_idUsuarioExclusao",
                table: "EnderecoNotaFiscal",
                column: "idUsuarioExclusao");

            migrationBuilder.CreateIndex(
                name: "IX_EnderecoNotaFiscal_idUsuarioInclusao",
                table: "EnderecoNotaFiscal",
                column: "idUsuarioInclusao");

            migrationBuilder.CreateIndex(
                name: "IX_EnderecoPessoa_idPessoa",
                table: "EnderecoPessoa",
                column: "idPessoa");

            migrationBuilder.CreateIndex(
                name: "IX_EnderecoPessoa_idUsuarioExclusao",
                table: "EnderecoPessoa",
                column: "idUsuarioExclusao");

            migrationBuilder.CreateIndex(
                name: "IX_EnderecoPessoa_idUsuarioInclusao",
                table: "EnderecoPessoa",
                column: "idUsuarioInclusao");

            // Entrega's index on idRota is in place before R_21 ties Entrega to Rota at the end of
            // Up.
            migrationBuilder.CreateIndex(
                name: "IX_Entrega_idRota",
                table: "Entrega",
                column: "idRota");

            migrationBuilder.CreateIndex(
                name: "IX_Item_idNotaFiscal",
                table: "Item",
                column: "idNotaFiscal");

            migrationBuilder.CreateIndex(
                name: "IX_Mensagem_idConversa",
                table: "Mensagem",
                column: "idConversa");

            migrationBuilder.CreateIndex(
                name: "IX_Mensagem_idTipoMensagem",
                table: "Mensagem",
                column: "idTipoMensagem");

            migrationBuilder.CreateIndex(
                name: "IX_Mensagem_idUsuarioCriacao",
                table: "Mensagem",
                column: "idUsuarioCriacao");

            migrationBuilder.CreateIndex(
                name: "IX_Mensagem_idUsuarioExclusao",
                table: "Mensagem",
                column: "idUsuarioExclusao");

            // idMensagem leads MensagemUsuario's key, so only idUsuario is indexed, for R_136 and
            // for finding one user's rows.
            migrationBuilder.CreateIndex(
                name: "IX_MensagemUsuario_idUsuario",
                table: "MensagemUsuario",
                column: "idUsuario");

            migrationBuilder.CreateIndex(
                name: "IX_NotaFiscal_idEntrega",
                table: "NotaFiscal",
                column: "idEntrega");

            migrationBuilder.CreateIndex(
                name: "IX_Papel_idTipoPessoa",
                table: "Papel",
                column: "idTipoPessoa");

            // idPapel is the second key column of PapelPessoa, so the primary key cannot serve
            // R_46 and this index is needed.
            migrationBuilder.CreateIndex(
                name: "IX_PapelPessoa_idPapel",
                table: "PapelPessoa",
                column: "idPapel");

            // The index name carries the column's spelling idUsuarioExclcusao, matching R_82
            // below.
            migrationBuilder.CreateIndex(
                name: "IX_PapelPessoa_idUsuarioExclcusao",
                table: "PapelPessoa",
                column: "idUsuarioExclcusao");

            migrationBuilder.CreateIndex(
                name: "IX_PapelPessoa_idUsuarioInclusao",
                table: "PapelPessoa",
                column: "idUsuarioInclusao");

            migrationBuilder.CreateIndex(
                name: "IX_Perfil_idUsuarioCriacao",
                table: "Perfil",
                column: "idUsuarioCriacao");

            migrationBuilder.CreateIndex(
                name: "IX_Perfil_idUsuarioExclusao",
                table: "Perfil",
                column: "idUsuarioExclusao");

            migrationBuilder.CreateIndex(
                name: "IX_PerfilFuncionalidade_idFuncionalidade",
                table: "PerfilFuncionalidade",
                column: "idFuncionalidade");

            migrationBuilder.CreateIndex(
                name: "IX_PerfilFuncionalidade_idUsuarioExclusao",
                table: "PerfilFuncionalidade",
                column: "idUsuarioExclusao");

            migrationBuilder.CreateIndex(
                name: "IX_PerfilFuncionalidade_idUsuarioInclusao",
                table: "PerfilFuncionalidade",
                column: "idUsuarioInclusao");

            // PerfilUsuario is keyed by idPerfil first, so lookups of one Usuario's Perfil rows,
            // and R_4, depend on this index.
            migrationBuilder.CreateIndex(
                name: "IX_PerfilUsuario_idUsuario",
                table: "PerfilUsuario",
                column: "idUsuario");

            migrationBuilder.CreateIndex(
                name: "IX_PerfilUsuario_idUsuarioExclusao",
                table: "PerfilUsuario",
                column: "idUsuarioExclusao");

            migrationBuilder.CreateIndex(
                name: "IX_PerfilUsuario_idUsuarioInclusao",
                table: "PerfilUsuario",
                column: "idUsuarioInclusao");

            // The three Pessoa indexes exist before R_94 and R_95, so those two late constraints
            // reuse them.
            migrationBuilder.CreateIndex(
                name: "IX_Pessoa_idTipoPessoa",
                table: "Pessoa",
                column: "idTipoPessoa");

            migrationBuilder.CreateIndex(
                name: "IX_Pessoa_idUsuarioCriacao",
                table: "Pessoa",
                column: "idUsuarioCriacao");

            migrationBuilder.CreateIndex(
                name: "IX_Pessoa_idUsuarioExclusao",
                table: "Pessoa",
                column: "idUsuarioExclusao");

            // In PessoaPessoa, idPessoaColaborador leads the key and needs no index, while
            // idPapel, idPessoaEmpresa and both user columns each get one.
            migrationBuilder.CreateIndex(
                name: "IX_PessoaPessoa_idPapel",
                table: "PessoaPessoa",
                column: "idPapel");

            migrationBuilder.CreateIndex(
                name: "IX_PessoaPessoa_idPessoaEmpresa",
                table: "PessoaPessoa",
                column: "idPessoaEmpresa");

            migrationBuilder.CreateIndex(
                name: "IX_PessoaPessoa_idUsuarioExclusao",
                table: "PessoaPessoa",
                column: "idUsuarioExclusao");

            migrationBuilder.CreateIndex(
                name: "IX_PessoaPessoa_idUsuarioInclusao",
                table: "PessoaPessoa",
                column: "idUsuarioInclusao");

            migrationBuilder.CreateIndex(
                name: "IX_Rota_idPessoaEmpresa",
                table: "Rota",
                column: "idPessoaEmpresa");

            migrationBuilder.CreateIndex(
                name: "IX_Rota_idPessoaMotorista",
                table: "Rota",
                column: "idPessoaMotorista");

            migrationBuilder.CreateIndex(
                name: "IX_Rota_idVeiculo",
                table: "Rota",
                column: "idVeiculo");

            migrationBuilder.CreateIndex(
                name: "IX_Situacao_idTopico",
                table: "Situacao",
                column: "idTopico");

            // No Situacao* history table gets an index on idSituacao, since that column leads each
            // of their keys; only the entity column and idUsuarioInclusao are indexed.
            migrationBuilder.CreateIndex(
                name: "IX_SituacaoAgendamentoEntrada_idAgendamentoEntrada",
                table: "SituacaoAgendamentoEntrada",
                column: "idAgendamentoEntrada");

            migrationBuilder.CreateIndex(
                name: "IX_SituacaoAgendamentoEntrada_idUsuarioInclusao",
                table: "SituacaoAgendamentoEntrada",
                column: "idUsuarioInclusao");

            migrationBuilder.CreateIndex(
                name: "IX_SituacaoEntrega_idEntrega",
                table: "SituacaoEntrega",
                column: "idEntrega");

            migrationBuilder.CreateIndex(
                name: "IX_SituacaoEntrega_idUsuarioInclusao",
                table: "SituacaoEntrega",
                column: "idUsuarioInclusao");

            migrationBuilder.CreateIndex(
                name: "IX_SituacaoNotaFiscal_idNotaFiscal",
                table: "SituacaoNotaFiscal",
                column: "idNotaFiscal");

            migrationBuilder.CreateIndex(
                name: "IX_SituacaoNotaFiscal_idUsuarioInclusao",
                table: "SituacaoNotaFiscal",
                column: "idUsuarioInclusao");

            migrationBuilder.CreateIndex(
                name: "IX_TipoDocumento_idTipoPessoa",
                table: "TipoDocumento",
                column: "idTipoPessoa");

            // Usuario gets indexes on idPessoa and on both self-referencing columns, serving
            // R_130, R_70 and R_71.
            migrationBuilder.CreateIndex(
                name: "IX_Usuario_idPessoa",
                table: "Usuario",
                column: "idPessoa");

            migrationBuilder.CreateIndex(
                name: "IX_Usuario_idUsuarioCriacao",
                table: "Usuario",
                column: "idUsuarioCriacao");

            migrationBuilder.CreateIndex(
                name: "IX_Usuario_idUsuarioExclusao",
                table: "Usuario",
                column: "idUsuarioExclusao");

            migrationBuilder.CreateIndex(
                name: "IX_Veiculo_idPessoaEmpresa",
                table: "Veiculo",
                column: "idPessoaEmpresa");

            migrationBuilder.CreateIndex(
                name: "IX_Veiculo_idTipoVeiculo",
                table: "Veiculo",
                column: "idTipoVeiculo");

            migrationBuilder.CreateIndex(
                name: "IX_Veiculo_idUsuarioCriacao",
                table: "Veiculo",
                column: "idUsuarioCriacao");

            // This is the last index. Only the deferred foreign keys remain, and each of them
            // finds an index already in place on its column.
            migrationBuilder.CreateIndex(
                name: "IX_Veiculo_idUsuarioExclusao",
                table: "Veiculo",
                column: "idUsuarioExclusao");

            // These foreign keys point at tables created after their own table, or close the cycle
            // between Pessoa and Usuario, so they are added only now that every table exists;
            // Pessoa's R_94 and R_95 need Usuario.
            migrationBuilder.AddForeignKey(
                name: "R_104",
                table: "AgendamentoEntrada",
                column: "idUsuarioCriacao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // Every table was created empty earlier in Up, so these checks find no rows to reject.
            // From here on, AgendamentoEntrada inserts and updates must name an existing Usuario
            // or NULL in both user columns.
            migrationBuilder.AddForeignKey(
                name: "R_108",
                table: "AgendamentoEntrada",
                column: "idUsuarioExclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // R_105 and R_106 both point at Pessoa from one AgendamentoEntrada row, as R_55 and
            // R_96 do for Rota.
            migrationBuilder.AddForeignKey(
                name: "R_105",
                table: "AgendamentoEntrada",
                column: "idPessoaMotorista",
                principalTable: "Pessoa",
                principalColumn: "idPessoa");

            migrationBuilder.AddForeignKey(
                name: "R_106",
                table: "AgendamentoEntrada",
                column: "idPessoaEmpresa",
                principalTable: "Pessoa",
                principalColumn: "idPessoa");

            // Once R_75 exists, a Usuario named in an Auditoria row cannot be deleted while that
            // row remains.
            migrationBuilder.AddForeignKey(
                name: "R_75",
                table: "Auditoria",
                column: "idUsuarioAlteracao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // Contato.idPessoa is nullable, so a Contato may belong to no Pessoa; when set, R_84
            // requires it to exist.
            migrationBuilder.AddForeignKey(
                name: "R_84",
                table: "Contato",
                column: "idPessoa",
                principalTable: "Pessoa",
                principalColumn: "idPessoa");

            migrationBuilder.AddForeignKey(
                name: "R_85",
                table: "Contato",
                column: "idUsuarioCriacao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            migrationBuilder.AddForeignKey(
                name: "R_86",
                table: "Contato",
                column: "idUsuarioExclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // R_17 is deferred only because Entrega is created after Conversa.
            migrationBuilder.AddForeignKey(
                name: "R_17",
                table: "Conversa",
                column: "idEntrega",
                principalTable: "Entrega",
                principalColumn: "idEntrega");

            migrationBuilder.AddForeignKey(
                name: "R_76",
                table: "Conversa",
                column: "idUsuarioInicio",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            migrationBuilder.AddForeignKey(
                name: "R_77",
                table: "Conversa",
                column: "idUsuarioFim",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // R_135 covers the second key column of ConversaPessoa, which could not be checked
            // inline because Pessoa was created later.
            migrationBuilder.AddForeignKey(
                name: "R_135",
                table: "ConversaPessoa",
                column: "idPessoa",
                principalTable: "Pessoa",
                principalColumn: "idPessoa");

            // Documento.idPessoa stays nullable, so R_89 checks only rows that name a Pessoa.
            migrationBuilder.AddForeignKey(
                name: "R_89",
                table: "Documento",
                column: "idPessoa",
                principalTable: "Pessoa",
                principalColumn: "idPessoa");

            migrationBuilder.AddForeignKey(
                name: "R_90",
                table: "Documento",
                column: "idUsuarioCriacao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            migrationBuilder.AddForeignKey(
                name: "R_91",
                table: "Documento",
                column: "idUsuarioExclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // Endereco is created before Usuario, so its two user checks, R_92 and R_93, are added
            // here.
            migrationBuilder.AddForeignKey(
                name: "R_92",
                table: "Endereco",
                column: "idUsuarioExclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            migrationBuilder.AddForeignKey(
                name: "R_93",
                table: "Endereco",
                column: "idUsuarioCriacao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // R_116 is deferred because EnderecoNotaFiscal is created before NotaFiscal.
            migrationBuilder.AddForeignKey(
                name: "R_116",
                table: "EnderecoNotaFiscal",
                column: "idNotaFiscal",
                principalTable: "NotaFiscal",
                principalColumn: "idNotaFiscal");

            migrationBuilder.AddForeignKey(
                name: "R_119",
                table: "EnderecoNotaFiscal",
                column: "idUsuarioInclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            migrationBuilder.AddForeignKey(
                name: "R_120",
                table: "EnderecoNotaFiscal",
                column: "idUsuarioExclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // R_110 checks EnderecoPessoa.idPessoa, which is part of that table's key and so is
            // never NULL.
            migrationBuilder.AddForeignKey(
                name: "R_110",
                table: "EnderecoPessoa",
                column: "idPessoa",
                principalTable: "Pessoa",
                principalColumn: "idPessoa");

            migrationBuilder.AddForeignKey(
                name: "R_111",
                table: "EnderecoPessoa",
                column: "idUsuarioExclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            migrationBuilder.AddForeignKey(
                name: "R_112",
                table: "EnderecoPessoa",
                column: "idUsuarioInclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // R_21 closes the Entrega to Rota link. After it, deleting a Rota fails while any
            // Entrega names it.
            migrationBuilder.AddForeignKey(
                name: "R_21",
                table: "Entrega",
                column: "idRota",
                principalTable: "Rota",
                principalColumn: "idRota");

            // R_10 and R_78 are the only Mensagem checks left for the end, because both point at
            // Usuario.
            migrationBuilder.AddForeignKey(
                name: "R_10",
                table: "Mensagem",
                column: "idUsuarioCriacao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            migrationBuilder.AddForeignKey(
                name: "R_78",
                table: "Mensagem",
                column: "idUsuarioExclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // R_136 checks the second key column of MensagemUsuario, which is never NULL, so every
            // row must name an existing Usuario.
            migrationBuilder.AddForeignKey(
                name: "R_136",
                table: "MensagemUsuario",
                column: "idUsuario",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // R_45 checks PapelPessoa.idPessoa, the leading key column, against Pessoa.
            migrationBuilder.AddForeignKey(
                name: "R_45",
                table: "PapelPessoa",
                column: "idPessoa",
                principalTable: "Pessoa",
                principalColumn: "idPessoa");

            migrationBuilder.AddForeignKey(
                name: "R_81",
                table: "PapelPessoa",
                column: "idUsuarioInclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // R_82 uses the column spelling idUsuarioExclcusao, as the table and its index do.
            migrationBuilder.AddForeignKey(
                name: "R_82",
                table: "PapelPessoa",
                column: "idUsuarioExclcusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // Perfil's creator and remover checks are deferred for the same reason as Pessoa's:
            // Usuario is created after Perfil.
            migrationBuilder.AddForeignKey(
                name: "R_69",
                table: "Perfil",
                column: "idUsuarioCriacao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            migrationBuilder.AddForeignKey(
                name: "R_72",
                table: "Perfil",
                column: "idUsuarioExclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // R_73 and R_74 finish PerfilFuncionalidade, whose Perfil and Funcionalidade checks
            // were already inline.
            migrationBuilder.AddForeignKey(
                name: "R_73",
                table: "PerfilFuncionalidade",
                column: "idUsuarioInclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            migrationBuilder.AddForeignKey(
                name: "R_74",
                table: "PerfilFuncionalidade",
                column: "idUsuarioExclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // R_4 checks PerfilUsuario.idUsuario, a key column that is never NULL.
            migrationBuilder.AddForeignKey(
                name: "R_4",
                table: "PerfilUsuario",
                column: "idUsuario",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            migrationBuilder.AddForeignKey(
                name: "R_67",
                table: "PerfilUsuario",
                column: "idUsuarioInclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            migrationBuilder.AddForeignKey(
                name: "R_68",
                table: "PerfilUsuario",
                column: "idUsuarioExclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // With R_94 and R_130 both in place, the first pair can still be inserted because both
            // columns are nullable. Insert a Pessoa with NULL idUsuarioCriacao, then a Usuario
            // pointing at it, then optionally update the Pessoa.
            migrationBuilder.AddForeignKey(
                name: "R_94",
                table: "Pessoa",
                column: "idUsuarioCriacao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");

            // This is the last step of Up. After it, Pessoa and Usuario each check the other, and
            // neither row of a linked pair can be deleted first while the other still names it.
            migrationBuilder.AddForeignKey(
                name: "R_95",
                table: "Pessoa",
                column: "idUsuarioExclusao",
                principalTable: "Usuario",
                principalColumn: "idUsuario");
        }
    }
}
