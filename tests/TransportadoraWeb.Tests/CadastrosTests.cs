/*
 * Drives the running program as the admin user through collaborator, contact and address forms,
 * and checks the effects by reading the database through fresh contexts. Forms are sent with
 * Postar, which turns named fields into strings and hands them to the fixture's Postar together
 * with a page URL. Collaborators either come through the Create form or are written straight into
 * the database by Colaborador, which gives each one a CPF from NovoCpf so tests never share a
 * person. Each Auditoria query lists only the audited column names the admin user wrote for a
 * given table row, so the assertions state exactly which fields an edit or deletion must record.
 */
using System.Net;
using System.Text.Json;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;

namespace TransportadoraWeb.Tests
{
    /// <summary>
    /// Colaboradores, contatos e endereços (com a trilha de auditoria), pelo programa rodando,
    /// como admin (ADM_SIS).
    /// </summary>
    public class CadastrosTests : IClassFixture<Programa<CadastrosTests>>
    {
        private readonly Programa<CadastrosTests> programa;
        /// <summary>
        /// Shared by every test in the class; each call to NovoCpf increments it first, so the nine
        /// base digits start at 123456001.
        /// </summary>
        private static int sequencia = 123456000;

        public CadastrosTests(Programa<CadastrosTests> programa) { this.programa = programa; }

        /// <summary>Um CPF válido ainda não usado.</summary>
        private static string NovoCpf()
        {
            // Interlocked makes concurrent tests draw distinct numbers; each character becomes its
            // digit value.
            var d = Interlocked.Increment(ref sequencia).ToString().Select(c => c - '0').ToList();
            // Appends the two CPF check digits: for the first, the nine digits are weighted 10
            // down to 2; for the second, the ten digits are weighted 11 down to 2. A remainder
            // below 2 mod 11 gives 0, otherwise 11 minus the remainder.
            for (int k = 10; k <= 11; k++)
            {
                // Example for 123456001: the weighted sum is 142, 142 % 11 = 10, so the digit is
                // 1; then 166 % 11 = 1, so the digit is 0, giving 12345600110.
                int resto = Enumerable.Range(0, k - 1).Sum(i => d[i] * (k - i)) % 11;
                d.Add(resto < 2 ? 0 : 11 - resto);
            }
            return string.Concat(d);
        }

        /// <summary>
        /// Formats a bare 11-digit CPF the way the application displays it, so the tests can post
        /// the punctuated form and search pages for it.
        /// </summary>
        private static string Pontuado(string cpf) =>
            Funcoes.FormataCodigoDocumento(new Documento { IdTipoDocumento = Tipos.DOCUMENTO_CPF, Codigo = cpf });

        private static async Task<string> Html(HttpResponseMessage resposta) =>
            WebUtility.HtmlDecode(await resposta.Content.ReadAsStringAsync());

        /// <summary>
        /// Each tuple is a field name and a value; the value is posted via ToString, and a null
        /// value stays null.
        /// </summary>
        private static Task<HttpResponseMessage> Postar(HttpClient cliente, string url, string pagina, params (string, object)[] campos) =>
            Programa<CadastrosTests>.Postar(cliente, url, campos.ToDictionary(c => c.Item1, c => c.Item2?.ToString()), pagina);

        /// <summary>
        /// Posts the collaborator Create form with a fixed password and a name derived from the
        /// CPF; the CPF is sent punctuated, and the tests then look it up bare in Documento.Codigo.
        /// </summary>
        private static Task<HttpResponseMessage> CriaColaborador(HttpClient cliente, int empresa, string cpf, int papel, bool admin = false) =>
            Postar(cliente, "/Colaborador/Create", $"/Colaborador/Create?idEmpresa={empresa}",
                ("idEmpresa", empresa), ("Nome", "Colaborador " + cpf), ("Cpf", Pontuado(cpf)),
                ("IdPapel", papel), ("Senha", "segredo"), ("IsAdmin", admin));

