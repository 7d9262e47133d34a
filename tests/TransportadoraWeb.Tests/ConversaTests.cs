/*
 * Builds, for each test, a fresh scenario in the database: a carrier, its logged-in administrator,
 * a driver with a user, and a route whose only delivery is in progress. Requests then go through
 * that administrator's client. Conversations are opened with IniciaConversa, and driver messages
 * are inserted directly through MensagemDoMotorista, so they count as received by the company. The
 * tests check the JSON endpoints and the data attributes that the rendered views carry
 * (data-id-conversa, data-nao-lidas, data-id-mensagem), including unread counts before and after
 * marking messages read. Random suffixes on names, logins, codes and plates keep scenarios from
 * different tests apart in the shared database.
 */
using System.Net;
using System.Text.Json;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;

namespace TransportadoraWeb.Tests
{
    /// <summary>
    /// Conversations and messages (ConversaController and its views), logged in as the
    /// administrator of a carrier company.
    /// </summary>
    public class ConversaTests : IClassFixture<Programa<ConversaTests>>
    {
        private readonly Programa<ConversaTests> programa;

        public ConversaTests(Programa<ConversaTests> programa)
        {
            this.programa = programa;
        }

        /// <summary>
        /// Holds the logged-in client and the scenario's entities; their ids are filled in by
        /// SaveChanges before the tests read them.
        /// </summary>
        private class Cenario
        {
            public HttpClient Cliente;
            public Pessoa Empresa, Motorista;
            public Usuario UsuarioMotorista;
            public Rotum Rota;
        }

        /// <summary>
        /// Builds a situation history one hour per step that ends at the present; every step except
        /// the last gets a DataFim, so the last situation is the open, current one.
        /// </summary>
        private static Entrega EntregaNaSituacao(params int[] situacoes)
        {
            var entrega = new Entrega { Ordem = 1 };
            // Example with two situations: the first runs from now minus 2h to now minus 1h, and
            // the second starts at now minus 1h with a null DataFim.
            var inicio = DateTime.Now.AddHours(-situacoes.Length);
            for (int i = 0; i < situacoes.Length; i++)
            {
                entrega.SituacaoEntregas.Add(new SituacaoEntrega
                {
                    IdSituacao = situacoes[i], DataInicio = inicio.AddHours(i), DataSincronizacao = inicio.AddHours(i),
                    DataFim = i < situacoes.Length - 1 ? inicio.AddHours(i + 1) : null
                });
            }
            return entrega;
        }

        private static Rotum NovaRota(Pessoa empresa, Pessoa motorista, Entrega entrega)
        {
            // Random six-character Codigo and Placa give every route and vehicle distinct values;
            // empresa and motorista may be null when a test sets the ids itself.
            var rota = new Rotum
            {
                Codigo = "R" + Guid.NewGuid().ToString("N")[..6], IdPessoaEmpresaNavigation = empresa, IdPessoaMotoristaNavigation = motorista,
                IdVeiculoNavigation = new Veiculo { IdTipoVeiculo = Tipos.VEICULOS_VUC, Modelo = "VUC", Ano = "2020", Placa = "P" + Guid.NewGuid().ToString("N")[..6].ToUpper(), Renavam = "123" }
            };
            rota.Entregas.Add(entrega);
            return rota;
        }

