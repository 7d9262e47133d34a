/*
 * Checks the delivery screens and JSON endpoints of the running program, as the administrator and
 * as users of single companies, over routes, deliveries and invoices that each test inserts
 * itself. Empresa and Rota add rows through a database context from the fixture, and
 * EntrarNaEmpresa logs a new user into a company. Pagina and Json fetch a URL, require status 200
 * and return the decoded HTML or the parsed JSON. Codes, logins and CNPJs take a fresh number from
 * Numero, and the tests that filter by period use separate months of 2031.
 */
using System.Net;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using TransportadoraWeb.BD;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;

namespace TransportadoraWeb.Tests
{
    /// <summary>
    /// The delivery screens (Entrega/*) through the running program, over rows the tests insert.
    /// </summary>
    public class EntregaTests : IClassFixture<Programa<EntregaTests>>
    {
        /// <summary>
        /// This is static because xUnit creates a new instance of the class for each test, and the
        /// numbers must stay distinct across all of them.
        /// </summary>
        private static int sequencia;
        private readonly Programa<EntregaTests> programa;

        public EntregaTests(Programa<EntregaTests> programa) { this.programa = programa; }

        /// <summary>
        /// Interlocked.Increment keeps values distinct even if calls overlap. The first call
        /// returns "1".
        /// </summary>
        private static string Numero() => Interlocked.Increment(ref sequencia).ToString();

        private int Empresa(int papel)
        {
            using var c = programa.Contexto();
            // Eight fixed digits plus the number padded to six give a 14-character text, so number
            // 7 gives "11222333000007". The same text goes into the name and the trade name.
            var cnpj = "11222333" + Numero().PadLeft(6, '0');
            var empresa = new Pessoa { Nome = "Empresa " + cnpj, Apelido = "Fantasia " + cnpj, IdTipoPessoa = Tipos.PESSOA_PJ, DataCriacao = DateTime.Now };
            // The role and the CNPJ hang off the company's collections, so the single SaveChanges
            // inserts them together with it and fills in IdPessoa.
            empresa.PapelPessoas.Add(new PapelPessoa { IdPapel = papel, DataInclusao = DateTime.Now });
            empresa.Documentos.Add(new Documento { IdTipoDocumento = Tipos.DOCUMENTO_CNPJ, Codigo = cnpj });
            c.Pessoas.Add(empresa);
            c.SaveChanges();
            return empresa.IdPessoa;
        }

        /// <summary>An administrator (ADM_&lt;papel da empresa&gt;) of the company, logged in.</summary>
        private async Task<HttpClient> EntrarNaEmpresa(int empresa)
        {
            using var c = programa.Contexto();
            var login = "usuario" + Numero();
            var pessoa = new Pessoa { Nome = login, IdTipoPessoa = Tipos.PESSOA_PF, DataCriacao = DateTime.Now };
            // The person is saved first because Usuario and PessoaPessoa below take its IdPessoa
            // as a plain key value, not through a navigation.
            c.Pessoas.Add(pessoa);
            c.SaveChanges();
            c.Usuarios.Add(new Usuario { Nome = login, Login = login, Senha = Funcoes.GeraSenhaHash("senha"), IdPessoa = pessoa.IdPessoa });
            // The link grants PF_ADMINISTRADOR in the given company, whatever PJ role that company
            // has.
            c.PessoaPessoas.Add(new PessoaPessoa { IdPapel = Papeis.PF_ADMINISTRADOR, IdPessoaColaborador = pessoa.IdPessoa, IdPessoaEmpresa = empresa, DataInclusao = DateTime.Now });
            c.SaveChanges();
            return await programa.Entrar(login, "senha");
        }

