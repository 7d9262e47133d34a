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
