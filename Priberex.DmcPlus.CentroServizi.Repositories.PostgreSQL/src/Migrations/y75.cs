/*
 * Renames three columns of the SchedeDiLavoro table when applied and renames them back when
 * reverted, leaving their data and types unchanged.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class y75 : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Arguments run old column name, table, new name; no new name matches an old one, so
            // the three renames can run in any order.
            migrationBuilder.RenameColumn("PneumaticiSmaltiti", "SchedeDiLavoro", "PneumaticiVenduti");
            migrationBuilder.RenameColumn("PneumaticiSecondoTrenoDeposito", "SchedeDiLavoro", "PneumaticiSmontati");
            migrationBuilder.RenameColumn("PneumaticiSecondoTrenoCliente", "SchedeDiLavoro", "PneumaticiInDeposito");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each line reverses one rename from Up with the names swapped.
            migrationBuilder.RenameColumn("PneumaticiVenduti", "SchedeDiLavoro", "PneumaticiSmaltiti");
            migrationBuilder.RenameColumn("PneumaticiSmontati", "SchedeDiLavoro", "PneumaticiSecondoTrenoDeposito");
            migrationBuilder.RenameColumn("PneumaticiInDeposito", "SchedeDiLavoro", "PneumaticiSecondoTrenoCliente");
        }
    }
}
