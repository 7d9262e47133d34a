/*
 * Adds a MySQL table that links people to vehicles, storing when each link was made, an optional
 * removal date, and the users who made and removed it. Up builds the table with its composite key
 * and four foreign keys, then adds lookup indexes. Down undoes all of it by dropping the table.
 * The foreign keys point to Veiculo, Pessoa and Usuario, so those tables must already exist when
 * Up runs.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using TransportadoraWeb.BD;

#nullable disable

namespace TransportadoraWeb.Migrations
{
    [DbContext(typeof(TransportadoraContext))]
    [Migration("20230326014247_PessoaVeiculo")]
    public partial class PessoaVeiculo : Migration
    {
        /// <summary>
        /// The table is created first because each later CreateIndex call names it and would fail
        /// if it did not exist.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "PessoaVeiculo",
                columns: table => new
                {
                    idVeiculo = table.Column<int>(type: "int(11)", nullable: false),
                    idPessoa = table.Column<int>(type: "int(11)", nullable: false),
                    dataInclusao = table.Column<DateTime>(type: "datetime", nullable: false),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    idUsuarioInclusao = table.Column<int>(type: "int(11)", nullable: true),
                    dataExclusao = table.Column<DateTime>(type: "datetime", nullable: true)
                },
                constraints: table =>
                {
                    // The key includes dataInclusao, so a person can be linked to the same vehicle
                    // again after the earlier link was closed.
                    table.PrimaryKey("PRIMARY", x => new { x.idVeiculo, x.idPessoa, x.dataInclusao })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    // No delete action is given, so a Veiculo or Pessoa that is still linked here
                    // cannot be deleted.
                    table.ForeignKey(
                        name: "R_150",
                        column: x => x.idVeiculo,
                        principalTable: "Veiculo",
                        principalColumn: "idVeiculo");
                    // Ties each row to a person, under the same no-delete rule as the vehicle key
                    // above.
                    table.ForeignKey(
                        name: "R_151",
                        column: x => x.idPessoa,
                        principalTable: "Pessoa",
                        principalColumn: "idPessoa");
                    // This is the user who removed the link; rows with null here pass the check,
                    // so no removing user is required.
                    table.ForeignKey(
                        name: "R_152",
                        column: x => x.idUsuarioExclusao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                    // Same rule for the creating user; this column is nullable as well.
                    table.ForeignKey(
                        name: "R_153",
                        column: x => x.idUsuarioInclusao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // Only idPessoa and the two user columns get indexes here. idVeiculo needs none
            // because it is the first column of the primary key, which already serves lookups on
            // it.
            migrationBuilder.CreateIndex(
                name: "IX_PessoaVeiculo_idPessoa",
                table: "PessoaVeiculo",
                column: "idPessoa");

            migrationBuilder.CreateIndex(
                name: "IX_PessoaVeiculo_idUsuarioExclusao",
                table: "PessoaVeiculo",
                column: "idUsuarioExclusao");

            migrationBuilder.CreateIndex(
                name: "IX_PessoaVeiculo_idUsuarioInclusao",
                table: "PessoaVeiculo",
                column: "idUsuarioInclusao");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its keys and indexes, so no separate drop calls are
            // needed; any stored links are lost.
            migrationBuilder.DropTable(
                name: "PessoaVeiculo");
        }
    }
}