        /// <summary>
        /// A route of the carrier on the date, with one delivery (one invoice for Avenida Paulista 1578)
        /// per given delivery status (null: no status yet).
        /// </summary>
        private Rotum Rota(DateTime data, int transportadora, int cliente, params int?[] situacoes)
        {
            using var c = programa.Contexto();
            // Driver, vehicle, deliveries, invoices, items and addresses all hang off the route
            // through navigations. The one SaveChanges at the end inserts them and fills their
            // keys in on these same objects.
            var motorista = new Pessoa { Nome = "Motorista " + Numero(), IdTipoPessoa = Tipos.PESSOA_PF };
            motorista.Documentos.Add(new Documento { IdTipoDocumento = Tipos.DOCUMENTO_CPF, Codigo = "52998224725" });
            var rota = new Rotum
            {
                Codigo = "R" + Numero(), DataPrevista = data, IdPessoaEmpresa = transportadora, IdPessoaMotoristaNavigation = motorista,
                IdVeiculoNavigation = new Veiculo { IdTipoVeiculo = Tipos.VEICULOS_VAN, Modelo = "Van", Ano = "2020", Placa = "ABC1D23", Renavam = "1" }
            };
            // Delivery i gets Ordem i+1 and, unless its entry is null, one status row dated at the
            // route date. For example, (FINALIZADA, EM_ANDAMENTO, null) yields orders 1, 2 and 3,
            // the last with no status row.
            for (int i = 0; i < situacoes.Length; i++)
            {
                var entrega = new Entrega { Ordem = i + 1 };
                if (situacoes[i] != null)
                    entrega.SituacaoEntregas.Add(new SituacaoEntrega { IdSituacao = situacoes[i].Value, DataInicio = data, DataSincronizacao = data });
                // Each delivery carries exactly one invoice, which is what the Single calls in the
                // tests rely on.
                var nota = new NotaFiscal { Numero = "NF" + Numero(), Serie = "1", IdPessoaCliente = cliente, IdPessoaTransportadora = transportadora, Estabelecimento = "Matriz" };
                nota.Items.Add(new Item { Codigo = "P1", Descricao = "Caixa", Quantidade = 2 });
                nota.EnderecoNotaFiscals.Add(new EnderecoNotaFiscal
                {
                    DataInclusao = DateTime.Now,
                    IdEnderecoNavigation = new Endereco { Cep = "01310100", Logradouro = "Avenida Paulista", Numero = 1578, Bairro = "Bela Vista", Cidade = "São Paulo", Uf = "SP", Pais = "Brasil" }
                });
                entrega.NotaFiscals.Add(nota);
                rota.Entregas.Add(entrega);
            }
            c.Rota.Add(rota);
            c.SaveChanges();
            // The returned graph carries the generated ids, which the tests read after the context
            // is disposed.
            return rota;
        }

        /// <summary>
        /// Because 200 is asserted here, a redirect to login or to access denied fails the test at
        /// the fetch. Decoding lets accented text be compared directly.
        /// </summary>
        private static async Task<string> Pagina(HttpClient cliente, string url)
        {
            var resposta = await cliente.GetAsync(url);
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            return WebUtility.HtmlDecode(await resposta.Content.ReadAsStringAsync());
        }

        private static async Task<JsonElement> Json(HttpClient cliente, string url)
        {
            var resposta = await cliente.GetAsync(url);
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            return JsonDocument.Parse(await resposta.Content.ReadAsStringAsync()).RootElement;
        }

        /// <summary>
        /// The in-progress search and both update endpoints answer with a situacaoEntregas array of
        /// strings, so this one reader serves all three.
        /// </summary>
        private static List<string> Linhas(JsonElement retorno) =>
            retorno.GetProperty("situacaoEntregas").EnumerateArray().Select(s => s.GetString()).ToList();

        /// <summary>
        /// Picks the invoice number of the delivery at that position in rota.Entregas.
        /// </summary>
        private static string Nota(Rotum rota, int entrega = 0) => rota.Entregas.ElementAt(entrega).NotaFiscals.Single().Numero;

