using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace TransportadoraWeb.Migrations
{
    /// <inheritdoc />
    public partial class Conversa_rota : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A vehicle no longer belongs to one company (PessoaVeiculo links vehicles and
            // people), so Veiculo.idPessoaEmpresa goes. R_101 and its index come off first, since
            // MySQL will not drop a column that a foreign key still uses.
            migrationBuilder.DropForeignKey(
                name: "R_101",
                table: "Veiculo");

            migrationBuilder.DropIndex(
                name: "IX_Veiculo_idPessoaEmpresa",
                table: "Veiculo");

            migrationBuilder.DropColumn(
                name: "idPessoaEmpresa",
                table: "Veiculo");

            // Nullable, so existing chats stay valid without a route.
            migrationBuilder.AddColumn<int>(
                name: "idRota",
                table: "Conversa",
                type: "int(11)",
                nullable: true);

            // Created before R_160, so MySQL backs the key with this named index.
            migrationBuilder.CreateIndex(
                name: "IX_Conversa_idRota",
                table: "Conversa",
                column: "idRota");

            migrationBuilder.AddForeignKey(
                name: "R_160",
                table: "Conversa",
                column: "idRota",
                principalTable: "Rota",
                principalColumn: "idRota");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropped first, since MySQL will not drop an index or column that the foreign key
            // R_160 still uses.
            migrationBuilder.DropForeignKey(
                name: "R_160",
                table: "Conversa");

            migrationBuilder.DropIndex(
                name: "IX_Conversa_idRota",
                table: "Conversa");

            migrationBuilder.DropColumn(
                name: "idRota",
                table: "Conversa");
        }
    }
}
