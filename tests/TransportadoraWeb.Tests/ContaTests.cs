/*
 * Drives the login, logout, profile and company screens of the running web program over HTTP
 * clients from the shared Programa fixture, and checks both the responses and the rows left in the
 * database. Each test first inserts its own people, users and companies through a database context
 * from the fixture, then logs in, posts forms and reads the HTML back decoded by Html. Tests that
 * need independent sessions take a new client for each one, because a client keeps the cookie of
 * its own login between requests.
 */
using System.Net;
using System.Net.Http.Headers;
using SkiaSharp;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;

namespace TransportadoraWeb.Tests
{
    /// <summary>
    /// Login, logout, meu perfil e minha empresa, pelo programa rodando.
    /// </summary>
    public class ContaTests : IClassFixture<Programa<ContaTests>>
    {
        /// <summary>
        /// xUnit builds the fixture once for the class and hands the same instance to the
        /// constructor of every test.
        /// </summary>
        private readonly Programa<ContaTests> programa;

        public ContaTests(Programa<ContaTests> programa) { this.programa = programa; }

        /// <summary>
        /// Decodes HTML entities in the body so assertions can compare accented text such as "Senha
        /// inválida" directly, however the page encodes it.
        /// </summary>
        private static async Task<string> Html(HttpResponseMessage resposta) =>
            WebUtility.HtmlDecode(await resposta.Content.ReadAsStringAsync());

        /// <summary>
        /// Posts the three login fields. An empty Empresa means no company was picked, and for a
        /// user linked to several companies that brings back the selection page instead of a
        /// redirect.
        /// </summary>
        private Task<HttpResponseMessage> Login(HttpClient cliente, string usuario, string senha, string empresa = "") =>
            Programa<ContaTests>.Postar(cliente, "/Conta/Login", new Dictionary<string, string> { ["Usuario"] = usuario, ["Senha"] = senha, ["Empresa"] = empresa });

        /// <summary>Pessoa e usuário (senha "senha") ligados às empresas com os papéis dados.</summary>
        private int NovoUsuario(string login, params (int empresa, int papel)[] vinculos)
        {
            // The Pessoa is reached only through the Usuario's navigation, and the company links
            // only through the Pessoa's collection, so the one SaveChanges inserts the whole
            // graph. With no vinculos the user exists but belongs to no company.
            using var contexto = programa.Contexto();
            var pessoa = new Pessoa { Nome = login, IdTipoPessoa = Tipos.PESSOA_PF, DataCriacao = DateTime.Now };
            foreach (var (empresa, papel) in vinculos)
                pessoa.PessoaPessoaIdPessoaColaboradorNavigations.Add(new PessoaPessoa { IdPessoaEmpresa = empresa, IdPapel = papel, DataInclusao = DateTime.Now });
            contexto.Usuarios.Add(new Usuario { Nome = login, Login = login, Senha = Funcoes.GeraSenhaHash("senha"), IdPessoaNavigation = pessoa, DataCriacao = DateTime.Now });
            contexto.SaveChanges();
            // IdPessoa is filled in only after SaveChanges has inserted the row.
            return pessoa.IdPessoa;
        }

        [Fact]
        public async Task Login_AdminEntraNaAreaEUsuarioOuSenhaErradosSaoRecusados()
        {
            // The Redirect and Location checks rely on this client not following redirects, and
            // the later GET relies on it keeping the login cookie.
            var cliente = programa.Cliente();
            var resposta = await Login(cliente, "admin", "admin");
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            Assert.Equal("/Administrativo", resposta.Headers.Location.OriginalString);
            Assert.Contains("<span id=\"nome-usuario\">Administrador</span>", await cliente.GetStringAsync("/Administrativo"));
            // A empresa Sistema do admin não tem CNPJ: a tela abre assim mesmo.
            Assert.Equal(HttpStatusCode.OK, (await cliente.GetAsync("/Conta/MinhaEmpresa")).StatusCode);

            // Each failing attempt uses a fresh client, so the successful login above has no
            // effect on it. A wrong password and an unknown login are expected to give different
            // messages.
            Assert.Contains("Senha inválida", await Html(await Login(programa.Cliente(), "admin", "errada")));
            Assert.Contains("Usuário inválido", await Html(await Login(programa.Cliente(), "ninguem", "admin")));
        }

