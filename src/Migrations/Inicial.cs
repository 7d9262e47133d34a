/*
 * Reverts the Inicial schema migration by tearing down its tables through Entity Framework Core's
 * migration builder. Down first removes the two foreign keys R_94 and R_95 from Pessoa, then drops
 * each table in a fixed sequence that ends with Pessoa and TipoPessoa. The sequence matters
 * because a database that enforces foreign keys refuses to drop a table while a remaining table
 * still references it.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace TransportadoraWeb.Migrations
{
    /// <inheritdoc />
    public partial class Inicial : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Pessoa is kept until nearly the end, so its own constraints are removed first; if
            // either one points at a table dropped earlier, that drop would otherwise be rejected.
            migrationBuilder.DropForeignKey(
                name: "R_94",
                table: "Pessoa");

            migrationBuilder.DropForeignKey(
                name: "R_95",
                table: "Pessoa");

            // From here each table is dropped only after the tables that may reference it, and any
            // table added to this list must keep that ordering.
            migrationBuilder.DropTable(
                name: "Auditoria");

            migrationBuilder.DropTable(
                name: "Contato");

            migrationBuilder.DropTable(
                name: "ConversaPessoa");

            migrationBuilder.DropTable(
                name: "Documento");

            migrationBuilder.DropTable(
                name: "EnderecoNotaFiscal");

            migrationBuilder.DropTable(
                name: "EnderecoPessoa");

            migrationBuilder.DropTable(
                name: "Item");

            migrationBuilder.DropTable(
                name: "MensagemUsuario");

            migrationBuilder.DropTable(
                name: "PapelPessoa");

            migrationBuilder.DropTable(
                name: "PerfilFuncionalidade");

            migrationBuilder.DropTable(
                name: "PerfilUsuario");

            migrationBuilder.DropTable(
                name: "PessoaPessoa");

            migrationBuilder.DropTable(
                name: "SituacaoAgendamentoEntrada");

            migrationBuilder.DropTable(
                name: "SituacaoEntrega");

            migrationBuilder.DropTable(
                name: "SituacaoNotaFiscal");

            migrationBuilder.DropTable(
                name: "TipoContato");

            migrationBuilder.DropTable(
                name: "TipoDocumento");

            // Endereco is dropped only after EnderecoNotaFiscal and EnderecoPessoa, so any
            // references those two hold to it are already gone.
            migrationBuilder.DropTable(
                name: "Endereco");

            migrationBuilder.DropTable(
                name: "Mensagem");

            migrationBuilder.DropTable(
                name: "Funcionalidade");

            migrationBuilder.DropTable(
                name: "Perfil");

            migrationBuilder.DropTable(
                name: "Papel");

            migrationBuilder.DropTable(
                name: "AgendamentoEntrada");

            migrationBuilder.DropTable(
                name: "Situacao");

            migrationBuilder.DropTable(
                name: "NotaFiscal");

            migrationBuilder.DropTable(
                name: "TipoMensagem");

            migrationBuilder.DropTable(
                name: "Conversa");

            migrationBuilder.DropTable(
                name: "Topico");

            migrationBuilder.DropTable(
                name: "TipoConversa");

            migrationBuilder.DropTable(
                name: "Entrega");

            migrationBuilder.DropTable(
                name: "Rota");

            migrationBuilder.DropTable(
                name: "Veiculo");

            migrationBuilder.DropTable(
                name: "TipoVeiculo");

            migrationBuilder.DropTable(
                name: "Usuario");

            // Pessoa and then TipoPessoa go last, so any earlier table that still pointed at them
            // has already been dropped by this point.
            migrationBuilder.DropTable(
                name: "Pessoa");

            migrationBuilder.DropTable(
                name: "TipoPessoa");
        }
    }
}