        [Fact]
        public async Task NotasFiscais_ListaAsDoPeriodoDaRotaESoAsDoClienteParaOCliente()
        {
            var transportadora = Empresa(Papeis.PJ_TRANSPORTADORA);
            int clienteA = Empresa(Papeis.PJ_CLIENTE), clienteB = Empresa(Papeis.PJ_CLIENTE);
            // This route is at 18:00 on the last day of the period, so it is listed only if the
            // end date covers the whole day. The route on 13 January falls outside.
            var doA = Rota(new DateTime(2031, 1, 12, 18, 0, 0), transportadora, clienteA, (int?)null);
            var doB = Rota(new DateTime(2031, 1, 10), transportadora, clienteB, (int?)null);
            var foraDoPeriodo = Rota(new DateTime(2031, 1, 13), transportadora, clienteA, (int?)null);
            const string periodo = "filtroDataInicio=2031-01-10&filtroDataFim=2031-01-12";

            var admin = await Pagina(await programa.Entrar(), "/Entrega/NotasFiscais?" + periodo);
            Assert.Contains(Nota(doA), admin);
            Assert.Contains(Nota(doB), admin);
            Assert.DoesNotContain(Nota(foraDoPeriodo), admin);
            Assert.Contains("class=\"situacao aguardando-entrega\">Aguardando Entrega<", admin);
            // For the administrator, filtroEmpresa narrows the list to client B alone.
            var doCodigo = await Pagina(await programa.Entrar(), $"/Entrega/NotasFiscais?filtroEmpresa={clienteB}&" + periodo);
            Assert.Contains(Nota(doB), doCodigo);
            Assert.DoesNotContain(Nota(doA), doCodigo);

            // O cliente que digita o código de outra empresa continua vendo só as suas.
            var cliente = await EntrarNaEmpresa(clienteA);
            // For a client user the same filter is ignored, and the company code field is not
            // shown.
            var doCliente = await Pagina(cliente, $"/Entrega/NotasFiscais?filtroEmpresa={clienteB}&" + periodo);
            Assert.Contains(Nota(doA), doCliente);
            Assert.DoesNotContain(Nota(doB), doCliente);
            Assert.DoesNotContain("Empresa (código)", doCliente);

            // The Entregas page takes the company as filtroCodigoEmpresa and is expected to keep
            // the same client and period limits.
            var entregas = await Pagina(cliente, $"/Entrega/Entregas?filtroCodigoEmpresa={clienteB}&" + periodo);
            Assert.Contains(Nota(doA), entregas);
            Assert.DoesNotContain(Nota(foraDoPeriodo), entregas);
            Assert.DoesNotContain(Nota(doB), entregas);
        }

        [Fact]
        public async Task Rotas_ListaAsDaTransportadoraNoPeriodo()
        {
            int transportadora = Empresa(Papeis.PJ_TRANSPORTADORA), outra = Empresa(Papeis.PJ_TRANSPORTADORA), cliente = Empresa(Papeis.PJ_CLIENTE);
            // One delivery in progress makes this route show as Iniciada. The 09:00 time checks
            // that the one-day period includes that hour.
            var propria = Rota(new DateTime(2031, 2, 10, 9, 0, 0), transportadora, cliente, Situacoes.EN_EM_ANDAMENTO);
            var deOutra = Rota(new DateTime(2031, 2, 10), outra, cliente, (int?)null);
            var foraDoPeriodo = Rota(new DateTime(2031, 2, 11), transportadora, cliente, (int?)null);

            var html = await Pagina(await EntrarNaEmpresa(transportadora), "/Entrega/Rotas?filtroDataInicio=2031-02-10&filtroDataFim=2031-02-10");

            Assert.Contains($"id=\"situacao-rota-{propria.IdRota}\" class=\"situacao iniciada\">Iniciada<", html);
            Assert.Contains($"/Entrega/DetalhesRota/{propria.IdRota}\"", html);
            // Appending "<" matches a code only as the whole text of an element, so "R1" is not
            // found inside "R12".
            Assert.DoesNotContain(deOutra.Codigo + "<", html);
            Assert.DoesNotContain(foraDoPeriodo.Codigo + "<", html);

            // The administrator picks the other carrier with filtroEmpresa and sees only its
            // route.
            html = await Pagina(await programa.Entrar(), $"/Entrega/Rotas?filtroEmpresa={outra}&filtroDataInicio=2031-02-10&filtroDataFim=2031-02-10");
            Assert.Contains(deOutra.Codigo + "<", html);
            Assert.DoesNotContain(propria.Codigo + "<", html);
        }

