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
            migrationBuilder.CreateTable(
                name: "ColaboradorEmpresa",
                columns: table => new
                {
                    idPessoaColaborador = table.Column<int>(type: "int", nullable: false),
                    idPessoaEmpresa = table.Column<int>(type: "int", nullable: false),
                    dataInclusao = table.Column<DateTime>(type: "datetime", nullable: false),
                    idUsuarioInclusao = table.Column<int>(type: "int", nullable: false),
                    idUsuarioExclusao = table.Column<int>(type: "int", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true),
                    idPapel = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // Composite key includes dataInclusao, so the same person can be linked to the
                    // same company again only with a different inclusion timestamp; two links at
                    // the identical datetime collide. The prefix lengths of 0 mean no column is
                    // indexed by prefix.
                    table.PrimaryKey("PRIMARY", x => new { x.idPessoaColaborador, x.idPessoaEmpresa, x.dataInclusao })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    // Both person keys point at Pessoa.idPessoa, so collaborator and company are
                    // rows of the same table and must already exist there.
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
                    table.ForeignKey(
                        name: "R_124",
                        column: x => x.idUsuarioInclusao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                    // idUsuarioExclusao is nullable, so an active link has no removing user; this
                    // key is only checked once a value is set.
                    table.ForeignKey(
                        name: "R_125",
                        column: x => x.idUsuarioExclusao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                    // Every link needs an existing role row in Papel.
                    table.ForeignKey(
                        name: "R_131",
                        column: x => x.idPapel,
                        principalTable: "Papel",
                        principalColumn: "idPapel");
                });
        }
    }
}
