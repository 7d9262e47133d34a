// Stand-in (dublê) para três serviços externos que o TransportadoraWeb chama e que esta máquina
// não alcança. Não é nenhum dos serviços reais; responde calculando a partir da entrada e de dados.json:
//   1. GET  /ws/{cep}/json                         -> consulta de CEP (no formato de um serviço tipo ViaCEP)
//   2. GET  /search?street=..&city=..&format=geojson -> geocodificação (no formato de uma busca tipo Nominatim)
//   3. POST /ors/v2/directions/driving-car/geojson  -> rota entre pontos (no formato de um serviço tipo OpenRouteService)
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Configuration.Json;

namespace Stubs;

public static class ServicosExternos
{
    private const string UrlPadrao = "http://127.0.0.1:5090";
    private const double VelocidadeMetrosPorSegundo = 10.0; // 36 km/h, velocidade fixa do "carro"
    private const double EspacamentoMetros = 200.0;         // distância aproximada entre pontos intermediários
    private const int MaxIntermediariosPorTrecho = 100;

    private static readonly HashSet<string> PalavrasIgnoradas = new()
    {
        "rua", "r", "avenida", "av", "praca", "pca", "travessa", "tv", "alameda", "al", "estrada", "rodovia",
        "largo", "viela", "de", "da", "do", "das", "dos", "e"
    };

