using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(CentroServiziDbContext))]
    [Migration("20210511111746_y123")]
    public partial class CentroServiziSchemaMigration2 : Migration
    {
    }
}
