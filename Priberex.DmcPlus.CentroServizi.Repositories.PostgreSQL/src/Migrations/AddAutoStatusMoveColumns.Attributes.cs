using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(CentroServiziDbContext))]
    [Migration("20240320090354_y165")]
    public partial class AddAutoStatusMoveColumns : Migration
    {
    }
}