    public static WebApplication Criar(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ContentRootPath = AppContext.BaseDirectory,
            ApplicationName = typeof(ServicosExternos).Assembly.GetName().Name
        });
        // Não herda appsettings*.json que por acaso estejam na pasta de saída (por exemplo os do programa
        // principal, quando um projeto de testes referencia os dois); linha de comando e ambiente continuam valendo.
        foreach (var fonte in builder.Configuration.Sources.OfType<JsonConfigurationSource>().ToList())
            builder.Configuration.Sources.Remove(fonte);
        if (string.IsNullOrWhiteSpace(builder.Configuration["urls"]))
            builder.WebHost.UseUrls(UrlPadrao);
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping);

        var app = builder.Build();
        var logradouros = CarregarDados();

        app.MapGet("/ws/{cep}/json", (string cep) => ConsultarCep(logradouros, cep));
        app.MapGet("/search", (HttpRequest req) => Geocodificar(logradouros, req));
        // Accepts any request without an API key, whereas the public routing service it imitates
        // requires one.
        app.MapPost("/ors/v2/directions/driving-car/geojson", CalcularRota);
        return app;
    }

    // ---------- dados ----------

    private sealed class Logradouro
    {
        public string Cep, Nome, Complemento, Bairro, Localidade, Uf;
        public int NumeroInicial, NumeroFinal;
        public double[] Inicio, Fim; // [lon, lat]
    }

    private static List<Logradouro> CarregarDados()
    {
        var caminho = Path.Combine(AppContext.BaseDirectory, "dados.json");
        if (!File.Exists(caminho))
            caminho = Path.Combine(Path.GetDirectoryName(typeof(ServicosExternos).Assembly.Location) ?? ".", "dados.json");
        using var doc = JsonDocument.Parse(File.ReadAllText(caminho));
        return doc.RootElement.GetProperty("logradouros").EnumerateArray().Select(e => new Logradouro
        {
            Cep = SoDigitos(e.GetProperty("cep").GetString()),
            Nome = e.GetProperty("logradouro").GetString(),
            Complemento = e.GetProperty("complemento").GetString(),
            Bairro = e.GetProperty("bairro").GetString(),
            Localidade = e.GetProperty("localidade").GetString(),
            Uf = e.GetProperty("uf").GetString(),
            NumeroInicial = e.GetProperty("numero_inicial").GetInt32(),
            NumeroFinal = e.GetProperty("numero_final").GetInt32(),
            Inicio = e.GetProperty("inicio").EnumerateArray().Select(x => x.GetDouble()).ToArray(),
            Fim = e.GetProperty("fim").EnumerateArray().Select(x => x.GetDouble()).ToArray(),
        }).ToList();
    }

    // ---------- 1. CEP ----------

    private static IResult ConsultarCep(List<Logradouro> logradouros, string cep)
    {
        // A badly formatted CEP gets {erro: true} with status 200 here; ViaCEP answers 400 Bad
        // Request in that case.
        var digitos = Regex.IsMatch(cep ?? "", @"^\s*\d{5}-?\d{3}\s*$") ? SoDigitos(cep) : null;
        var l = digitos == null ? null : logradouros.FirstOrDefault(x => x.Cep == digitos);
        if (l == null)
            return Results.Json(new { erro = true });
        // Only these six fields are returned; ViaCEP's reply also has others, such as ibge and
        // ddd.
        return Results.Json(new
        {
            cep = FormatarCep(l.Cep),
            logradouro = l.Nome,
            complemento = l.Complemento,
            bairro = l.Bairro,
            localidade = l.Localidade,
            uf = l.Uf
        });
    }

    // ---------- 2. geocodificação ----------

    private static IResult Geocodificar(List<Logradouro> logradouros, HttpRequest req)
    {
        // ASP.NET já decodifica '+' como espaço; um '+' literal (%2B) também vira espaço aqui.
        string Param(string nome) => ((string)req.Query[nome] ?? "").Replace('+', ' ').Trim();
        var rua = Param("street");
        if (rua.Length == 0) rua = Param("q");
        var cidade = Param("city");
        var bairro = Param("county");

        int? numero = null;
        var m = Regex.Match(rua, @"^(\d+)\S*\s*(.*)$"); // número, complemento grudado até o 1º espaço, nome
        if (m.Success)
        {
            numero = int.TryParse(m.Groups[1].Value, out var n) ? n : int.MaxValue;
            rua = m.Groups[2].Value;
        }

        var tokensRua = Tokens(rua);
        // At most one match, the best-scoring street, is returned, while the public geocoding
        // service returns a list of candidates.
        var melhor = logradouros
            .Where(l => cidade.Length == 0 || Compacto(l.Localidade) == Compacto(cidade))
            .Select(l => (l, pontos: Pontuar(tokensRua, rua, l, bairro)))
            .Where(x => x.pontos > 0)
            .OrderByDescending(x => x.pontos)
            .Select(x => x.l)
            .FirstOrDefault();

        if (melhor == null)
            return Results.Json(new { type = "FeatureCollection", features = Array.Empty<object>() });

        var num = numero ?? (melhor.NumeroInicial + melhor.NumeroFinal) / 2;
        var t = melhor.NumeroFinal == melhor.NumeroInicial ? 0.0
            : Math.Clamp((double)(num - melhor.NumeroInicial) / (melhor.NumeroFinal - melhor.NumeroInicial), 0.0, 1.0);
        var ponto = Arredondar(Interpolar(melhor.Inicio, melhor.Fim, t));
        var nome = $"{(numero.HasValue ? numero + ", " : "")}{melhor.Nome}, {melhor.Bairro}, {melhor.Localidade}, {melhor.Uf}, {FormatarCep(melhor.Cep)}, Brasil";

        return Results.Json(new
        {
            type = "FeatureCollection",
            features = new[]
            {
                new
                {
                    type = "Feature",
                    properties = new { display_name = nome, type = numero.HasValue ? "house" : "street" },
                    geometry = new { type = "Point", coordinates = ponto }
                }
            }
        });
    }

    // 0 = não serve. Serve quando as palavras significativas de um nome estão todas no outro.
    private static double Pontuar(HashSet<string> tokensRua, string rua, Logradouro l, string bairro)
    {
        var tokensDados = Tokens(l.Nome);
        if (tokensRua.Count == 0 || tokensDados.Count == 0) return 0;
        if (!tokensRua.IsSubsetOf(tokensDados) && !tokensDados.IsSubsetOf(tokensRua)) return 0;
        double pontos = (double)tokensRua.Intersect(tokensDados).Count() / tokensRua.Union(tokensDados).Count();
        if (Compacto(rua) == Compacto(l.Nome)) pontos += 1;
        if (bairro.Length > 0 && Compacto(bairro) == Compacto(l.Bairro)) pontos += 0.5; // só desempate
        return pontos;
    }

    // ---------- 3. rota ----------

    private static async Task<IResult> CalcularRota(HttpRequest req)
    {
        var pontos = new List<double[]>();
        try
        {
            using var doc = await JsonDocument.ParseAsync(req.Body);
            foreach (var p in doc.RootElement.GetProperty("coordinates").EnumerateArray())
            {
                var c = p.EnumerateArray().Select(x => x.GetDouble()).ToArray();
                if (c.Length < 2 || Math.Abs(c[0]) > 180 || Math.Abs(c[1]) > 90) return Erro("coordenada inválida");
                pontos.Add(new[] { c[0], c[1] });
            }
        }
        catch (Exception e) when (e is JsonException or InvalidOperationException or KeyNotFoundException or FormatException)
        {
            return Erro("corpo inválido: esperado {\"coordinates\":[[lon,lat],...]}");
        }
        if (pontos.Count < 2)
            return Erro("são necessários pelo menos dois pontos");

        var linha = new List<double[]> { Arredondar(pontos[0]) };
        var indices = new List<int> { 0 };
        double distancia = 0;
        for (int i = 1; i < pontos.Count; i++)
        {
            var d = Haversine(pontos[i - 1], pontos[i]);
            distancia += d;
            // The route is a straight line between consecutive points with evenly spaced vertices,
            // not a path along roads as the public routing service computes, and duration assumes
            // a fixed 10 m/s.
            int intermediarios = Math.Clamp((int)Math.Ceiling(d / EspacamentoMetros) - 1, 1, MaxIntermediariosPorTrecho);
            for (int k = 1; k <= intermediarios; k++)
                linha.Add(Arredondar(Interpolar(pontos[i - 1], pontos[i], (double)k / (intermediarios + 1))));
            linha.Add(Arredondar(pontos[i]));
            indices.Add(linha.Count - 1);
        }

        // Properties carry only summary and way_points; the public service also sends per-segment
        // details.
        return Results.Json(new
        {
            type = "FeatureCollection",
            features = new[]
            {
                new
                {
                    type = "Feature",
                    properties = new
                    {
                        summary = new { distance = Math.Round(distancia, 1), duration = Math.Round(distancia / VelocidadeMetrosPorSegundo, 1) },
                        way_points = indices
                    },
                    geometry = new { type = "LineString", coordinates = linha }
                }
            }
        });
    }

    private static IResult Erro(string mensagem) =>
        Results.Json(new { error = new { code = 2003, message = mensagem } }, statusCode: StatusCodes.Status400BadRequest);

    // ---------- utilidades ----------

    private static string SoDigitos(string s) => new string((s ?? "").Where(char.IsAsciiDigit).ToArray());

    private static string FormatarCep(string d) => d.Length == 8 ? d[..5] + "-" + d[5..] : d;

    private static string SemAcentos(string s)
    {
        var sb = new StringBuilder();
        foreach (var ch in (s ?? "").Normalize(NormalizationForm.FormD))
            if (CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark)
                sb.Append(char.ToLowerInvariant(ch));
        return sb.ToString();
    }

    private static string Compacto(string s) => new string(SemAcentos(s).Where(char.IsLetterOrDigit).ToArray());

    private static HashSet<string> Tokens(string s) =>
        Regex.Split(SemAcentos(s), @"[^a-z0-9]+").Where(t => t.Length > 0 && !PalavrasIgnoradas.Contains(t)).ToHashSet();

    private static double[] Interpolar(double[] a, double[] b, double t) =>
        new[] { a[0] + (b[0] - a[0]) * t, a[1] + (b[1] - a[1]) * t };

    private static double[] Arredondar(double[] p) => new[] { Math.Round(p[0], 6), Math.Round(p[1], 6) };

    private static double Haversine(double[] a, double[] b)
    {
        const double R = 6371008.8; // raio médio da Terra em metros
        double rad(double g) => g * Math.PI / 180.0;
        double dLat = rad(b[1] - a[1]), dLon = rad(b[0] - a[0]);
        double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                   Math.Cos(rad(a[1])) * Math.Cos(rad(b[1])) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
        return 2 * R * Math.Asin(Math.Min(1, Math.Sqrt(h)));
    }
}
