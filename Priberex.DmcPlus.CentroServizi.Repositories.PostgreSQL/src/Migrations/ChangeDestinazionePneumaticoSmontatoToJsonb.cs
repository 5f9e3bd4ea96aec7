/*
 * Changes the Destinazione column of PneumaticiSmontati from jsonb to non-null text when applied,
 * and back when reverted. After Up, the column matches the string property recorded in the model
 * snapshot.
 */
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class ChangeDestinazionePneumaticoSmontatoToJsonb : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // oldClrType and oldType describe the jsonb Maybe mapping being replaced, so EF can
            // emit the column type change.
            migrationBuilder.AlterColumn<string>(
                name: "Destinazione",
                table: "PneumaticiSmontati",
                type: "text",
                nullable: false,
                oldClrType: typeof(Maybe<DestinazionePneumaticoSmontato>),
                oldType: "jsonb");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down restores the jsonb type mapped to Maybe<DestinazionePneumaticoSmontato>, and
            // the column stays non-null.
            migrationBuilder.AlterColumn<Maybe<DestinazionePneumaticoSmontato>>(
                name: "Destinazione",
                table: "PneumaticiSmontati",
                type: "jsonb",
                nullable: false,
                oldClrType: typeof(string),
                oldType: "text");
        }
    }
}
