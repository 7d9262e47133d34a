using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace TransportadoraWeb.Migrations
{
    /// <inheritdoc />
    public partial class PessoaCodigo : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Pessoa rows stay valid with NULL and need no default value.
            migrationBuilder.AddColumn<string>(
                name: "codigo",
                table: "Pessoa",
                type: "varchar(255)",
                maxLength: 255,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored code; running Up again brings back only
            // NULLs.
            migrationBuilder.DropColumn(
                name: "codigo",
                table: "Pessoa");
        }
    }
}
