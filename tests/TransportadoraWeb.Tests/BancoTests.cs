/*
 * Starts the program on the fixture's database and checks what startup leaves there: the seeded
 * admin user with a hashed password, 8 Papel rows, 12 Situacao rows, an API address parameter, and
 * auto-increment keys on a fixed set of tables. The first test records a row count for every
 * table, starts a second host on the same connection string and requires the counts to be
 * identical, so a repeated start must not seed again. The second test reads MySQL's
 * information_schema directly instead of going through Entity Framework.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using MySqlConnector;
using TransportadoraWeb.BD;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.Utils;

namespace TransportadoraWeb.Tests
{
    /// <summary>
    /// The program's start on an empty database: Migrate() builds the schema and the seed runs, once.
    /// </summary>
    public class BancoTests : IClassFixture<Programa<BancoTests>>
    {
        private readonly Programa<BancoTests> programa;

        public BancoTests(Programa<BancoTests> programa) { this.programa = programa; }

        /// <summary>
        /// Finds every DbSet property of the context by reflection and counts its rows, keyed by
        /// property name, so a table added to the context is covered without editing this method;
        /// the cast to IQueryable&lt;object&gt; works because entity types are reference types.
        /// </summary>
        private static Dictionary<string, int> Contagens(TransportadoraContext contexto) =>
            typeof(TransportadoraContext).GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                .ToDictionary(p => p.Name, p => ((IQueryable<object>)p.GetValue(contexto)).Count());

        [Fact]
        public void Inicio_CriaOEsquemaESemeiaUmaVezSo()
        {
            using var contexto = programa.Contexto();
            var admin = contexto.Usuarios.Single(u => u.Login == "admin");
            Assert.Equal(Funcoes.GeraSenhaHash("admin"), admin.Senha);
            Assert.Equal(8, contexto.Papels.Count());
            Assert.Equal(12, contexto.Situacaos.Count());
            Assert.True(contexto.Parametros.Any(p => p.IdParametro == Parametros.API_ENDERECO));
            // Taken before the second start, so any rows a second seed inserted would change at
            // least one count and fail the final comparison.
            var antes = Contagens(contexto);

            // A second start over the same database.
            using var segundo = new WebApplicationFactory<Program>().WithWebHostBuilder(b =>
                b.UseSetting("ConnectionStrings:TransportadoraContext", programa.ConnectionString));
            // Reading Services makes the factory build and start the host, which runs the startup
            // migration and seed against the same database.
            _ = segundo.Services;

            Assert.Equal(antes, Contagens(programa.Contexto()));
        }

        [Fact]
        public void Esquema_ChavesGeradasTemAutoIncremento()
        {
            using var conexao = new MySqlConnection(programa.ConnectionString);
            conexao.Open();
            // Returns the current database's tables that have an auto_increment column, sorted by
            // name so they compare directly with the alphabetical array below.
            var comando = new MySqlCommand("SELECT TABLE_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND EXTRA LIKE '%auto_increment%' ORDER BY TABLE_NAME", conexao);
            var tabelas = new List<string>();
            using (var leitor = comando.ExecuteReader())
                while (leitor.Read()) tabelas.Add(leitor.GetString(0));

            Assert.Equal(new[] { "AgendamentoEntrada", "Auditoria", "Contato", "Conversa", "Documento", "Endereco", "Entrega",
                "Funcionalidade", "Item", "Mensagem", "NotaFiscal", "Perfil", "Pessoa", "Rota", "Usuario", "Veiculo" }, tabelas);
        }
    }
}
