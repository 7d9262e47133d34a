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
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "PessoaVeiculo",
                columns: table => new
                {
                    dtinclusao = table.Column<DateTime>(type: "datetime", nullable: false),
                    idUsuarioInclusao = table.Column<int>(type: "int(11)", nullable: false),
                    idPessoa = table.Column<int>(type: "int(11)", nullable: false),
                    dtExclusao = table.Column<DateTime>(type: "datetime", nullable: true),
                    idUsuarioExclusao = table.Column<int>(type: "int(11)", nullable: true),
                    TenantId = table.Column<int>(type: "int(11)", nullable: true)
                },
                constraints: table =>
                {
                    // Deleting a Pessoa row also deletes its rows here, so these links never
                    // outlive the person.
                    table.ForeignKey(
                        name: "FK_PessoaVeiculo_Pessoa_idPessoa",
                        column: x => x.idPessoa,
                        principalTable: "Pessoa",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // No delete action is given, so a Usuario still named as remover cannot be
                    // deleted while this row exists; the column is nullable, so a row that was
                    // never removed needs no user.
                    table.ForeignKey(
                        name: "FK_PessoaVeiculo_Usuario_idUsuarioExclusao",
                        column: x => x.idUsuarioExclusao,
                        principalTable: "Usuario",
                        principalColumn: "Id");
                    // Same rule for the creating user, but this column is required, so every row
                    // always points to an existing Usuario.
                    table.ForeignKey(
                        name: "FK_PessoaVeiculo_Usuario_idUsuarioInclusao",
                        column: x => x.idUsuarioInclusao,
                        principalTable: "Usuario",
                        principalColumn: "Id");
                })
                .Annotation("MySql:CharSet", "utf8mb4");

            // MySQL needs an index on each foreign key column; naming them here keeps the database
            // in step with the EF model.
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
            // Dropping the table also removes its foreign keys and indexes, so no separate steps
            // are needed.
            migrationBuilder.DropTable(
                name: "PessoaVeiculo");
        }
    }
}