        /// <summary>
        /// A carrier company whose administrator is logged in, a driver with a user, and a route of the
        /// company (vehicle, driver) with one delivery in progress: three notes, two of them to one client.
        /// </summary>
        private async Task<Cenario> CriaCenario()
        {
            // The administrator is linked to the company as PF_ADMINISTRADOR, and the company
            // carries the PJ_TRANSPORTADORA role.
            var agora = DateTime.Now;
            var sufixo = Guid.NewGuid().ToString("N")[..8];
            var empresa = new Pessoa { Nome = "Transportadora " + sufixo, IdTipoPessoa = Tipos.PESSOA_PJ, DataCriacao = agora };
            empresa.PapelPessoas.Add(new PapelPessoa { IdPapel = Papeis.PJ_TRANSPORTADORA, DataInclusao = agora });
            var administrador = new Pessoa { Nome = "Administrador " + sufixo, IdTipoPessoa = Tipos.PESSOA_PF, DataCriacao = agora };
            administrador.Usuarios.Add(new Usuario { Nome = administrador.Nome, Login = "adm" + sufixo, Senha = Funcoes.GeraSenhaHash("senha"), DataCriacao = agora.AddDays(-1) });
            administrador.PessoaPessoaIdPessoaColaboradorNavigations.Add(new PessoaPessoa { IdPessoaEmpresaNavigation = empresa, IdPapel = Papeis.PF_ADMINISTRADOR, DataInclusao = agora });
            var motorista = new Pessoa { Nome = "Motorista " + sufixo, IdTipoPessoa = Tipos.PESSOA_PF, DataCriacao = agora };
            var usuarioMotorista = new Usuario { Nome = motorista.Nome, Login = "mot" + sufixo, Senha = Funcoes.GeraSenhaHash("senha"), DataCriacao = agora };
            motorista.Usuarios.Add(usuarioMotorista);

            // The delivery was available, then went in progress, and is still open in that state.
            var entrega = EntregaNaSituacao(Situacoes.EN_DISPONIVEL, Situacoes.EN_EM_ANDAMENTO);
            var clienteA = new Pessoa { Nome = "Cliente A " + sufixo, IdTipoPessoa = Tipos.PESSOA_PJ };
            var clienteB = new Pessoa { Nome = "Cliente B " + sufixo, IdTipoPessoa = Tipos.PESSOA_PJ };
            // Client A is on notes 1 and 3 and client B on note 2, which lets ClientesConversa be
            // checked for duplicates.
            entrega.NotaFiscals.Add(new NotaFiscal { Numero = "1", Estabelecimento = "1", IdPessoaClienteNavigation = clienteA });
            entrega.NotaFiscals.Add(new NotaFiscal { Numero = "2", Estabelecimento = "1", IdPessoaClienteNavigation = clienteB });
            entrega.NotaFiscals.Add(new NotaFiscal { Numero = "3", Estabelecimento = "1", IdPessoaClienteNavigation = clienteA });
            var rota = NovaRota(empresa, motorista, entrega);

            using (var contexto = programa.Contexto())
            {
                // Adding the administrator and the route saves the whole graph, including company,
                // driver, users, vehicle, delivery, notes and clients, in one SaveChanges; the
                // company is reached from both sides but is inserted only once.
                contexto.AddRange(administrador, rota);
                await contexto.SaveChangesAsync();
            }
            return new Cenario
            {
                Cliente = await programa.Entrar("adm" + sufixo, "senha"),
                Empresa = empresa, Motorista = motorista, UsuarioMotorista = usuarioMotorista, Rota = rota
            };
        }

        private static async Task<JsonElement> Json(HttpClient cliente, string url)
        {
            var resposta = await cliente.GetAsync(url);
            // Checks for 200 before parsing, so an error page fails here instead of as a JSON
            // parse error.
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            return JsonDocument.Parse(await resposta.Content.ReadAsStringAsync()).RootElement;
        }

        private static async Task<int> IniciaConversa(Cenario c, string tipo = "MOT")
        {
            // idCliente=0 with type MOT asks for the company-driver conversation of the route; the
            // response's id field is the conversation id.
            var conversa = await Json(c.Cliente, $"/Conversa/IniciaConversa?idRota={c.Rota.IdRota}&idCliente=0&tipoConversa={tipo}");
            return conversa.GetProperty("id").GetInt32();
        }

        private static async Task<string> Pagina(HttpClient cliente, string url)
        {
            var resposta = await cliente.GetAsync(url);
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            return await resposta.Content.ReadAsStringAsync();
        }

        private async Task<Mensagem> MensagemDoMotorista(Cenario c, int idConversa, int tipo, string texto, byte[] audio = null)
        {
            // Written directly as the driver's user, bypassing the controller, so the
            // administrator sees it as an incoming message.
            var mensagem = new Mensagem { IdConversa = idConversa, IdUsuarioCriacao = c.UsuarioMotorista.IdUsuario, IdTipoMensagem = tipo, DataCriacao = DateTime.Now, ValorTexto = texto, ValorBinario = audio };
            using var contexto = programa.Contexto();
            contexto.Add(mensagem);
            await contexto.SaveChangesAsync();
            return mensagem;
        }

        [Fact]
        public async Task IniciaConversa_ComOMotoristaCriaUmaConversaComDoisParticipantesEDepoisDevolveAMesma()
        {
            var c = await CriaCenario();

            int primeira = await IniciaConversa(c);
            int segunda = await IniciaConversa(c);

            // A second call returns the existing conversation instead of creating another one.
            Assert.Equal(primeira, segunda);
            using var contexto = programa.Contexto();
            var conversa = Assert.Single(contexto.Conversas.Where(x => x.IdRota == c.Rota.IdRota));
            Assert.Equal(Tipos.CONVERSA_MOTORISTA_EMPRESA, conversa.IdTipoConversa);
            // The participants are the company and the driver, not the administrator as a person.
            Assert.Equal(new[] { c.Empresa.IdPessoa, c.Motorista.IdPessoa }.OrderBy(i => i),
                contexto.ConversaPessoas.Where(cp => cp.IdConversa == primeira).Select(cp => cp.IdPessoa).OrderBy(i => i).ToList());
            // An unknown route still answers 200, with a page that contains the error text.
            Assert.Contains("Rota inválida", WebUtility.HtmlDecode(await Pagina(c.Cliente, "/Conversa/IniciaConversa?idRota=999999&idCliente=0&tipoConversa=MOT")));
            // Index marks the conversation passed as idConversaSelecionada.
            Assert.Contains("id=\"conversa-selecionada\"", await Pagina(c.Cliente, $"/Conversa/Index?idConversaSelecionada={primeira}"));
        }

