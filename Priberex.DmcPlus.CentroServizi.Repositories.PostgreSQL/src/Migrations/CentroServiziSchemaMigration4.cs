#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    using Microsoft.EntityFrameworkCore.Migrations;

    public partial class CentroServiziSchemaMigration4 : Migration
    {
        // The steps of this migration were not kept, nor its id; only its name is.
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }

        /// <summary>
        /// EF Core tooling creates migrations through this public parameterless constructor.
        /// </summary>
        public CentroServiziSchemaMigration4()
        {
        }
    }
}