        [Fact]
        public async Task Login_UsuarioEmDuasEmpresasEscolheAEmpresaERecebeOsPapeisDela()
        {
            // One user is administrator in one company and operator in the other, so the rights
            // granted depend on the company picked at login.
            NovoUsuario("duplo", (Pessoas.AUTONOMOS, Papeis.PF_ADMINISTRADOR), (Pessoas.TORRE_CONTROLE, Papeis.PF_OPERADOR));

            // Without Empresa the answer is a page with a company select, each entry being the
            // company name followed by a text in parentheses.
            string html = await Html(await Login(programa.Cliente(), "duplo", "senha"));
            Assert.Contains("<select", html);
            Assert.Contains("Autônomos (Transportadora)", html);
            Assert.Contains("Torre de Controle (Torre de Controle)", html);

            // Separate clients keep the two sessions apart. The administrator choice may open the
            // collaborator list, while the operator choice is redirected to the access-denied
            // page.
            var administrador = programa.Cliente();
            Assert.Equal(HttpStatusCode.Redirect, (await Login(administrador, "duplo", "senha", Pessoas.AUTONOMOS.ToString())).StatusCode);
            Assert.Equal(HttpStatusCode.OK, (await administrador.GetAsync($"/Colaborador/Index?idEmpresa={Pessoas.AUTONOMOS}")).StatusCode);

            var operador = programa.Cliente();
            Assert.Equal(HttpStatusCode.Redirect, (await Login(operador, "duplo", "senha", Pessoas.TORRE_CONTROLE.ToString())).StatusCode);
            var negado = await operador.GetAsync($"/Colaborador/Index?idEmpresa={Pessoas.TORRE_CONTROLE}");
            Assert.Contains("acesso-negado", negado.Headers.Location.OriginalString);

            // Uma empresa sem papel ativo entra na lista também.
            int semPapel;
            // The company is saved first so its generated IdPessoa can be passed to NovoUsuario as
            // a link target. It gets no PapelPessoa row.
            using (var contexto = programa.Contexto())
            {
                var empresa = new Pessoa { Nome = "Sem Papel", IdTipoPessoa = Tipos.PESSOA_PJ, DataCriacao = DateTime.Now };
                contexto.Pessoas.Add(empresa);
                contexto.SaveChanges();
                semPapel = empresa.IdPessoa;
            }
            NovoUsuario("semPapel", (Pessoas.AUTONOMOS, Papeis.PF_OPERADOR), (semPapel, Papeis.PF_OPERADOR));
            // Only the text up to the parenthesis is checked, since what follows is not fixed for
            // a company without a role.
            Assert.Contains("Sem Papel (", await Html(await Login(programa.Cliente(), "semPapel", "senha")));
        }

        [Fact]
        public async Task MeuPerfil_AlteraONomeEGuardaAFotoCompactada()
        {
            int id = NovoUsuario("perfil", (Pessoas.AUTONOMOS, Papeis.PF_OPERADOR));
            var cliente = await programa.Entrar("perfil", "senha");

            // This is a blank 1000 by 600 bitmap encoded as PNG. The stored image is later
            // expected to be 480 pixels wide, so the upload must be resized on the way in.
            using var bitmap = new SKBitmap(1000, 600);
            byte[] foto = SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Png, 100).ToArray();
            var arquivo = new ByteArrayContent(foto);
            arquivo.Headers.ContentType = new MediaTypeHeaderValue("image/png");
            // The form is multipart because of the file, so the anti-forgery token is fetched from
            // the profile page and added by hand alongside the other fields.
            var formulario = new MultipartFormDataContent
            {
                { new StringContent(await Programa<ContaTests>.Token(cliente, "/Conta/MeuPerfil")), "__RequestVerificationToken" },
                { new StringContent(id.ToString()), "Id" },
                { new StringContent(Papeis.PF_OPERADOR.ToString()), "IdPapel" },
                { new StringContent(Pessoas.AUTONOMOS.ToString()), "idEmpresa" },
                { new StringContent("Perfil Alterado"), "Nome" },
                { arquivo, "Imagem", "foto.png" }
            };
            var resposta = await cliente.PostAsync($"/Conta/MeuPerfil/{id}", formulario);

            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("Perfil Alterado", await Html(resposta));
            // Both the Pessoa and the Usuario hold a name, and both are expected to change. Single
            // on the audit rows means exactly one Pessoa change is recorded: the name going from
            // the login value "perfil" to the new one.
            using var contexto = programa.Contexto();
            var pessoa = contexto.Pessoas.Single(p => p.IdPessoa == id);
            Assert.Equal("Perfil Alterado", pessoa.Nome);
            Assert.Equal("Perfil Alterado", contexto.Usuarios.Single(u => u.IdPessoa == id).Nome);
            Assert.Equal(480, SKBitmap.Decode(pessoa.Imagem).Width);
            var auditoria = contexto.Auditoria.Single(a => a.Tabela == "Pessoa" && a.IdObjeto == id);
            Assert.Equal(("Nome", "perfil", "Perfil Alterado"), (auditoria.Coluna, auditoria.ValorAntigo, auditoria.ValorNovo));
        }