        [Fact]
        public async Task AdicionarMensagens_GuardaOTextoQueMensagensLista_EExcluirMensagensOEsconde()
        {
            var c = await CriaCenario();
            int idConversa = await IniciaConversa(c);
            string paginaMensagens = $"/Conversa/Mensagens?idConversa={idConversa}&tituloConversa=Motorista";

            var resposta = await Programa<ConversaTests>.Postar(c.Cliente, "/Conversa/AdicionarMensagens", new Dictionary<string, string>
            {
                ["IdConversa"] = idConversa.ToString(), ["IdTipoMensagem"] = Tipos.MENSAGENS_TEXTO.ToString(), ["ValorTexto"] = "Chegando no cliente"
            }, paginaMensagens);
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            // AdicionarMensagens answers with JSON holding the new message's id, which the
            // Mensagens page renders as data-id-mensagem.
            int idMensagem = JsonDocument.Parse(await resposta.Content.ReadAsStringAsync()).RootElement.GetProperty("idMensagem").GetInt32();

            string html = await Pagina(c.Cliente, paginaMensagens);
            Assert.Contains($"data-id-mensagem=\"{idMensagem}\"", html);
            Assert.Contains("Chegando no cliente", html);

            // After ExcluirMensagens the message no longer appears on the Mensagens page.
            await Json(c.Cliente, $"/Conversa/ExcluirMensagens?id={idMensagem}");
            Assert.DoesNotContain("Chegando no cliente", await Pagina(c.Cliente, paginaMensagens));
        }

        [Fact]
        public async Task MensagemDoMotorista_ContaComoNaoLidaEmConversasENotificacoesAteMarcarMensagensLidas()
        {
            var c = await CriaCenario();
            int idConversa = await IniciaConversa(c);
            await MensagemDoMotorista(c, idConversa, Tipos.MENSAGENS_TEXTO, "Pneu furou");
            // A conversation the phone app opened without a route is listed too.
            int semRota;
            using (var contexto = programa.Contexto())
            {
                var conversa = new Conversa { IdTipoConversa = Tipos.CONVERSA_EMPRESA_EMPRESA, DataInicio = DateTime.Now };
                conversa.ConversaPessoas.Add(new ConversaPessoa { IdPessoa = c.Empresa.IdPessoa, DataInicio = DateTime.Now });
                conversa.ConversaPessoas.Add(new ConversaPessoa { IdPessoa = c.Motorista.IdPessoa, DataInicio = DateTime.Now });
                contexto.Add(conversa);
                await contexto.SaveChangesAsync();
                semRota = conversa.IdConversa;
            }

            string conversas = await Pagina(c.Cliente, "/Conversa/Conversas");
            // The driver's message counts as one unread in the list, in notifications and in the
            // single-conversation view, and its text appears as the latest message.
            Assert.Contains($"data-id-conversa=\"{idConversa}\" data-nao-lidas=\"1\"", conversas);
            Assert.Contains($"data-id-conversa=\"{semRota}\" data-nao-lidas=\"0\"", conversas);
            Assert.Contains("Pneu furou", conversas);
            Assert.Contains($"data-id-conversa=\"{idConversa}\" data-nao-lidas=\"1\"", await Pagina(c.Cliente, "/Conversa/NotificacoesMensagens"));
            Assert.Contains($"data-id-conversa=\"{idConversa}\" data-nao-lidas=\"1\"", await Pagina(c.Cliente, $"/Conversa/Conversa?idConversa={idConversa}"));

            // Marking the conversation read sets its count to zero and takes it off the
            // notifications.
            Assert.Equal(HttpStatusCode.OK, (await c.Cliente.GetAsync($"/Conversa/MarcarMensagensLidas?idConversa={idConversa}")).StatusCode);

            Assert.Contains($"data-id-conversa=\"{idConversa}\" data-nao-lidas=\"0\"", await Pagina(c.Cliente, "/Conversa/Conversas"));
            Assert.DoesNotContain($"data-id-conversa=\"{idConversa}\"", await Pagina(c.Cliente, "/Conversa/NotificacoesMensagens"));
        }

