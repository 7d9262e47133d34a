using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using TransportadoraWeb.BD;

#nullable disable

namespace TransportadoraWeb.Migrations
{
    [DbContext(typeof(TransportadoraContext))]
    [Migration("20221211011659_Inicial")]
    public partial class Inicial : Migration
    {
    }
}