        [Fact]
        public async Task MinhaEmpresa_AlteraONomeFantasiaDeEmpresaComCnpj()
        {
            // The role and the CNPJ are child collections, so one SaveChanges inserts all three
            // rows. The CNPJ is what lets the later post pass validation.
            var empresa = new Pessoa
            {
                Nome = "Cliente Ltda", Apelido = "Cliente", IdTipoPessoa = Tipos.PESSOA_PJ, DataCriacao = DateTime.Now,
                PapelPessoas = { new PapelPessoa { IdPapel = Papeis.PJ_CLIENTE, DataInclusao = DateTime.Now } },
                Documentos = { new Documento { IdTipoDocumento = Tipos.DOCUMENTO_CNPJ, Codigo = "11222333000181" } }
            };
            using (var contexto = programa.Contexto()) { contexto.Pessoas.Add(empresa); contexto.SaveChanges(); }
            NovoUsuario("gestor", (empresa.IdPessoa, Papeis.PF_ADMINISTRADOR));
            var cliente = await programa.Entrar("gestor", "senha");
            Assert.Contains("11222333000181", await cliente.GetStringAsync("/Conta/MinhaEmpresa"));

            var campos = new Dictionary<string, string>
            {
                ["Id"] = empresa.IdPessoa.ToString(), ["Cnpj"] = "11222333000181", ["Nome"] = "Cliente Ltda", ["NomeFantasia"] = "Cliente Novo"
            };
            // Only NomeFantasia differs from the stored values. It maps to Apelido, so a single
            // audit row on that column is expected.
            var resposta = await Programa<ContaTests>.Postar(cliente, $"/Conta/MinhaEmpresa/{empresa.IdPessoa}", campos, "/Conta/MinhaEmpresa");

            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            using (var contexto = programa.Contexto())
            {
                Assert.Equal("Cliente Novo", contexto.Pessoas.Single(p => p.IdPessoa == empresa.IdPessoa).Apelido);
                Assert.Equal("Apelido", contexto.Auditoria.Single(a => a.Tabela == "Pessoa" && a.IdObjeto == empresa.IdPessoa).Coluna);
            }

            // Sem CNPJ (a empresa Sistema do admin) a validação falha e a tela volta com o erro.
            var admin = await programa.Entrar();
            // The Sistema company has no CNPJ and the post sends none. The form therefore comes
            // back with status 200 and the required-field message instead of a redirect.
            campos = new Dictionary<string, string> { ["Id"] = Pessoas.SISTEMA.ToString(), ["Nome"] = "Sistema", ["NomeFantasia"] = "Sistema" };
            resposta = await Programa<ContaTests>.Postar(admin, $"/Conta/MinhaEmpresa/{Pessoas.SISTEMA}", campos, "/Conta/MinhaEmpresa");
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("CNPJ é obrigatório.", await Html(resposta));
        }

        [Fact]
        public async Task Logout_EncerraASessao()
        {
            // The session must first be able to open the collaborator list, so that the later
            // redirect shows the effect of the logout and not a missing right.
            var cliente = await programa.Entrar();
            Assert.Equal(HttpStatusCode.OK, (await cliente.GetAsync($"/Colaborador/Index?idEmpresa={Pessoas.SISTEMA}")).StatusCode);

            // GetStringAsync throws on a non-success status, so the logout is expected to answer
            // 200 with the login form rather than a redirect.
            Assert.Contains("action=\"/Conta/Login\"", await cliente.GetStringAsync("/Conta/Logout"));

            var resposta = await cliente.GetAsync($"/Colaborador/Index?idEmpresa={Pessoas.SISTEMA}");
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            Assert.Contains("/Conta/Login", resposta.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task ContaSemLogin_VaiParaOLogin()
        {
            var resposta = await programa.Cliente().GetAsync("/Conta/MeuPerfil");
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            Assert.Contains("/Conta/Login", resposta.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task Login_CampoVazioVoltaComAMensagem()
        {
            // An empty login is expected to come back with status 200 and the required-field
            // message. The double space is part of the expected text.
            var resposta = await Login(programa.Cliente(), "", "admin");
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("The Usuário:  field is required.", await Html(resposta));
        }

        [Fact]
        public async Task SessaoPerdidaComCookieValido_SaiEMostraQueASessaoExpirou()
        {
            // Só o cookie de login, sem o da sessão (como depois do tempo ocioso ou de um reinício).
            var cliente = programa.CreateClient(new() { AllowAutoRedirect = false, HandleCookies = false });
            // With HandleCookies off the client stores nothing, so only the cookie copied by hand
            // below goes out with later requests.
            var login = await Login(cliente, "admin", "admin");
            // Split(';')[0] keeps just the name=value pair of the header, dropping attributes such
            // as path and expiry.
            string cookie = login.Headers.GetValues("Set-Cookie").First(c => c.StartsWith(".AspNetCore.Cookies=")).Split(';')[0];
            cliente.DefaultRequestHeaders.Add("Cookie", cookie);

            // The server is expected to send the login cookie back with an empty value and
            // redirect to a page that, opened by a fresh client, shows the expiry message.
            var resposta = await cliente.GetAsync("/Conta/MeuPerfil");
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            Assert.Contains(".AspNetCore.Cookies=;", string.Join("\n", resposta.Headers.GetValues("Set-Cookie")));
            Assert.Contains("Sua sessão expirou", await Html(await programa.Cliente().GetAsync(resposta.Headers.Location)));
        }
    }
}
