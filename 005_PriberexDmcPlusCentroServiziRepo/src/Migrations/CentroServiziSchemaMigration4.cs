#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    using Microsoft.EntityFrameworkCore.Migrations;

    public partial class CentroServiziSchemaMigration4 : Migration
    {
        /// <summary>
        /// EF Core tooling creates migrations through this public parameterless constructor.
        /// </summary>
        public CentroServiziSchemaMigration4()
        {
        }
    }
}
