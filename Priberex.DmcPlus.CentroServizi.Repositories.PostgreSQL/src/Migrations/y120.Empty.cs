using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using NodaTime;

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations;

public partial class y120 :  Migration
{
}
