/*
 * Adds a database table named InviiNotificheSms through Entity Framework Core and removes it again
 * on rollback. The migrations runner calls Up when applying this migration to a PostgreSQL
 * database and Down when reverting it, so the two methods must stay exact inverses.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220505102518_y137")]
    public partial class y137 : Migration
    {
        /// <summary>
        /// Every column is declared non-nullable, so each insert must supply all of them. That
        /// includes the jsonb columns, which hold serialized UserInfo and Maybe values rather than
        /// SQL nulls.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "InviiNotificheSms",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    Body = table.Column<string>(type: "text", nullable: false),
                    VsMessageId = table.Column<Guid>(type: "uuid", nullable: false),
                    CodiceFiscale = table.Column<string>(type: "character varying(3)", maxLength: 3, nullable: false),
                    CreatedDateTime = table.Column<NodaTime.Instant>(type: "timestamp with time zone", nullable: false),
                    IsSmsSendByVsProvider = table.Column<bool>(type: "boolean", nullable: false),
                    SuccessfullySent = table.Column<bool>(type: "boolean", nullable: false),
                    SystemTime = table.Column<decimal>(type: "numeric(20,0)", nullable: false),
                    CreateDateTime = table.Column<NodaTime.Instant>(type: "timestamp with time zone", nullable: false),
                    CreateUser = table.Column<Priberex.DddInfrastructure.Core.UserInfo>(type: "jsonb", nullable: false),
                    UpdateDateTime = table.Column<NodaTime.Instant>(type: "timestamp with time zone", nullable: false),
                    UpdateUser = table.Column<Priberex.DddInfrastructure.Core.UserInfo>(type: "jsonb", nullable: false),
                    SmsFailureReason = table.Column<Priberex.DddInfrastructure.Core.Maybe<NodaTime.Instant>>(type: "jsonb", nullable: false),
                    TimeOut = table.Column<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>(type: "jsonb", nullable: false)
                },
                constraints: table =>
                {
                    // The uuid Id is the only key, and no other index or foreign key is defined.
                    table.PrimaryKey("PK_InviiNotificheSms", x => x.Id);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table deletes all of its rows, so reapplying Up afterwards yields an
            // empty table.
            migrationBuilder.DropTable(
                name: "InviiNotificheSms");
        }
    }
}
