using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using NodaTime;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20220321100915_s129")]
    public partial class CentroServiziSchemaMigration6 : Migration
    {
        // The steps of this migration were not kept; only its id and name are.
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}