        [Fact]
        public async Task DetalhesRota_SituacaoPelasEntregas()
        {
            int transportadora = Empresa(Papeis.PJ_TRANSPORTADORA), cliente = Empresa(Papeis.PJ_CLIENTE);
            // One delivery is finished, one in progress and one without status, so the route
            // counts as started. The delivery with no status row is shown as Aguardando Início.
            var iniciada = Rota(new DateTime(2031, 3, 10), transportadora, cliente, Situacoes.EN_FINALIZADA, Situacoes.EN_EM_ANDAMENTO, (int?)null);
            // When every delivery is finished the route shows Finalizada.
            var finalizada = Rota(new DateTime(2031, 3, 10), transportadora, cliente, Situacoes.EN_FINALIZADA, Situacoes.EN_FINALIZADA);
            var admin = await programa.Entrar();

            var html = await Pagina(admin, "/Entrega/DetalhesRota/" + iniciada.IdRota);
            Assert.Contains("id=\"situacao-rota\" class=\"situacao iniciada\">Iniciada<", html);
            Assert.Contains(Nota(iniciada, 2), html);
            Assert.Contains(">Em Andamento<", html);
            Assert.Contains(">Aguardando Início<", html);

            Assert.Contains(">Finalizada<", await Pagina(admin, "/Entrega/DetalhesRota/" + finalizada.IdRota));
        }

        [Fact]
        public async Task DetalhesNotaFiscal_MostraClienteECoordenadaDoDestino()
        {
            var transportadora = Empresa(Papeis.PJ_TRANSPORTADORA);
            var cliente = Empresa(Papeis.PJ_CLIENTE);
            var rota = Rota(new DateTime(2031, 4, 10), transportadora, cliente, (int?)null);
            string cnpj;
            // The client's CNPJ is read back from the database, since Empresa returns only the id.
            using (var c = programa.Contexto())
                cnpj = c.Documentos.Single(d => d.IdPessoa == cliente).Codigo;

            var html = await Pagina(await programa.Entrar(), $"/Entrega/DetalhesNotaFiscal/{rota.Entregas.Single().NotaFiscals.Single().IdNotaFiscal}?idRota={rota.IdRota}");

            Assert.Contains($"id=\"cnpj-cliente\">{cnpj}<", html);
            // The expected coordinate is the one the page shows for the Avenida Paulista address
            // that Rota stores for every invoice.
            Assert.Contains("Coordenada do destino: -23.561256, -46.655859", html);
            Assert.Contains("<td>Caixa</td>", html);
        }

        [Fact]
        public async Task DetalhesNotaFiscal_SemEnderecoNemCnpjDoClienteETransportadoraExcluida()
        {
            int transportadora = Empresa(Papeis.PJ_TRANSPORTADORA), cliente = Empresa(Papeis.PJ_CLIENTE);
            var rota = Rota(new DateTime(2031, 4, 11), transportadora, cliente, (int?)null);
            var nota = rota.Entregas.Single().NotaFiscals.Single();
            // ExecuteDelete and ExecuteUpdate run straight against the database. The invoice loses
            // its address link, the client loses its CNPJ, and the carrier is marked with
            // DataExclusao, yet the page must still open with status 200.
            using (var c = programa.Contexto())
            {
                c.EnderecoNotaFiscals.Where(e => e.IdNotaFiscal == nota.IdNotaFiscal).ExecuteDelete();
                c.Documentos.Where(d => d.IdPessoa == cliente).ExecuteDelete();
                c.Pessoas.Where(p => p.IdPessoa == transportadora).ExecuteUpdate(p => p.SetProperty(x => x.DataExclusao, DateTime.Now));
            }

            // Unlike the test above, no idRota is passed here.
            var html = await Pagina(await programa.Entrar(), "/Entrega/DetalhesNotaFiscal/" + nota.IdNotaFiscal);

            // Without an address the page shows the not-found text in place of a coordinate, and
            // it still lists the items.
            Assert.Contains("Coordenada do destino não encontrada.", html);
            Assert.Contains("<td>Caixa</td>", html);
        }