        /// <summary>Colaborador gravado direto no banco, com vínculos incluídos há um minuto.</summary>
        private (int id, string cpf) Colaborador(params (int empresa, int papel)[] vinculos)
        {
            // The person, the CPF document, the links and a user whose login is the CPF are saved
            // in one SaveChanges through the Usuario's navigation. All dates are a minute in the
            // past, and the name is "Antes", which later assertions use to tell seeded values from
            // edited ones.
            string cpf = NovoCpf();
            var antes = DateTime.Now.AddMinutes(-1);
            var pessoa = new Pessoa { Nome = "Antes", IdTipoPessoa = Tipos.PESSOA_PF, DataCriacao = antes, Documentos = { new Documento { IdTipoDocumento = Tipos.DOCUMENTO_CPF, Codigo = cpf } } };
            foreach (var (empresa, papel) in vinculos)
                pessoa.PessoaPessoaIdPessoaColaboradorNavigations.Add(new PessoaPessoa { IdPessoaEmpresa = empresa, IdPapel = papel, DataInclusao = antes });
            using var contexto = programa.Contexto();
            contexto.Usuarios.Add(new Usuario { Nome = "Antes", Login = cpf, Senha = "-", IdPessoaNavigation = pessoa });
            contexto.SaveChanges();
            // IdPessoa holds the key the database generated, because SaveChanges has run.
            return (pessoa.IdPessoa, cpf);
        }

        /// <summary>
        /// Each call opens a new context, so the query reads the rows the server wrote rather than
        /// entities already tracked by a test context.
        /// </summary>
        private List<PessoaPessoa> Vinculos(int id) => programa.Contexto().PessoaPessoas.Where(pp => pp.IdPessoaColaborador == id).ToList();

        /// <summary>
        /// Sorted by column name, so assertions can compare against an exact array regardless of
        /// the order in which the rows were written.
        /// </summary>
        private List<string> Auditoria(string tabela, int id) =>
            programa.Contexto().Auditoria.Where(a => a.Tabela == tabela && a.IdObjeto == id && a.IdUsuarioAlteracao == Pessoas.ADMINISTRADOR).Select(a => a.Coluna).OrderBy(c => c).ToList();

        [Fact]
        public async Task Colaborador_CriarComCpfNovo_CriaPessoaUsuarioDocumentoEVinculo()
        {
            var cliente = await programa.Entrar();
            string cpf = NovoCpf();

            var resposta = await CriaColaborador(cliente, Pessoas.AUTONOMOS, cpf, Papeis.PF_MOTORISTA);

            // A successful Create answers with a redirect, and the page it points to must also
            // load.
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            Assert.Equal(HttpStatusCode.OK, (await cliente.GetAsync(resposta.Headers.Location)).StatusCode);
            using var contexto = programa.Contexto();
            // Documento.Codigo holds the bare digits even though the form sent the punctuated CPF.
            var documento = contexto.Documentos.Single(d => d.Codigo == cpf && d.IdTipoDocumento == Tipos.DOCUMENTO_CPF);
            var pessoa = contexto.Pessoas.Single(p => p.IdPessoa == documento.IdPessoa);
            Assert.Equal("Colaborador " + cpf, pessoa.Nome);
            Assert.Equal(Funcoes.GeraSenhaHash("segredo"), contexto.Usuarios.Single(u => u.IdPessoa == pessoa.IdPessoa && u.Login == cpf).Senha);
            var vinculo = Assert.Single(Vinculos(pessoa.IdPessoa));
            Assert.Equal((Pessoas.AUTONOMOS, (int?)Papeis.PF_MOTORISTA), (vinculo.IdPessoaEmpresa, vinculo.IdPapel));
            Assert.Null(vinculo.DataExclusao);
            // The Index page shows the CPF in its punctuated form.
            Assert.Contains(Pontuado(cpf), await cliente.GetStringAsync($"/Colaborador/Index?idEmpresa={Pessoas.AUTONOMOS}"));
        }

        [Fact]
        public async Task Colaborador_MesmoCpfEmOutraEmpresa_VinculaAMesmaPessoaEAdminDoSistema()
        {
            var cliente = await programa.Entrar();
            string cpf = NovoCpf();
            await CriaColaborador(cliente, Pessoas.AUTONOMOS, cpf, Papeis.PF_MOTORISTA);

            // Same CPF in a second company with IsAdmin set: the existing person is reused and
            // gets a new link, and IsAdmin adds a link to Pessoas.SISTEMA.
            var resposta = await CriaColaborador(cliente, Pessoas.TORRE_CONTROLE, cpf, Papeis.PF_ADMINISTRADOR, admin: true);

            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            var documento = programa.Contexto().Documentos.Single(d => d.Codigo == cpf);
            var vinculos = Vinculos(documento.IdPessoa.Value).Select(v => (v.IdPessoaEmpresa, v.IdPapel)).OrderBy(v => v.IdPessoaEmpresa);
            // Sorted by company id; the expected array lists SISTEMA, TORRE_CONTROLE, AUTONOMOS in
            // that order, so the test relies on those ids being ascending.
            Assert.Equal(new[] { (Pessoas.SISTEMA, (int?)Papeis.PF_ADMINISTRADOR), (Pessoas.TORRE_CONTROLE, Papeis.PF_ADMINISTRADOR), (Pessoas.AUTONOMOS, Papeis.PF_MOTORISTA) }, vinculos);
        }

