/*
 * Up adds a nullable datetime column dataPrevista to table Entrega, and Down drops it again,
 * matching the DataPrevista mapping in the model snapshot.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace TransportadoraWeb.Migrations
{
    /// <inheritdoc />
    public partial class EntregaDataPrevista : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing Entrega rows need no default value.
            migrationBuilder.AddColumn<DateTime>(
                name: "dataPrevista",
                table: "Entrega",
                type: "datetime",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any dates stored in it.
            migrationBuilder.DropColumn(
                name: "dataPrevista",
                table: "Entrega");
        }
    }
}
