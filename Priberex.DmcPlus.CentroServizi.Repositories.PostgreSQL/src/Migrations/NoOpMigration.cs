using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class NoOpMigration : Migration
    {

    }
}