        [Fact]
        public async Task Colaborador_Criar_RecusaCpfInvalidoCpfJaNaEmpresaEFuncaoVazia()
        {
            var cliente = await programa.Entrar();

            // An invalid CPF redisplays the form with the message, and no document is written.
            var resposta = await CriaColaborador(cliente, Pessoas.AUTONOMOS, "12345678900", Papeis.PF_MOTORISTA);
            Assert.Contains("CPF inválido.", await Html(resposta));
            Assert.False(programa.Contexto().Documentos.Any(d => d.Codigo == "12345678900"));

            // A CPF already linked to the same company is refused, even when the posted function
            // differs.
            var (_, cpf) = Colaborador((Pessoas.AUTONOMOS, Papeis.PF_MOTORISTA));
            Assert.Contains("Colaborador já cadastrado nesta empresa.", await Html(await CriaColaborador(cliente, Pessoas.AUTONOMOS, cpf, Papeis.PF_OPERADOR)));

            // IdPapel 0 redisplays the form with status 200 rather than redirecting.
            resposta = await CriaColaborador(cliente, Pessoas.AUTONOMOS, NovoCpf(), 0);
            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
            Assert.Contains("Função é obrigatória.", await Html(resposta));
        }

        [Fact]
        public async Task Colaborador_EditarFuncao_FechaOVinculoAntigoEAbreOutroEAudita()
        {
            var cliente = await programa.Entrar();
            var (id, _) = Colaborador((Pessoas.AUTONOMOS, Papeis.PF_MOTORISTA));

            var resposta = await Postar(cliente, $"/Colaborador/Edit/{id}", $"/Colaborador/Edit/{id}?idEmpresa={Pessoas.AUTONOMOS}",
                ("Id", id), ("idEmpresa", Pessoas.AUTONOMOS), ("Nome", "Depois"), ("IdPapel", Papeis.PF_OPERADOR));

            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            var vinculos = Vinculos(id);
            // Changing the function closes the old link, setting DataExclusao and recording the
            // admin as IdUsuarioExclusao, and opens a new link instead of updating the old one.
            Assert.Equal(Pessoas.ADMINISTRADOR, vinculos.Single(v => v.IdPapel == Papeis.PF_MOTORISTA && v.DataExclusao != null).IdUsuarioExclusao);
            Assert.Single(vinculos, v => v.IdPapel == Papeis.PF_OPERADOR && v.DataExclusao == null);
            // The new name is copied to the Usuario as well as to the Pessoa.
            Assert.Equal("Depois", programa.Contexto().Usuarios.Single(u => u.IdPessoa == id).Nome);
            // Only the name change is audited on Pessoa; the function change, which lives in the
            // links, adds no Pessoa audit row.
            Assert.Equal(new[] { "Nome" }, Auditoria("Pessoa", id));
        }

        [Fact]
        public async Task Colaborador_EditarAdminDaTorreQueSegueAdmin_MantemUmSoVinculoDeAdminDoSistema()
        {
            var cliente = await programa.Entrar();
            var (id, _) = Colaborador((Pessoas.TORRE_CONTROLE, Papeis.PF_ADMINISTRADOR), (Pessoas.SISTEMA, Papeis.PF_ADMINISTRADOR));

            var resposta = await Postar(cliente, $"/Colaborador/Edit/{id}", $"/Colaborador/Edit/{id}?idEmpresa={Pessoas.TORRE_CONTROLE}",
                ("Id", id), ("idEmpresa", Pessoas.TORRE_CONTROLE), ("Nome", "Depois"), ("IdPapel", Papeis.PF_ADMINISTRADOR), ("IsAdmin", true));

            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            // The collaborator already has an open SISTEMA admin link, so an edit that keeps
            // IsAdmin must not add a second one.
            Assert.Single(Vinculos(id), v => v.IdPessoaEmpresa == Pessoas.SISTEMA && v.DataExclusao == null);
        }