        [Fact]
        public async Task ConversaQueOMotoristaDeixou_AbreEmConversasEConversa_EConversaInexistenteNaoEncontrada()
        {
            var c = await CriaCenario();
            int idConversa = await IniciaConversa(c);
            using (var contexto = programa.Contexto())
            {
                // Closing the driver's participation with DataFim must not hide the conversation
                // from the administrator.
                var participacaoMotorista = contexto.ConversaPessoas.Single(cp => cp.IdConversa == idConversa && cp.IdPessoa == c.Motorista.IdPessoa);
                participacaoMotorista.DataFim = DateTime.Now;
                await contexto.SaveChangesAsync();
            }

            Assert.Contains($"data-id-conversa=\"{idConversa}\"", await Pagina(c.Cliente, "/Conversa/Conversas"));
            Assert.Contains($"data-id-conversa=\"{idConversa}\"", await Pagina(c.Cliente, $"/Conversa/Conversa?idConversa={idConversa}"));
            // An id with no conversation answers 404.
            Assert.Equal(HttpStatusCode.NotFound, (await c.Cliente.GetAsync("/Conversa/Conversa?idConversa=999999")).StatusCode);
        }

        [Fact]
        public async Task ObterGravacao_DevolveOAudioGuardado_ENaoEncontradoParaMensagemSemAudio()
        {
            var c = await CriaCenario();
            int idConversa = await IniciaConversa(c);
            // Arbitrary bytes; the endpoint must return them unchanged, served as audio/ogg.
            var audio = new byte[] { 0x4F, 0x67, 0x67, 0x53, 1, 2, 3 };
            var gravacao = await MensagemDoMotorista(c, idConversa, Tipos.MENSAGENS_AUDIO, null, audio);
            var texto = await MensagemDoMotorista(c, idConversa, Tipos.MENSAGENS_TEXTO, "Ok");

            var resposta = await c.Cliente.GetAsync($"/Conversa/ObterGravacao?idMensagem={gravacao.IdMensagem}");
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Equal("audio/ogg", resposta.Content.Headers.ContentType.MediaType);
            Assert.Equal(audio, await resposta.Content.ReadAsByteArrayAsync());
            // The Mensagens view plays audio messages from the ObterGravacao URL.
            Assert.Contains($"<audio controls src=\"/Conversa/ObterGravacao?idMensagem={gravacao.IdMensagem}\"", await Pagina(c.Cliente, $"/Conversa/Mensagens?idConversa={idConversa}"));
            // A text message has no binary value, so asking for its recording answers 404.
            Assert.Equal(HttpStatusCode.NotFound, (await c.Cliente.GetAsync($"/Conversa/ObterGravacao?idMensagem={texto.IdMensagem}")).StatusCode);
        }

        [Fact]
        public async Task RotasConversa_ListaSoAsRotasDaEmpresaComEntregaEmAndamento()
        {
            var c = await CriaCenario();
            // Three routes that must be excluded: one of the company whose delivery is finished,
            // one of the company whose delivery is only available, and one of another company
            // whose delivery is in progress.
            var finalizada = NovaRota(null, null, EntregaNaSituacao(Situacoes.EN_EM_ANDAMENTO, Situacoes.EN_FINALIZADA));
            var disponivel = NovaRota(null, null, EntregaNaSituacao(Situacoes.EN_DISPONIVEL));
            // These routes were built without a company navigation, so the company is set by id.
            finalizada.IdPessoaEmpresa = disponivel.IdPessoaEmpresa = c.Empresa.IdPessoa;
            var outraEmpresa = NovaRota(new Pessoa { Nome = "Outra", IdTipoPessoa = Tipos.PESSOA_PJ }, null, EntregaNaSituacao(Situacoes.EN_EM_ANDAMENTO));
            using (var contexto = programa.Contexto())
            {
                contexto.AddRange(finalizada, disponivel, outraEmpresa);
                await contexto.SaveChangesAsync();
            }

            var rotas = await Json(c.Cliente, "/Conversa/RotasConversa");

            // Only the scenario's route has the company and an in-progress delivery together.
            Assert.Equal(new[] { c.Rota.IdRota }, rotas.EnumerateArray().Select(r => r.GetProperty("idRota").GetInt32()));
        }

        [Fact]
        public async Task ClientesConversa_ListaCadaClienteDaRotaUmaVez()
        {
            var c = await CriaCenario();

            var clientes = await Json(c.Cliente, $"/Conversa/ClientesConversa?idRota={c.Rota.IdRota}");

            // Each name is cut to its first nine characters, dropping the random suffix; client A
            // appears on two notes but must be listed once.
            Assert.Equal(new[] { "Cliente A", "Cliente B" }, clientes.EnumerateArray().Select(p => p.GetProperty("nome").GetString()[..9]).OrderBy(n => n));
        }
    }
}
