/*
 * An Entity Framework Core migration that creates the Clienti table in Up and removes it in Down.
 * Besides the client data, each row carries soft-delete and audit columns.
 */
using System;
using Priberex.DddInfrastructure.Core;
using Priberex.DmcPlus.CentroServizi.Domain.Model.ValueObjects;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class y24 : Migration
    {
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// Every column is NOT NULL, including the Maybe-typed jsonb columns, so an absent
			// optional value has to be stored as a non-null JSON value rather than SQL NULL.
			migrationBuilder.CreateTable(
				name: "Clienti",
				columns: table => new
				{
					Id = table.Column<Guid>(nullable: false),
					Deleted = table.Column<bool>(nullable: false),
					Version = table.Column<decimal>(nullable: false),
					CreationDate = table.Column<ZonedDateTime>(nullable: false),
					CreatedBy = table.Column<UserInfo>(type: "jsonb", nullable: false),
					LastModifiedDate = table.Column<ZonedDateTime>(nullable: false),
					LastModifiedBy = table.Column<UserInfo>(type: "jsonb", nullable: false),
					DeletedDate = table.Column<Maybe<ZonedDateTime>>(type: "jsonb", nullable: false),
					DeletedBy = table.Column<Maybe<UserInfo>>(type: "jsonb", nullable: false),
					IdProprieta = table.Column<Guid>(nullable: false),
					Tipo = table.Column<string>(nullable: false),
					AnagraficaB2C = table.Column<Maybe<AnagraficaClienteB2C>>(type: "jsonb", nullable: false),
					AnagraficaB2B = table.Column<Maybe<AnagraficaClienteB2B>>(type: "jsonb", nullable: false),
					CodiceEsterno = table.Column<Maybe<CodiceEsterno>>(type: "jsonb", nullable: false)
				},
				constraints: table =>
				{
					// The key covers Id alone, so rows flagged Deleted keep their Id and block
					// reuse of it.
					table.PrimaryKey("PK_Clienti", x => x.Id);
				});
		}

		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// Dropping the table discards every stored client row, so rolling back this migration
			// loses data.
			migrationBuilder.DropTable(
				name: "Clienti");

		}
    }
}