        [Fact]
        public async Task Colaborador_Excluir_FechaOVinculoEExcluiAPessoaQuandoNenhumaEmpresaATem()
        {
            var cliente = await programa.Entrar();
            var (id, cpf) = Colaborador((Pessoas.AUTONOMOS, Papeis.PF_MOTORISTA), (Pessoas.TORRE_CONTROLE, Papeis.PF_OPERADOR));

            // Leaving the first of two companies closes only that link; the person stays active
            // and disappears from that company's Index.
            await Postar(cliente, $"/Colaborador/Delete/{id}", $"/Colaborador/Index?idEmpresa={Pessoas.AUTONOMOS}", ("idEmpresa", Pessoas.AUTONOMOS));
            Assert.NotNull(Vinculos(id).Single(v => v.IdPessoaEmpresa == Pessoas.AUTONOMOS).DataExclusao);
            Assert.Null(programa.Contexto().Pessoas.Single(p => p.IdPessoa == id).DataExclusao);
            Assert.DoesNotContain(Pontuado(cpf), await cliente.GetStringAsync($"/Colaborador/Index?idEmpresa={Pessoas.AUTONOMOS}"));

            // Removing the last company link also marks the Pessoa and its Usuario with
            // DataExclusao.
            var resposta = await Postar(cliente, $"/Colaborador/Delete/{id}", $"/Colaborador/Index?idEmpresa={Pessoas.TORRE_CONTROLE}", ("idEmpresa", Pessoas.TORRE_CONTROLE));
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            using var contexto = programa.Contexto();
            Assert.All(Vinculos(id), v => Assert.NotNull(v.DataExclusao));
            Assert.NotNull(contexto.Pessoas.Single(p => p.IdPessoa == id).DataExclusao);
            Assert.NotNull(contexto.Usuarios.Single(u => u.IdPessoa == id).DataExclusao);
            // Deleting the person audits exactly one column, DataExclusao.
            Assert.Equal(new[] { "DataExclusao" }, Auditoria("Pessoa", id));
        }

        [Fact]
        public async Task Colaborador_BuscaPorCpfComOuSemPontuacao()
        {
            var cliente = await programa.Entrar();
            var (id, cpf) = Colaborador((Pessoas.AUTONOMOS, Papeis.PF_MOTORISTA));
            // The search accepts both the bare and the punctuated CPF and returns the seeded
            // person's id and name.
            foreach (string busca in new[] { cpf, Pontuado(cpf) })
            {
                var json = JsonDocument.Parse(await cliente.GetStringAsync($"/Colaborador/BuscaColaborador?cpf={Uri.EscapeDataString(busca)}")).RootElement;
                Assert.Equal(id, json.GetProperty("idPessoa").GetInt32());
                Assert.Equal("Antes", json.GetProperty("nome").GetString());
            }
            // An unused CPF returns 204 No Content rather than an empty JSON body.
            Assert.Equal(HttpStatusCode.NoContent, (await cliente.GetAsync($"/Colaborador/BuscaColaborador?cpf={NovoCpf()}")).StatusCode);
        }

        [Fact]
        public async Task Contato_CriarEditarExcluir_ComAuditoria()
        {
            var cliente = await programa.Entrar();
            int pessoa = Pessoas.ADMINISTRADOR;

            var resposta = await Postar(cliente, "/Contato/Create", $"/Contato/Create?idPessoa={pessoa}",
                ("IdPessoa", pessoa), ("IdTipoContato", Tipos.CONTATO_EMAIL), ("Nome", "Pessoal"), ("Contato1", "admin@exemplo.com"));
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            Assert.Contains("admin@exemplo.com", await cliente.GetStringAsync($"/Contato/Index?idPessoa={pessoa}"));
            int id = programa.Contexto().Contatos.Single(c => c.Contato1 == "admin@exemplo.com").IdContato;

            resposta = await Postar(cliente, $"/Contato/Edit/{id}", $"/Contato/Edit/{id}?idPessoa={pessoa}",
                ("IdContato", id), ("IdPessoa", pessoa), ("IdTipoContato", Tipos.CONTATO_CELULAR), ("Nome", "Celular"), ("Contato1", "11 99999-0000"));
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            var contato = programa.Contexto().Contatos.Single(c => c.IdContato == id);
            Assert.Equal((Tipos.CONTATO_CELULAR, "Celular", "11 99999-0000"), (contato.IdTipoContato.Value, contato.Nome, contato.Contato1));
            // Audited column names differ from property names: Contato1 is audited as Contato and
            // IdTipoContato as TipoContato, and all three changed fields appear.
            Assert.Equal(new[] { "Contato", "Nome", "TipoContato" }, Auditoria("Contato", id));

            // Deletion sets DataExclusao, keeping the row, and the Index stops listing it.
            await Postar(cliente, $"/Contato/Delete/{id}", $"/Contato/Index?idPessoa={pessoa}", ("idPessoa", pessoa));
            Assert.NotNull(programa.Contexto().Contatos.Single(c => c.IdContato == id).DataExclusao);
            Assert.DoesNotContain("11 99999-0000", await cliente.GetStringAsync($"/Contato/Index?idPessoa={pessoa}"));
            Assert.Contains("DataExclusao", Auditoria("Contato", id));
        }

