/*
 * Drives the drivers' phone app JSON API end to end through an HTTP client from the shared
 * Programa fixture, checking both the JSON replies and the rows read back through fresh database
 * contexts. Tests that need data seed their own driver, route, delivery and invoice with
 * Motorista. They log in through Token to get a bearer token, then call endpoints through Post,
 * Aceito and Sucesso. Because seeded logins and invoice numbers embed database-generated ids, one
 * test can seed several drivers without clashing.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using SkiaSharp;
using TransportadoraWeb.Constantes;
using static TransportadoraWeb.Constantes.Situacoes;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;

namespace TransportadoraWeb.Tests;

/// <summary>
/// The JSON API of the drivers' phone app (api/Auth, api/Entregas, api/Mensagens, api/Roteamento).
/// </summary>
public class ApiTests : IClassFixture<Programa<ApiTests>>
{
    /// <summary>
    /// The hash of "123", computed once. Motorista stores it as the user's password, and logins
    /// send this same hash rather than "123". The login test expects it back unchanged, so the
    /// server compares and returns the hash as stored.
    /// </summary>
    private static readonly string SENHA = Funcoes.GeraSenhaHash("123");
    private readonly Programa<ApiTests> programa;
    private readonly HttpClient cliente;

    public ApiTests(Programa<ApiTests> programa)
    {
        this.programa = programa;
        // xUnit builds a new ApiTests for each test but shares the Programa fixture, so every test
        // gets its own client against the same server and database.
        cliente = programa.Cliente();
    }

    /// <summary>
    /// Prefixes "/api/", serializes corpo as JSON and attaches a bearer header only when a token is
    /// given. An empty reply body gives a null node instead of a parse error, which lets tests
    /// assert only the status of bodiless replies such as the 401 without a token.
    /// </summary>
    private async Task<(HttpStatusCode, JsonNode)> Post(string url, object corpo, string token = null)
    {
        var pedido = new HttpRequestMessage(HttpMethod.Post, "/api/" + url) { Content = JsonContent.Create(corpo) };
        if (token != null) pedido.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
        var resposta = await cliente.SendAsync(pedido);
        string texto = await resposta.Content.ReadAsStringAsync();
        return (resposta.StatusCode, texto.Length == 0 ? null : JsonNode.Parse(texto));
    }

    private static bool Sucesso(JsonNode json) => (bool)json["sucesso"];

    /// <summary>
    /// Looks only at the body's sucesso flag, not at the HTTP status.
    /// </summary>
    private async Task<bool> Aceito(string url, object corpo, string token = null) => Sucesso((await Post(url, corpo, token)).Item2);

    /// <summary>A driver with the password "123" and his route with one delivery, one invoice, its item, client and address.</summary>
    private (Usuario, Rotum, Entrega, NotaFiscal) Motorista()
    {
        // The first SaveChanges is needed to get IdPessoa, which makes the login "mot"+id and the
        // invoice number "NF"+id unique when one test calls Motorista twice.
        using var ctx = programa.Contexto();
        var agora = DateTime.Now;
        // The person was last changed a day ago; the login test sends phone dates on either side
        // of this to decide whether the password is returned.
        var pessoa = new Pessoa { Nome = "Motorista", IdTipoPessoa = Tipos.PESSOA_PF, DataCriacao = agora, DataAlteracao = agora.AddDays(-1) };
        var cliente = new Pessoa { Nome = "Cliente", IdTipoPessoa = Tipos.PESSOA_PJ, DataCriacao = agora };
        ctx.AddRange(pessoa, cliente);
        ctx.SaveChanges();
        var usuario = new Usuario { Nome = "Motorista", Login = "mot" + pessoa.IdPessoa, Senha = SENHA, IdPessoa = pessoa.IdPessoa, DataCriacao = agora };
        var nf = new NotaFiscal { Numero = "NF" + pessoa.IdPessoa, Estabelecimento = "Matriz", IdPessoaCliente = cliente.IdPessoa, Items = { new Item { Descricao = "Caixa" } } };
        // The address is created through the navigation property, so the second SaveChanges
        // inserts it along with the delivery, invoice and item reached from rota.
        nf.EnderecoNotaFiscals.Add(new EnderecoNotaFiscal { DataInclusao = agora, IdEnderecoNavigation = new Endereco
            { Logradouro = "Avenida Paulista", Numero = 1578, Bairro = "Bela Vista", Cep = "01310100", Cidade = "São Paulo", Uf = "SP", Pais = "Brasil" } });
        var entrega = new Entrega { Ordem = 1, NotaFiscals = { nf } };
        // The route is due tomorrow, before the UltimaConsulta of two days ahead that BuscarRotas
        // rejects.
        var rota = new Rotum { IdPessoaMotorista = pessoa.IdPessoa, IdPessoaEmpresa = Pessoas.AUTONOMOS, DataPrevista = DateTime.Today.AddDays(1), Entregas = { entrega } };
        ctx.AddRange(usuario, rota);
        ctx.SaveChanges();
        return (usuario, rota, entrega, nf);
    }

    /// <summary>
    /// The login reply nests the token string inside a "token" object, hence the double index.
    /// </summary>
    private async Task<string> Token(Usuario usuario) =>
        (string)(await Post("Auth/Login", new { usuario.Login, Senha = SENHA })).Item2["token"]["token"];

    [Fact]
    public async Task Login_DaTokenQueEntregasAceita_RecusaSenhaErradaEChamadaSemToken()
    {
        var (usuario, _, _, _) = Motorista();

        // The phone's data is older than the person's: the password comes back; up to date: it does not.
        var (_, json) = await Post("Auth/Login", new { usuario.Login, Senha = SENHA, DataAlteracao = DateTime.Now.AddDays(-2) });
        Assert.True(Sucesso(json));
        Assert.Equal(SENHA, (string)json["usuario"]["senha"]);
        string token = (string)json["token"]["token"];
        // The token from the login is accepted by a protected endpoint.
        Assert.Equal(HttpStatusCode.OK, (await Post("Entregas/BuscarRotas", new { usuario.IdUsuario }, token)).Item1);
        (_, json) = await Post("Auth/Login", new { usuario.Login, Senha = SENHA, DataAlteracao = DateTime.Now });
        // A phone date of now is not older than the change a day ago, so no password is sent.
        Assert.Null(json["usuario"]["senha"]);

        // A different hash is refused through sucesso false.
        Assert.False(await Aceito("Auth/Login", new { usuario.Login, Senha = Funcoes.GeraSenhaHash("errada") }));
        // Without the bearer header the call is rejected with 401 before any body is built.
        Assert.Equal(HttpStatusCode.Unauthorized, (await Post("Entregas/BuscarRotas", new { usuario.IdUsuario })).Item1);
    }

    [Fact]
    public async Task Senha_RecusaSenhaAtualErradaEConfirmacaoDiferenteEAlteraASenha()
    {
        var (usuario, _, _, _) = Motorista();
        // nova is the hash of "456", sent as the new password.
        string token = await Token(usuario), nova = Funcoes.GeraSenhaHash("456");

        Task<bool> Senha(string atual, string confirmacao) =>
            Aceito("Auth/Senha", new { usuario.IdUsuario, SenhaAtual = atual, NovaSenha = nova, ConfirmacaoSenha = confirmacao }, token);

        // Refused because the current password given is wrong, although new and confirmation
        // match.
        Assert.False(await Senha(nova, nova));
        // Refused because the confirmation differs from the new password, though the current one
        // is right.
        Assert.False(await Senha(SENHA, SENHA));
        Assert.True(await Senha(SENHA, nova));

        using var ctx = programa.Contexto();
        // The posted hash is stored as is, with no further hashing.
        Assert.Equal(nova, ctx.Usuarios.Single(u => u.IdUsuario == usuario.IdUsuario).Senha);
    }

    [Fact]
    public async Task Perfil_GravaEDevolveAImagemCompactada()
    {
        var (usuario, _, _, _) = Motorista();
        // A blank 1000×500 image, encoded as PNG, stands for a large phone photo.
        using var bitmap = new SKBitmap(1000, 500);
        using var imagem = SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Png, 100);

        var (_, json) = await Post("Auth/Perfil", new { usuario.IdUsuario, Imagem = Convert.ToBase64String(imagem.ToArray()) }, await Token(usuario));

        Assert.True(Sucesso(json));
        using var ctx = programa.Contexto();
        var gravada = ctx.Pessoas.Single(p => p.IdPessoa == usuario.IdPessoa).Imagem;
        // Only the width is asserted: the stored image is shrunk from 1000 to 480 pixels wide.
        Assert.Equal(480, SKBitmap.Decode(gravada).Width);
        // The reply carries the stored, compacted bytes as Base64, not the uploaded ones.
        Assert.Equal(Convert.ToBase64String(gravada), (string)json["imagem"]);
    }

    [Fact]
    public async Task BuscarRotas_DevolveARotaDoMotoristaComNotasFiscaisESituacoesAtuais()
    {
        var (usuario, rota, _, nf) = Motorista();
        using (var ctx = programa.Contexto())
        {
            // Reentrega ran from two hours ago until one hour ago and is closed (DataFim set).
            // Entrega parcial started one hour ago and is still open, so only it counts as
            // current.
            var antes = DateTime.Now.AddHours(-1);
            ctx.SituacaoNotaFiscals.AddRange(
                new SituacaoNotaFiscal { IdNotaFiscal = nf.IdNotaFiscal, IdSituacao = NF_REENTREGA, DataInicio = antes.AddHours(-1), DataSincronizacao = antes, DataFim = antes },
                new SituacaoNotaFiscal { IdNotaFiscal = nf.IdNotaFiscal, IdSituacao = NF_ENTREGA_PARCIAL, DataInicio = antes, DataSincronizacao = antes });
            ctx.SaveChanges();
        }
        string token = await Token(usuario);

        var rotas = (await Post("Entregas/BuscarRotas", new { usuario.IdUsuario }, token)).Item2["rotas"];

        // Exactly one route belongs to this driver, the one seeded.
        Assert.Equal(rota.IdRota, (int)Assert.Single(rotas.AsArray())["idRota"]);
        // Properties come back in camelCase, following the navigation chain route → delivery →
        // invoice.
        var nota = rotas[0]["entregas"][0]["notaFiscals"][0];
        Assert.Equal(nf.Numero, (string)nota["numero"]);
        Assert.Equal("Caixa", (string)nota["items"][0]["descricao"]);
        Assert.Equal("Cliente", (string)nota["idPessoaClienteNavigation"]["nome"]);
        Assert.Equal("Avenida Paulista", (string)nota["enderecoNotaFiscals"][0]["idEnderecoNavigation"]["logradouro"]);
        // The closed reentrega status is left out; only the open one is listed.
        Assert.Equal(NF_ENTREGA_PARCIAL, (int)Assert.Single(nota["situacaoNotaFiscals"].AsArray())["idSituacao"]);

        // A last query dated two days ahead, later than the seeded data, is answered with sucesso
        // false.
        Assert.False(await Aceito("Entregas/BuscarRotas", new { usuario.IdUsuario, UltimaConsulta = DateTime.Today.AddDays(2) }, token));

        // Another driver's token gets his own routes, whatever user id the request gives.
        var (outro, outraRota, _, _) = Motorista();
        rotas = (await Post("Entregas/BuscarRotas", new { usuario.IdUsuario }, await Token(outro))).Item2["rotas"];
        Assert.Equal(outraRota.IdRota, (int)Assert.Single(rotas.AsArray())["idRota"]);
    }

    /// <summary>The delivery and the invoice have each one open status, the one given.</summary>
    private void Abertas(Entrega entrega, NotaFiscal nf, int idSituacaoEntrega, int idSituacaoNF)
    {
        using var ctx = programa.Contexto();
        // Assert.Single fails on zero or several rows without DataFim, so every status change must
        // close the previous open one.
        Assert.Equal(idSituacaoEntrega, Assert.Single(ctx.SituacaoEntregas.Where(s => s.IdEntrega == entrega.IdEntrega && s.DataFim == null)).IdSituacao);
        Assert.Equal(idSituacaoNF, Assert.Single(ctx.SituacaoNotaFiscals.Where(s => s.IdNotaFiscal == nf.IdNotaFiscal && s.DataFim == null)).IdSituacao);
    }

    [Fact]
    public async Task StatusEntregaEStatusNF_DeixamUmaSoSituacaoAberta()
    {
        var (usuario, _, entrega, nf) = Motorista();
        string token = await Token(usuario);
        // Two rounds: the second round's statuses must close the first round's, leaving the final
        // pair open.
        foreach (var (situacaoEntrega, situacaoNF) in new[] { (EN_EM_ANDAMENTO, NF_REENTREGA), (EN_FINALIZADA, NF_ENTREGA_COMPLETA) })
        {
            // Both calls of a round share one device time.
            var agora = DateTime.Now;
            Assert.True(await Aceito("Entregas/StatusEntrega", new { usuario.IdUsuario, entrega.IdEntrega, IdSituacao = situacaoEntrega, DataDispositivo = agora }, token));
            Assert.True(await Aceito("Entregas/StatusNF", new { usuario.IdUsuario, nf.IdNotaFiscal, IdSituacao = situacaoNF, DataDispositivo = agora }, token));
        }
        Abertas(entrega, nf, EN_FINALIZADA, NF_ENTREGA_COMPLETA);
    }

    [Fact]
    public async Task Sincronizacao_AplicaAListaNumaSoTransacao()
    {
        var (usuario, _, entrega, nf) = Motorista();
        string token = await Token(usuario);
        // Builds one batch holding a single delivery status and a single invoice status, both for
        // the seeded driver.
        object Lista(int situacaoEntrega, int situacaoNF) => new
        {
            ListaSituacoesEntrega = new[] { new { usuario.IdUsuario, entrega.IdEntrega, IdSituacao = situacaoEntrega, DataDispositivo = DateTime.Now } },
            ListaSituacoesNotaFiscal = new[] { new { usuario.IdUsuario, nf.IdNotaFiscal, IdSituacao = situacaoNF, DataDispositivo = DateTime.Now } }
        };

        Assert.True(await Aceito("Entregas/Sincronizacao", Lista(EN_EM_ANDAMENTO, NF_REENTREGA), token));
        Assert.True(await Aceito("Entregas/Sincronizacao", Lista(EN_FINALIZADA, NF_ENTREGA_COMPLETA), token));
        Abertas(entrega, nf, EN_FINALIZADA, NF_ENTREGA_COMPLETA);

        // An unknown status on the invoice undoes the delivery's change too.
        Assert.Equal(HttpStatusCode.InternalServerError, (await Post("Entregas/Sincronizacao", Lista(EN_DISPONIVEL, 999), token)).Item1);
        // Still the statuses from the second batch: the delivery's EN_DISPONIVEL was not kept
        // after the invoice's unknown status 999 failed.
        Abertas(entrega, nf, EN_FINALIZADA, NF_ENTREGA_COMPLETA);
    }

    [Fact]
    public async Task Sincronizacao_DuasMudancasDaMesmaEntregaENotaNoLote()
    {
        var (usuario, _, entrega, nf) = Motorista();
        // Offline: started at 10:00 and finished at 10:30, in the whole seconds the app sends.
        var hora = DateTime.Today.AddHours(10);
        // Each list holds two changes of the same item, at 10:00 and 10:30, so the batch itself
        // must close its first change when it applies the second.
        var lote = new
        {
            ListaSituacoesEntrega = new[] { (EN_EM_ANDAMENTO, 0), (EN_FINALIZADA, 30) }.Select(s => new { usuario.IdUsuario, entrega.IdEntrega, IdSituacao = s.Item1, DataDispositivo = hora.AddMinutes(s.Item2) }),
            ListaSituacoesNotaFiscal = new[] { (NF_REENTREGA, 0), (NF_ENTREGA_COMPLETA, 30) }.Select(s => new { usuario.IdUsuario, nf.IdNotaFiscal, IdSituacao = s.Item1, DataDispositivo = hora.AddMinutes(s.Item2) })
        };

        Assert.True(await Aceito("Entregas/Sincronizacao", lote, await Token(usuario)));
        Abertas(entrega, nf, EN_FINALIZADA, NF_ENTREGA_COMPLETA);
        using var ctx = programa.Contexto();
        // Motorista seeds no delivery status, so the count of 2 is exactly the two changes in the
        // batch, none merged or dropped.
        Assert.Equal(2, ctx.SituacaoEntregas.Count(s => s.IdEntrega == entrega.IdEntrega));
    }

    [Fact]
    public async Task Sincronizacao_SoAListaDeNotasFiscais()
    {
        var (usuario, _, _, nf) = Motorista();
        // The delivery list is left out entirely, and the batch must still be accepted.
        var lote = new { ListaSituacoesNotaFiscal = new[] { new { usuario.IdUsuario, nf.IdNotaFiscal, IdSituacao = NF_REENTREGA, DataDispositivo = DateTime.Now } } };

        Assert.True(await Aceito("Entregas/Sincronizacao", lote, await Token(usuario)));
        using var ctx = programa.Contexto();
        // The invoice had no status before, so exactly one row exists: the one sent.
        Assert.Equal(NF_REENTREGA, ctx.SituacaoNotaFiscals.Single(s => s.IdNotaFiscal == nf.IdNotaFiscal).IdSituacao);
    }

    /// <summary>
    /// The conversation is between the route's driver and Pessoas.SISTEMA. The status calls reuse
    /// this with the empty default content, since they only need the conversation keys and the
    /// sender.
    /// </summary>
    private static object Mensagem(int idUsuario, Rotum rota, int tipo = Tipos.MENSAGENS_TEXTO, string conteudo = "") => new
    {
        IdUsuarioRemetente = idUsuario, IdPessoaPrimeiroParticipante = rota.IdPessoaMotorista,
        IdPessoaSegundoParticipante = Pessoas.SISTEMA, rota.IdRota, TipoMensagem = tipo, ConteudoMensagem = conteudo
    };

    [Fact]
    public async Task GravarMensagem_CriaAConversaUmaVezEGravaTextoEAudio()
    {
        var (usuario, rota, _, _) = Motorista();

        // The message endpoints are called here without a token.
        var (_, texto) = await Post("Mensagens/GravarMensagem", Mensagem(usuario.IdUsuario, rota, Tipos.MENSAGENS_TEXTO, "Chegando"));
        var (_, audio) = await Post("Mensagens/GravarMensagem", Mensagem(usuario.IdUsuario, rota, Tipos.MENSAGENS_AUDIO, Convert.ToBase64String(new byte[] { 1, 2, 3 })));

        Assert.True(Sucesso(texto));
        int idConversa = (int)texto["idConversa"];
        Assert.Equal(idConversa, (int)audio["idConversa"]);
        using var ctx = programa.Contexto();
        // Two messages on the same route give one conversation, created by the first and reused by
        // the second.
        Assert.Equal(idConversa, Assert.Single(ctx.Conversas.Where(c => c.IdRota == rota.IdRota)).IdConversa);
        var mensagens = ctx.Mensagems.Where(m => m.IdConversa == idConversa).OrderBy(m => m.IdMensagem).ToList();
        Assert.Equal("Chegando", mensagens[0].ValorTexto);
        // Audio content is sent as Base64 and stored decoded as bytes.
        Assert.Equal(new byte[] { 1, 2, 3 }, mensagens[1].ValorBinario);
    }

    [Fact]
    public async Task GravarMensagem_RotaZeroUsaSempreAMesmaConversaGeral()
    {
        var (usuario, rota, _, _) = Motorista();
        // A new Rotum leaves IdRota at 0, which asks for the driver's general conversation not
        // tied to any route.
        var geral = Mensagem(usuario.IdUsuario, new Rotum { IdPessoaMotorista = rota.IdPessoaMotorista }, conteudo: "Bom dia");

        var (_, primeira) = await Post("Mensagens/GravarMensagem", geral);
        var (_, segunda) = await Post("Mensagens/GravarMensagem", geral);

        Assert.Equal((int)primeira["idConversa"], (int)segunda["idConversa"]);
        using (var ctx = programa.Contexto())
        {
            var conversa = ctx.Conversas.Single(c => c.IdConversa == (int)primeira["idConversa"]);
            // The general conversation has no route and is typed as company to company.
            Assert.Null(conversa.IdRota);
            Assert.Equal(Tipos.CONVERSA_EMPRESA_EMPRESA, conversa.IdTipoConversa);
        }
        Assert.True(await Aceito("Mensagens/AlterarStatusLido", geral));
    }

    [Fact]
    public async Task AlterarStatusRecebidoELido_MarcamSoAsMensagensDosOutros()
    {
        var (motorista, rota, _, _) = Motorista();
        // The other side's message is sent with Pessoas.ADMINISTRADOR as the sender user id.
        var (_, dele) = await Post("Mensagens/GravarMensagem", Mensagem(Pessoas.ADMINISTRADOR, rota, conteudo: "Onde esta?"));
        var (_, minha) = await Post("Mensagens/GravarMensagem", Mensagem(motorista.IdUsuario, rota, conteudo: "Chegando"));

        foreach (var acao in new[] { "AlterarStatusRecebido", "AlterarStatusLido" })
        {
            Assert.True(await Aceito("Mensagens/" + acao, Mensagem(motorista.IdUsuario, rota)));
            using var ctx = programa.Contexto();
            // Only one per-user row exists for the driver, for the other side's message.
            var marcada = Assert.Single(ctx.MensagemUsuarios.Where(mu => mu.IdUsuario == motorista.IdUsuario));
            Assert.Equal((int)dele["idMensagem"], marcada.IdMensagem);
            // Delivery time is set by both actions; the Lido round runs after Recebido.
            Assert.NotNull(marcada.EntregueEm);
            // LidaEm is set only by AlterarStatusLido.
            Assert.Equal(acao == "AlterarStatusLido", marcada.LidaEm != null);
            // The driver's own message gets no per-user status row.
            Assert.False(ctx.MensagemUsuarios.Any(mu => mu.IdMensagem == (int)minha["idMensagem"]));
        }
    }

    /// <summary>
    /// No state or country is sent, and the CEP carries a hyphen, unlike the seeded address.
    /// </summary>
    private static object Endereco(string logradouro, int numero, string bairro, string cep) =>
        new { Logradouro = logradouro, Numero = numero, Bairro = bairro, Cidade = "São Paulo", Cep = cep };

    [Fact]
    public async Task ObterCoordenadas_EnderecoConhecidoEDesconhecido()
    {
        var (status, json) = await Post("Roteamento/ObterCoordenadas", Endereco("Avenida Paulista", 1578, "Bela Vista", "01310-100"));
        Assert.Equal(HttpStatusCode.OK, status);
        Assert.True(Sucesso(json));
        // Coordinates are compared to six decimal places.
        Assert.Equal(-23.561256, (double)json["latitude"], 6);
        Assert.Equal(-46.655859, (double)json["longitude"], 6);

        // An address that cannot be found gives sucesso false.
        Assert.False(await Aceito("Roteamento/ObterCoordenadas", Endereco("Rua Inexistente", 10, "Nenhum", "99999-999")));
    }

    [Fact]
    public async Task ObterRotaMapa_PorEnderecoEPorCoordenada_MenosDeDoisPontosE400()
    {
        var paulista = Endereco("Avenida Paulista", 1578, "Bela Vista", "01310-100");
        var (_, json) = await Post("Roteamento/ObterRotaMapaPorEndereco", new { Enderecos = new[] { paulista, Endereco("Rua São Bento", 100, "Centro", "01011-000") } });
        // A route between two addresses must yield a line of at least two points.
        Assert.True(json["geometria"]["coordinates"].AsArray().Count >= 2);

        var coordenadas = new[] { new { Latitude = -23.561256, Longitude = -46.655859 }, new { Latitude = -23.5436, Longitude = -46.6345 } };
        (_, json) = await Post("Roteamento/ObterRotaMapaPorCoordenada", new { Coordenadas = coordenadas });
        // The first point's first value equals the first longitude, so the geometry lists each
        // point as longitude then latitude, here to four decimals.
        Assert.Equal(-46.655859, (double)json["geometria"]["coordinates"][0][0], 4);

        // With fewer than two points no route can be built, and both endpoints answer 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await Post("Roteamento/ObterRotaMapaPorEndereco", new { Enderecos = new[] { paulista } })).Item1);
        Assert.Equal(HttpStatusCode.BadRequest, (await Post("Roteamento/ObterRotaMapaPorCoordenada", new { Coordenadas = coordenadas.Take(1) })).Item1);
    }
}
