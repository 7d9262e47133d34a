/*
 * Builds two status-history tables in this migration's upgrade step: one for inbound schedules and
 * one for deliveries. Each row records a status, the item it applies to, the day that status began
 * and the user who entered it. Foreign keys tie these rows to the status, schedule or delivery and
 * user tables, so those tables must already exist when these statements run.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;

#nullable disable

namespace TransportadoraWeb.Migrations
{
    [DbContext(typeof(BD.TransportadoraContext))]
    [Migration("20221211011659_Inicial")]
    public partial class Inicial : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "SituacaoAgendamentoEntrada",
                columns: table => new
                {
                    idSituacao = table.Column<int>(type: "int", nullable: false),
                    idAgendamentoEntrada = table.Column<int>(type: "int", nullable: false),
                    dataInicio = table.Column<DateOnly>(type: "date", nullable: false),
                    idUsuarioInclusao = table.Column<int>(type: "int", nullable: false),
                    observacao = table.Column<string>(type: "varchar(255)", maxLength: 255, nullable: true)
                },
                constraints: table =>
                {
                    // The key includes dataInicio, so one schedule can reach the same status again
                    // on a later day, but a second row with the same status, schedule and day is
                    // rejected. The zero prefix lengths index each key column in full.
                    table.PrimaryKey("PRIMARY", x => new { x.idSituacao, x.idAgendamentoEntrada, x.dataInicio })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    // With no delete action given, EF Core uses NoAction. MySQL then refuses to
                    // delete a status that any history row still references.
                    table.ForeignKey(
                        name: "R_132",
                        column: x => x.idSituacao,
                        principalTable: "Situacao",
                        principalColumn: "idSituacao");
                    table.ForeignKey(
                        name: "R_133",
                        column: x => x.idAgendamentoEntrada,
                        principalTable: "AgendamentoEntrada",
                        principalColumn: "idAgendamentoEntrada");
                    table.ForeignKey(
                        name: "R_134",
                        column: x => x.idUsuarioInclusao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                });

            // Uses the same per-day status history as the schedule table, keyed by delivery
            // instead.
            migrationBuilder.CreateTable(
                name: "SituacaoEntrega",
                columns: table => new
                {
                    idSituacao = table.Column<int>(type: "int", nullable: false),
                    idAgendamentoEntrada = table.Column<int>(type: "int", nullable: false),
                    idEntrega = table.Column<int>(type: "int", nullable: false),
                    dataInicio = table.Column<DateOnly>(type: "date", nullable: false),
                    idUsuarioInclusao = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // idAgendamentoEntrada is stored here but belongs to neither this key nor any
                    // foreign key, so its value is not checked against the schedule table.
                    table.PrimaryKey("PRIMARY", x => new { x.idSituacao, x.idEntrega, x.dataInicio })
                        .Annotation("MySql:IndexPrefixLength", new[] { 0, 0, 0 });
                    table.ForeignKey(
                        name: "R_40",
                        column: x => x.idSituacao,
                        principalTable: "Situacao",
                        principalColumn: "idSituacao");
                    table.ForeignKey(
                        name: "R_43",
                        column: x => x.idEntrega,
                        principalTable: "Entrega",
                        principalColumn: "idEntrega");
                    // idUsuarioInclusao is non-nullable, so every row must name an existing user.
                    table.ForeignKey(
                        name: "R_65",
                        column: x => x.idUsuarioInclusao,
                        principalTable: "Usuario",
                        principalColumn: "idUsuario");
                });
        }
    }
}
