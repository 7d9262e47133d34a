/*
 * Moves the schema one step forward and back. Up adds client and carrier person references to
 * NotaFiscal, adds a required vehicle reference to AgendamentoEntrada, makes the driver reference
 * required, and widens dataEntrega from date to datetime; Down reverses these. In Up, each column
 * exists before its index, and each index exists before the foreign key that uses it. Down drops
 * the foreign keys first, because MySQL will not drop an index or column that a constraint still
 * depends on. BuildTargetModel in the other part of this partial class records the model as it
 * stands after Up.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace TransportadoraWeb.Migrations
{
    /// <inheritdoc />
    public partial class Notafiscal_IdPessoa : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The driver constraint is dropped first so the column can be altered with no
            // constraint on it, then re-created below with cascade delete.
            migrationBuilder.DropForeignKey(
                name: "R_105",
                table: "AgendamentoEntrada");

            // Both NotaFiscal person columns are nullable, so existing notes stay valid and need
            // no backfill before R_165 and R_166 are added.
            migrationBuilder.AddColumn<int>(
                name: "idPessoaCliente",
                table: "NotaFiscal",
                type: "int(11)",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "idPessoaTransportadora",
                table: "NotaFiscal",
                type: "int(11)",
                nullable: true);

            // Existing appointments get vehicle 0, which is no Veiculo id, so they must be given a
            // vehicle that exists before this runs, or adding R_161 below fails.
            migrationBuilder.AddColumn<int>(
                name: "idVeiculo",
                table: "AgendamentoEntrada",
                type: "int(11)",
                nullable: false,
                defaultValue: 0);

            // Default 0 matches no Pessoa id, so any row left holding 0 here makes re-adding R_105
            // below fail; every appointment needs a real driver first.
            migrationBuilder.AlterColumn<int>(
                name: "idPessoaMotorista",
                table: "AgendamentoEntrada",
                type: "int(11)",
                nullable: false,
                defaultValue: 0,
                oldClrType: typeof(int),
                oldType: "int(11)",
                oldNullable: true);

            // Widening date to datetime keeps each stored day and sets its time to midnight.
            migrationBuilder.AlterColumn<DateTime>(
                name: "dataEntrega",
                table: "AgendamentoEntrada",
                type: "datetime",
                nullable: true,
                oldClrType: typeof(DateOnly),
                oldType: "date",
                oldNullable: true);

            // Indexes are created before the foreign keys so that each constraint uses these named
            // indexes instead of one MySQL would create for it.
            migrationBuilder.CreateIndex(
                name: "IX_NotaFiscal_idPessoaCliente",
                table: "NotaFiscal",
                column: "idPessoaCliente");

            migrationBuilder.CreateIndex(
                name: "IX_NotaFiscal_idPessoaTransportadora",
                table: "NotaFiscal",
                column: "idPessoaTransportadora");

            migrationBuilder.CreateIndex(
                name: "IX_AgendamentoEntrada_idVeiculo",
                table: "AgendamentoEntrada",
                column: "idVeiculo");

            // With cascade, deleting a Pessoa also deletes every appointment that names it as
            // driver, matching OnDelete(Cascade) in the target model.
            migrationBuilder.AddForeignKey(
                name: "R_105",
                table: "AgendamentoEntrada",
                column: "idPessoaMotorista",
                principalTable: "Pessoa",
                principalColumn: "idPessoa",
                onDelete: ReferentialAction.Cascade);

            // With cascade, deleting a Veiculo likewise deletes the appointments that use it.
            migrationBuilder.AddForeignKey(
                name: "R_161",
                table: "AgendamentoEntrada",
                column: "idVeiculo",
                principalTable: "Veiculo",
                principalColumn: "idVeiculo",
                onDelete: ReferentialAction.Cascade);

            // No onDelete is given, so EF uses no action here and for R_166: a Pessoa still
            // referenced as carrier or client on a note cannot be deleted.
            migrationBuilder.AddForeignKey(
                name: "R_165",
                table: "NotaFiscal",
                column: "idPessoaTransportadora",
                principalTable: "Pessoa",
                principalColumn: "idPessoa");

            migrationBuilder.AddForeignKey(
                name: "R_166",
                table: "NotaFiscal",
                column: "idPessoaCliente",
                principalTable: "Pessoa",
                principalColumn: "idPessoa");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraints go first because the indexes and columns dropped below are what they
            // rely on.
            migrationBuilder.DropForeignKey(
                name: "R_105",
                table: "AgendamentoEntrada");

            migrationBuilder.DropForeignKey(
                name: "R_161",
                table: "AgendamentoEntrada");

            migrationBuilder.DropForeignKey(
                name: "R_165",
                table: "NotaFiscal");

            migrationBuilder.DropForeignKey(
                name: "R_166",
                table: "NotaFiscal");

            migrationBuilder.DropIndex(
                name: "IX_NotaFiscal_idPessoaCliente",
                table: "NotaFiscal");

            migrationBuilder.DropIndex(
                name: "IX_NotaFiscal_idPessoaTransportadora",
                table: "NotaFiscal");

            migrationBuilder.DropColumn(
                name: "idPessoaCliente",
                table: "NotaFiscal");

            migrationBuilder.DropColumn(
                name: "idPessoaTransportadora",
                table: "NotaFiscal");

            // idVeiculo is made nullable again rather than dropped, and R_161 is re-added on it
            // below without cascade.
            migrationBuilder.AlterColumn<int>(
                name: "idVeiculo",
                table: "AgendamentoEntrada",
                type: "int(11)",
                nullable: true,
                oldClrType: typeof(int),
                oldType: "int(11)");

            migrationBuilder.AlterColumn<int>(
                name: "idPessoaMotorista",
                table: "AgendamentoEntrada",
                type: "int(11)",
                nullable: true,
                oldClrType: typeof(int),
                oldType: "int(11)");

            // Narrowing back to date drops the time of day from each dataEntrega value.
            migrationBuilder.AlterColumn<DateOnly>(
                name: "dataEntrega",
                table: "AgendamentoEntrada",
                type: "date",
                nullable: true,
                oldClrType: typeof(DateTime),
                oldType: "datetime",
                oldNullable: true);

            // R_105 returns without cascade, so deleting a Pessoa that appointments still
            // reference as driver is refused instead of removing those appointments.
            migrationBuilder.AddForeignKey(
                name: "R_105",
                table: "AgendamentoEntrada",
                column: "idPessoaMotorista",
                principalTable: "Pessoa",
                principalColumn: "idPessoa");

            migrationBuilder.AddForeignKey(
                name: "R_161",
                table: "AgendamentoEntrada",
                column: "idVeiculo",
                principalTable: "Veiculo",
                principalColumn: "idVeiculo");
        }
    }
}
