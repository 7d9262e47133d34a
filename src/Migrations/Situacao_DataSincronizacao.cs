/*
 * Reshapes the schema in one step. Up removes the link from Conversa to a delivery. It adds a
 * required sync timestamp to SituacaoNotaFiscal and SituacaoEntrega, and optional text coordinates
 * to Endereco. Down drops the two sync columns again. The designer's target model is the snapshot
 * EF Core compares against when the next migration is built.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace TransportadoraWeb.Migrations
{
    /// <inheritdoc />
    public partial class Situacao_DataSincronizacao : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Chats no longer hang on a delivery. R_17 and its index go first, since MySQL will not
            // drop a column that a foreign key still uses.
            migrationBuilder.DropForeignKey(
                name: "R_17",
                table: "Conversa");

            migrationBuilder.DropIndex(
                name: "IX_Conversa_idEntrega",
                table: "Conversa");

            migrationBuilder.DropColumn(
                name: "idEntrega",
                table: "Conversa");

            // The column is NOT NULL, so rows already in the table need a value; each one receives
            // DateTime.MinValue, which the model reads back as a plain DateTime.
            migrationBuilder.AddColumn<DateTime>(
                name: "dataSincronizacao",
                table: "SituacaoNotaFiscal",
                type: "datetime",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Same rule as the SituacaoNotaFiscal column: existing status rows are backfilled with
            // DateTime.MinValue.
            migrationBuilder.AddColumn<DateTime>(
                name: "dataSincronizacao",
                table: "SituacaoEntrega",
                type: "datetime",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Coordinates are kept as text and are nullable, so addresses already stored need none.
            migrationBuilder.AddColumn<string>(
                name: "latitude",
                table: "Endereco",
                type: "varchar(50)",
                maxLength: 50,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");

            // Mirrors latitude in length and utf8mb4 charset, so both halves of a coordinate share
            // the same limits.
            migrationBuilder.AddColumn<string>(
                name: "longitude",
                table: "Endereco",
                type: "varchar(50)",
                maxLength: 50,
                nullable: true)
                .Annotation("MySql:CharSet", "utf8mb4");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns discards every stored sync timestamp.
            migrationBuilder.DropColumn(
                name: "dataSincronizacao",
                table: "SituacaoNotaFiscal");

            migrationBuilder.DropColumn(
                name: "dataSincronizacao",
                table: "SituacaoEntrega");
        }
    }
}
