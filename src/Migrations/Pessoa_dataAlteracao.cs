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
            // Renames only; the column's type and data stay as they are.
            migrationBuilder.RenameColumn(
                name: "dataAlteração",
                table: "Pessoa",
                newName: "dataAlteracao");

            // Rows already in Auditoria get idObjeto 0, since the column is NOT NULL and needs a
            // default.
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
            // Undoing Up in reverse order. Dropping idObjeto discards every value stored in it
            // since Up ran.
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
