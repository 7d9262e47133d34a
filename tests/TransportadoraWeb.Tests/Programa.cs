using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MySqlConnector;
using TransportadoraWeb.BD;
using TransportadoraWeb.Constantes;

namespace TransportadoraWeb.Tests
{
    /// <summary>
    /// The program's own start (src/Program.cs) over a fresh MariaDB database named from the test
    /// class, with the stand-in services (stubs/) running where appsettings.json points.
    /// </summary>
    public class Programa<TTeste> : WebApplicationFactory<Program>
    {
        public const string SERVIDOR = "Server=127.0.0.1;Port=3306;User=transportadora;Password=transportadora";
        public string ConnectionString { get; }

        public Programa()
        {
            string banco = "transportadora_t_" + typeof(TTeste).Name.ToLower();
            ConnectionString = $"{SERVIDOR};Database={banco}";
            using (var conexao = new MySqlConnection(SERVIDOR))
            {
                conexao.Open();
                new MySqlCommand($"DROP DATABASE IF EXISTS `{banco}`", conexao).ExecuteNonQuery();
            }
            Servicos.Inicia();
            // Starts the program (migration and seed) and points the CEP parameter at the stand-in.
            using var contexto = Contexto();
            contexto.Parametros.Where(p => p.IdParametro == Parametros.API_ENDERECO)
                .ExecuteUpdate(p => p.SetProperty(x => x.Valor, $"url={Servicos.Url}ws/;endpoint=<cep>/json;"));
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSetting("ConnectionStrings:TransportadoraContext", ConnectionString);
        }

        public TransportadoraContext Contexto()
        {
            return Services.CreateScope().ServiceProvider.GetRequiredService<TransportadoraContext>();
        }

        public HttpClient Cliente()
        {
            return CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
        }

        /// <summary>
        /// Logs in through the login form and follows the redirect to the area home.
        /// </summary>
        public async Task<HttpClient> Entrar(string usuario = "admin", string senha = "admin", int? empresa = null)
        {
            var cliente = Cliente();
            var resposta = await Postar(cliente, "/Conta/Login", new Dictionary<string, string>
            {
                ["Usuario"] = usuario, ["Senha"] = senha, ["Empresa"] = empresa?.ToString() ?? ""
            });
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            return cliente;
        }

        public static async Task<HttpResponseMessage> Postar(HttpClient cliente, string url, Dictionary<string, string> campos, string paginaDoFormulario = null)
        {
            if (paginaDoFormulario != null)
            {
                campos["__RequestVerificationToken"] = await Token(cliente, paginaDoFormulario);
            }
            return await cliente.PostAsync(url, new FormUrlEncodedContent(campos));
        }

        /// <summary>
        /// The antiforgery token of the form on a page (its cookie stays in the client).
        /// </summary>
        public static async Task<string> Token(HttpClient cliente, string pagina)
        {
            string html = await cliente.GetStringAsync(pagina);
            return Regex.Match(html, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
        }
    }

    /// <summary>
    /// Starts the stand-in services once, on the address appsettings.json gives them.
    /// </summary>
    public static class Servicos
    {
        private static WebApplication app;
        public static string Url { get; private set; }

        public static void Inicia()
        {
            lock (typeof(Servicos))
            {
                if (Url != null) return;
                var config = new ConfigurationBuilder().SetBasePath(Directory.GetCurrentDirectory()).AddJsonFile("appsettings.json").Build();
                Url = config["Nominatim:url"];
                try
                {
                    app = Stubs.ServicosExternos.Criar(new[] { "--urls", Url.TrimEnd('/') });
                    app.StartAsync().GetAwaiter().GetResult();
                }
                catch (IOException)
                {
                    // The address is taken: the stand-in started by the README's start command serves it.
                }
            }
        }
    }
}
