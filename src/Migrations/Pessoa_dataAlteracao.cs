/*
 * Renames Pessoa's dataAlteração column to dataAlteracao, adds a codigo column to Rota and to
 * Item, and adds idObjeto to Auditoria. Up applies these steps, and Down drops idObjeto and
 * renames the Pessoa column back.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Pomelo.EntityFrameworkCore.MySql.Metadata;

#nullable disable

namespace TransportadoraWeb.Migrations
{
    /// <inheritdoc />
    public partial class Pessoa_dataAlteracao : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A rename keeps the values already stored in the column, which dropping and re-adding
            // it would lose.
            migrationBuilder.RenameColumn(
                name: "dataAlteração",
                table: "Pessoa",
                newName: "dataAlteracao");

            // Both codes are nullable, so routes and items already stored need none.
            migrationBuilder.AddColumn<string>(
                name: "codigo",
                table: "Rota",
                type: "varchar(50)",
                maxLength: 50,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            migrationBuilder.AddColumn<string>(
                name: "codigo",
                table: "Item",
                type: "varchar(255)",
                maxLength: 255,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // The column is non-nullable, so existing Auditoria rows are filled with the default;
            // an audit row stored before this migration reads idObjeto = 0 afterwards.
            migrationBuilder.AddColumn<int>(
                name: "idObjeto",
                table: "Auditoria",
                type: "int(11)",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "idObjeto",
                table: "Auditoria");

            migrationBuilder.RenameColumn(
                name: "dataAlteracao",
                table: "Pessoa",
                newName: "dataAlteração");
        }
    }
}
