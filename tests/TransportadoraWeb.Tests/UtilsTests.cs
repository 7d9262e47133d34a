/*
 * Unit tests that need no database or HTTP server: each test builds model objects or an image in
 * memory, calls one static helper and asserts its result. No state is shared between tests, so
 * they can run in any order.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using SkiaSharp;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;

namespace TransportadoraWeb.Tests
{
    /// <summary>
    /// The rules of Utils and Constantes that the screens and the API rest on.
    /// </summary>
    public class UtilsTests
    {
        /// <summary>
        /// Only IdPessoa and the IdPapel of each role link are set; every Papel navigation stays
        /// null.
        /// </summary>
        private static Pessoa Empresa(int id, params int[] papeis) =>
            new Pessoa { IdPessoa = id, PapelPessoas = papeis.Select(p => new PapelPessoa { IdPapel = p }).ToList() };

        [Fact]
        public void Permissoes_Basica_ExigeAdministradorEDecidePelaEmpresa()
        {
            var propria = Empresa(10, Papeis.PJ_TRANSPORTADORA);
            var cliente = Empresa(11, Papeis.PJ_CLIENTE);
            var sistema = Empresa(Pessoas.SISTEMA, Papeis.PJ_SISTEMA);

            // An operator profile is refused even on its own company, while ADM_TRA passes on its
            // own company but not on a client company.
            Assert.False(Permissoes.BASICA(new List<string> { "OPE_TRA" }, propria, propria));
            Assert.True(Permissoes.BASICA(new List<string> { "ADM_TRA" }, propria, propria));
            Assert.False(Permissoes.BASICA(new List<string> { "ADM_TRA" }, propria, cliente));
            // The system and control-tower admins act from their own companies on other ones. The
            // control-tower company is built with no roles, and its admin is still refused on the
            // system company.
            Assert.True(Permissoes.BASICA(new List<string> { Perfis.ADM_SIS }, sistema, cliente));
            Assert.True(Permissoes.BASICA(new List<string> { Perfis.ADM_TDC }, Empresa(Pessoas.TORRE_CONTROLE), cliente));
            Assert.False(Permissoes.BASICA(new List<string> { Perfis.ADM_TDC }, Empresa(Pessoas.TORRE_CONTROLE), sistema));

            // Only the system and control-tower admin profiles may list legal persons.
            Assert.True(Permissoes.BASICA_LISTA_PJ(new List<string> { Perfis.ADM_SIS }));
            Assert.True(Permissoes.BASICA_LISTA_PJ(new List<string> { Perfis.ADM_TDC }));
            Assert.False(Permissoes.BASICA_LISTA_PJ(new List<string> { "ADM_TRA" }));
        }

        [Fact]
        public void Perfis_GetPapeisUsuario_JuntaPapelDaPessoaEDaEmpresa()
        {
            var vinculo = new PessoaPessoa
            {
                IdPapelNavigation = new Papel { Codigo = "adm" },
                IdPessoaEmpresaNavigation = new Pessoa
                {
                    PapelPessoas = new List<PapelPessoa> { new PapelPessoa { IdPapelNavigation = new Papel { Codigo = "tra" } } }
                }
            };

            // The profile code joins the link's role code and the company's role code, upper-cased
            // and separated by an underscore: "adm" and "tra" give "ADM_TRA".
            Assert.Equal(new List<string> { "ADM_TRA" }, Perfis.GetPapeisUsuario(new List<PessoaPessoa> { vinculo }));
        }

        [Fact]
        public void Funcoes_Formatacoes()
        {
            // Eleven CPF digits get the 3.3.3-2 mask and fourteen CNPJ digits the 2.3.3/4-2 mask.
            Assert.Equal("529.982.247-25", Funcoes.FormataCodigoDocumento(new Documento { IdTipoDocumento = Tipos.DOCUMENTO_CPF, Codigo = "52998224725" }));
            Assert.Equal("11.222.333/0001-81", Funcoes.FormataCodigoDocumento(new Documento { IdTipoDocumento = Tipos.DOCUMENTO_CNPJ, Codigo = "11222333000181" }));
            // A code of the wrong length comes back unchanged, and so does a short CEP below.
            Assert.Equal("123", Funcoes.FormataCodigoDocumento(new Documento { IdTipoDocumento = Tipos.DOCUMENTO_CPF, Codigo = "123" }));
            Assert.Equal("01310-100", Funcoes.FormataCEP("01310100"));
            Assert.Equal("0131", Funcoes.FormataCEP("0131"));
            // The status is trimmed, lower-cased, stripped of accents and has its spaces turned
            // into hyphens.
            Assert.Equal("entrega-recusada", Funcoes.ClasseCssPorStatus(" Entrega Recusada "));
            Assert.Equal("ninguem-para-receber", Funcoes.ClasseCssPorStatus("Ninguém Para Receber"));
        }

        [Fact]
        public void Funcoes_SituacaoRota_PelasSituacoesAtuaisDasEntregas()
        {
            // The delivery history has a closed finalized entry (DataFim set) and an open entry
            // with the given situation; null gives an empty history.
            Entrega Com(int? idSituacao) => new Entrega
            {
                SituacaoEntregas = idSituacao == null ? new List<SituacaoEntrega>() : new List<SituacaoEntrega>
                {
                    new SituacaoEntrega { DataFim = DateTime.Now, IdSituacaoNavigation = new Situacao { IdSituacao = Situacoes.EN_FINALIZADA } },
                    new SituacaoEntrega { IdSituacaoNavigation = new Situacao { IdSituacao = idSituacao.Value } }
                }
            };

            // The closed finalized entry is ignored, so only the open entry counts as the current
            // situation.
            Assert.Equal("Não iniciada", Funcoes.SituacaoRota(new List<Entrega> { Com(null), Com(Situacoes.EN_DISPONIVEL) }));
            Assert.Equal("Iniciada", Funcoes.SituacaoRota(new List<Entrega> { Com(Situacoes.EN_FINALIZADA), Com(Situacoes.EN_EM_ANDAMENTO) }));
            // A delivery with no history does not stop the route from counting as started once
            // another delivery is finalized.
            Assert.Equal("Iniciada", Funcoes.SituacaoRota(new List<Entrega> { Com(Situacoes.EN_FINALIZADA), Com(null) }));
            Assert.Equal("Finalizada", Funcoes.SituacaoRota(new List<Entrega> { Com(Situacoes.EN_FINALIZADA), Com(Situacoes.EN_FINALIZADA) }));
        }

        [Fact]
        public void Funcoes_CompactaImagem_ReduzOLadoMaiorA480()
        {
            // A blank 1200x600 bitmap is encoded as a PNG.
            using var bitmap = new SKBitmap(1200, 600);
            using var grande = SKImage.FromBitmap(bitmap).Encode(SKEncodedImageFormat.Png, 100);

            using var compactada = SKBitmap.Decode(Funcoes.CompactaImagem(grande.ToArray()));

            // The longer side goes from 1200 to 480, a factor of 0.4, so the height goes from 600
            // to 240 and the aspect ratio is kept.
            Assert.Equal(480, compactada.Width);
            Assert.Equal(240, compactada.Height);
        }

        [Fact]
        public void Validacao_Documento_ConfereOsDigitosDoCpf()
        {
            // One ModelStateDictionary is reused, so the valid CPF must add no error for the
            // single error asserted below to be the only one.
            var modelState = new ModelStateDictionary();
            Validacao.DOCUMENTO(null, new Documento { IdTipoDocumento = Tipos.DOCUMENTO_CPF, Codigo = "52998224725" }, modelState, "Cpf");
            Assert.True(modelState.IsValid);

            // Changing the last check digit from 5 to 6 fails the CPF check.
            Validacao.DOCUMENTO(null, new Documento { IdTipoDocumento = Tipos.DOCUMENTO_CPF, Codigo = "52998224726" }, modelState, "Cpf");
            Assert.Equal("CPF inválido.", modelState["Cpf"].Errors.Single().ErrorMessage);
        }
    }
}
