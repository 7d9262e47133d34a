using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace TransportadoraWeb.Migrations
{
    /// <inheritdoc />
    public partial class NotaFiscal_Estabelecimento : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The three new columns below are nullable, so rows that already exist keep NULL there.
            migrationBuilder.AddColumn<string>(
                name: "comentario",
                table: "SituacaoAgendamentoEntrada",
                type: "varchar(2000)",
                maxLength: 2000,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.AddColumn<DateTime>(
                name: "dataPrevista",
                table: "Rota",
                type: "datetime",
                nullable: true);

            // The column name is spelled with the accent, as the designer has it;
            // Pessoa_dataAlteracao renames it later.
            migrationBuilder.AddColumn<DateTime>(
                name: "dataAlteração",
                table: "Pessoa",
                type: "datetime",
                nullable: true);

            // The column is NOT NULL, so rows that already exist need a value; each one receives
            // this default when the column is added.
            migrationBuilder.AddColumn<string>(
                name: "estabelecimento",
                table: "NotaFiscal",
                type: "varchar(255)",
                maxLength: 255,
                nullable: false,
                defaultValue: "")
                .Annotation("MySql:CharSet", "utf8mb4");

            // The parameter ids are not generated, so each new row must bring its own IdParametro.
            migrationBuilder.CreateTable(
                name: "Parametro",
                columns: table => new
                {
                    IdParametro = table.Column<int>(type: "int(11)", nullable: false),
                    nome = table.Column<string>(type: "varchar(100)", maxLength: 100, nullable: false)
                        .Annotation("MySql:CharSet", "utf8mb4"),
                    valor = table.Column<string>(type: "varchar(2000)", maxLength: 2000, nullable: true)
                        .Annotation("MySql:CharSet", "utf8mb4")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PRIMARY", x => x.IdParametro);
                })
                .Annotation("MySql:CharSet", "utf8mb4");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored establishment name. Running Up again
            // restores only the default, not the earlier values.
            migrationBuilder.DropColumn(
                name: "estabelecimento",
                table: "NotaFiscal");
        }
    }
}
