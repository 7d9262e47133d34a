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
            // A blob holds at most 64 KB, too little for a profile image; a mediumblob holds 16 MB.
            // Widening keeps the images already stored.
            migrationBuilder.AlterColumn<byte[]>(
                name: "imagem",
                table: "Pessoa",
                type: "mediumblob",
                nullable: true,
                oldClrType: typeof(byte[]),
                oldType: "blob",
                oldNullable: true);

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
