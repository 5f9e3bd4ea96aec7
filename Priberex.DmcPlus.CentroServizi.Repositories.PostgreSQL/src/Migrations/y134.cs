/*
 * Registers an EF Core migration for CentroServiziDbContext whose upgrade and downgrade steps both
 * leave the schema unchanged.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220428105932_y134")]
    public partial class y134 : Migration
    {
        /// <summary>
        /// Applying it only records the migration as applied.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {

        }

        /// <summary>
        /// Reverting it only removes that record.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {

        }
    }
}
