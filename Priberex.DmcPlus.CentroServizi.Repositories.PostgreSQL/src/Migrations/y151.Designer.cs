using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class y151 : Migration
    {
        // The steps of this migration were not kept, nor its id; only its name is.
        protected override void Up(MigrationBuilder migrationBuilder)
        {
        }
    }
}