        [Fact]
        public async Task DetalhesDeOutroCliente_NotaFiscalNegadaERotaSemANota()
        {
            int transportadora = Empresa(Papeis.PJ_TRANSPORTADORA), cliente = Empresa(Papeis.PJ_CLIENTE), outro = Empresa(Papeis.PJ_CLIENTE);
            var rota = Rota(new DateTime(2031, 4, 12), transportadora, cliente, Situacoes.EN_EM_ANDAMENTO);
            var nota = rota.Entregas.Single().NotaFiscals.Single();

            // A user of another client is redirected to access denied on the invoice. That user
            // sees the route without this invoice and gets an empty in-progress list.
            var doOutro = await EntrarNaEmpresa(outro);
            var negado = await doOutro.GetAsync("/Entrega/DetalhesNotaFiscal/" + nota.IdNotaFiscal);
            Assert.Contains("acesso-negado", negado.Headers.Location.OriginalString);
            Assert.DoesNotContain(nota.Numero, await Pagina(doOutro, "/Entrega/DetalhesRota/" + rota.IdRota));
            Assert.Empty(Linhas(await Json(doOutro, "/Entrega/BuscaEntregaEmAndamento?idRota=" + rota.IdRota)));

            // The invoice's own client sees it on both pages and gets one in-progress line.
            var doCliente = await EntrarNaEmpresa(cliente);
            Assert.Contains(nota.Numero, await Pagina(doCliente, "/Entrega/DetalhesNotaFiscal/" + nota.IdNotaFiscal));
            Assert.Contains(nota.Numero, await Pagina(doCliente, "/Entrega/DetalhesRota/" + rota.IdRota));
            Assert.Single(Linhas(await Json(doCliente, "/Entrega/BuscaEntregaEmAndamento?idRota=" + rota.IdRota)));
        }

        [Fact]
        public async Task BuscaEntregaEmAndamento_DevolveAEntregaEACoordenada()
        {
            int transportadora = Empresa(Papeis.PJ_TRANSPORTADORA), cliente = Empresa(Papeis.PJ_CLIENTE);
            // The first delivery is finished and the second is in progress. The answer is expected
            // to point to the second delivery and give the coordinate of its address, compared to
            // six decimals.
            var rota = Rota(new DateTime(2031, 5, 10), transportadora, cliente, Situacoes.EN_FINALIZADA, Situacoes.EN_EM_ANDAMENTO);

            var ret = await Json(await programa.Entrar(), "/Entrega/BuscaEntregaEmAndamento?idRota=" + rota.IdRota);

            Assert.Equal("Iniciada", ret.GetProperty("situacaoRota").GetString());
            Assert.Equal(rota.Entregas.ElementAt(1).IdEntrega, ret.GetProperty("idEntrega").GetInt32());
            Assert.Equal(-23.561256, ret.GetProperty("coordenadaDestino").GetProperty("latitude").GetDouble(), 6);
            Assert.Equal(-46.655859, ret.GetProperty("coordenadaDestino").GetProperty("longitude").GetDouble(), 6);
        }

        [Fact]
        public async Task BuscaAtualizacoes_DevolvemIdESituacaoDoPeriodo()
        {
            int transportadora = Empresa(Papeis.PJ_TRANSPORTADORA), cliente = Empresa(Papeis.PJ_CLIENTE);
            var rota = Rota(new DateTime(2031, 6, 10), transportadora, cliente, Situacoes.EN_EM_ANDAMENTO);
            // This route is on the next day, outside the one-day period, so each answer below has
            // a single line.
            Rota(new DateTime(2031, 6, 11), transportadora, cliente, (int?)null);
            var admin = await programa.Entrar();
            const string periodo = "filtroDataInicio=2031-06-10&filtroDataFim=2031-06-10";

            var notas = Linhas(await Json(admin, "/Entrega/BuscaAtualizacaoEntregas?" + periodo));
            var idNota = rota.Entregas.Single().NotaFiscals.Single().IdNotaFiscal;
            // An invoice line has four parts separated by semicolons: the invoice id, two status
            // texts and the CSS class also seen on the NotasFiscais page.
            Assert.Equal(new List<string> { $"{idNota};Aguardando Entrega;Em Andamento;aguardando-entrega" }, notas);

            var rotas = Linhas(await Json(admin, "/Entrega/BuscaAtualizacaoRotas?" + periodo));
            // A route line holds the route id and its status text.
            Assert.Equal(new List<string> { $"{rota.IdRota};Iniciada" }, rotas);
        }
    }
}
