using System;
using Priberex.DddInfrastructure.EF;
using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210322230931_y118")]
    public partial class CentroServiziSchemaMigration : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "LongRunningOperations",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    LongRunningOperationType = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: false),
                    OperationStatus = table.Column<string>(type: "character varying(1)", maxLength: 1, nullable: false),
                    OperationStatusReason = table.Column<string>(type: "text", nullable: false),
                    LongRunningOperationPayload = table.Column<string>(type: "jsonb", nullable: false),
                    ServiceInstance = table.Column<string>(type: "text", nullable: false),
                    ShouldBeRequeued = table.Column<bool>(type: "boolean", nullable: false),
                    RequestId = table.Column<decimal>(type: "numeric(20,0)", nullable: false),
                    CreatedAt = table.Column<NodaTime.ZonedDateTime>(type: "timestamp with time zone", nullable: false),
                    CreatedBy = table.Column<Priberex.DddInfrastructure.Core.UserInfo>(type: "jsonb", nullable: false),
                    ModifiedAt = table.Column<NodaTime.ZonedDateTime>(type: "timestamp with time zone", nullable: false),
                    ModifiedBy = table.Column<Priberex.DddInfrastructure.Core.UserInfo>(type: "jsonb", nullable: false),
                    DeletedAt = table.Column<Priberex.DddInfrastructure.Core.Maybe<NodaTime.ZonedDateTime>>(type: "jsonb", nullable: false),
                    DeletedBy = table.Column<Priberex.DddInfrastructure.Core.Maybe<Priberex.DddInfrastructure.Core.UserInfo>>(type: "jsonb", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_LongRunningOperations", x => x.Id);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "LongRunningOperations");
        }
    }
}
