using Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Priberex.DmcPlus.CentroServizi.Repositories.PostgreSQL.Migrations
{
    public partial class CreateAllegatiTable : Migration
    {
    }
}