        [Fact]
        public async Task Endereco_CriarEditarExcluir_ComAuditoria()
        {
            var cliente = await programa.Entrar();
            int pessoa = Pessoas.ADMINISTRADOR;

            var resposta = await Postar(cliente, "/Endereco/Create", $"/Endereco/Create?idPessoa={pessoa}", ("idPessoa", pessoa), ("Cep", "01310-100"),
                ("Logradouro", "Avenida Paulista"), ("Numero", 1578), ("Bairro", "Bela Vista"), ("Cidade", "São Paulo"), ("Uf", "SP"), ("Pais", "Brasil"));
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            Assert.Contains("01310-100", await cliente.GetStringAsync($"/Endereco/Index?idPessoa={pessoa}"));
            var endereco = programa.Contexto().Enderecos.Single(e => e.EnderecoPessoas.Any(p => p.IdPessoa == pessoa));
            // The CEP is stored without the hyphen and shown with it on the Index page.
            Assert.Equal("01310100", endereco.Cep);
            int id = endereco.IdEndereco;
            var vinculo = programa.Contexto().Set<EnderecoPessoa>().Single(p => p.IdEndereco == id);
            // The EnderecoPessoa link is stamped with the current time and the id of the admin
            // user who is logged in.
            Assert.InRange(vinculo.DataInclusao, DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.Equal(programa.Contexto().Usuarios.Single(u => u.Login == "admin").IdUsuario, vinculo.IdUsuarioInclusao);

            // The Cep is posted bare here, and it is equal to the stored value, so only Numero
            // (1578 to 1000) and Complemento (empty to "Sala 1") are audited.
            resposta = await Postar(cliente, $"/Endereco/Edit/{id}", $"/Endereco/Edit/{id}?idPessoa={pessoa}", ("IdEndereco", id), ("idPessoa", pessoa), ("Cep", "01310100"),
                ("Logradouro", "Avenida Paulista"), ("Numero", 1000), ("Complemento", "Sala 1"), ("Bairro", "Bela Vista"), ("Cidade", "São Paulo"), ("Uf", "SP"), ("Pais", "Brasil"));
            Assert.Equal(HttpStatusCode.Redirect, resposta.StatusCode);
            Assert.Equal(1000, programa.Contexto().Enderecos.Single(e => e.IdEndereco == id).Numero);
            Assert.Equal(new[] { "Complemento", "Numero" }, Auditoria("Endereco", id));

            // Soft deletion: DataExclusao is set, and the address leaves the Index.
            await Postar(cliente, $"/Endereco/Delete/{id}", $"/Endereco/Index?idPessoa={pessoa}", ("idPessoa", pessoa));
            Assert.NotNull(programa.Contexto().Enderecos.Single(e => e.IdEndereco == id).DataExclusao);
            Assert.DoesNotContain("01310-100", await cliente.GetStringAsync($"/Endereco/Index?idPessoa={pessoa}"));
        }

        [Fact]
        public async Task Endereco_BuscaCep_DevolveOEnderecoDoServico()
        {
            var cliente = await programa.Entrar();

            // The lookup returns JSON with lowercase property names; these assertions pin the
            // street, district, city and state that the endpoint must give for this CEP.
            var json = JsonDocument.Parse(await cliente.GetStringAsync("/Endereco/BuscaCep?cep=01310-100")).RootElement;

            Assert.Equal(("Avenida Paulista", "Bela Vista", "São Paulo", "SP"),
                (json.GetProperty("logradouro").GetString(), json.GetProperty("bairro").GetString(), json.GetProperty("cidade").GetString(), json.GetProperty("uf").GetString()));
        }
    }
}
