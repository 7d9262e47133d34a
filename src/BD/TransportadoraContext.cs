/*
 * Exposes one Entity Framework Core DbSet per entity table, and all queries and saves go through
 * this context. Both constructors apply the same change tracker defaults before any query runs. As
 * a result, reads return detached entities whose related data must be requested explicitly.
 */
using TransportadoraWeb.Models;
using Microsoft.EntityFrameworkCore;

namespace TransportadoraWeb.BD;

public partial class TransportadoraContext : DbContext
{
    public TransportadoraContext()
    {
        // With lazy loading off, reading a navigation property never triggers a query; it holds
        // only what Include or an explicit load fetched.
        ChangeTracker.LazyLoadingEnabled = false;
        // With no tracking as the default, entities read here are not watched for changes. Editing
        // one and calling SaveChanges writes nothing unless it is first attached, for example with
        // Update, or queried with AsTracking.
        ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
    }

    /// <summary>
    /// The options must carry the database provider and connection, because OnConfiguring below
    /// adds none.
    /// </summary>
    public TransportadoraContext(DbContextOptions<TransportadoraContext> options)
        : base(options)
    {
        // These repeat the parameterless constructor's settings so that both ways of building the
        // context behave alike.
        ChangeTracker.LazyLoadingEnabled = false;
        ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
    }

    public virtual DbSet<AgendamentoEntrada> AgendamentoEntrada { get; set; }

    public virtual DbSet<Auditoria> Auditoria { get; set; }

    public virtual DbSet<Contato> Contatos { get; set; }

    public virtual DbSet<Conversa> Conversas { get; set; }

    public virtual DbSet<ConversaPessoa> ConversaPessoas { get; set; }

    public virtual DbSet<Documento> Documentos { get; set; }

    public virtual DbSet<Endereco> Enderecos { get; set; }

    public virtual DbSet<EnderecoNotaFiscal> EnderecoNotaFiscals { get; set; }

    public virtual DbSet<EnderecoPessoa> EnderecoPessoas { get; set; }

    public virtual DbSet<Entrega> Entregas { get; set; }

    public virtual DbSet<Funcionalidade> Funcionalidades { get; set; }

    public virtual DbSet<Item> Items { get; set; }

    public virtual DbSet<Mensagem> Mensagems { get; set; }

    public virtual DbSet<MensagemUsuario> MensagemUsuarios { get; set; }

    public virtual DbSet<NotaFiscal> NotaFiscals { get; set; }

    public virtual DbSet<Papel> Papels { get; set; }

    public virtual DbSet<PapelPessoa> PapelPessoas { get; set; }

    public virtual DbSet<Parametro> Parametros { get; set; }

    public virtual DbSet<Perfil> Perfils { get; set; }

    public virtual DbSet<PerfilFuncionalidade> PerfilFuncionalidades { get; set; }

    public virtual DbSet<PerfilUsuario> PerfilUsuarios { get; set; }

    public virtual DbSet<Pessoa> Pessoas { get; set; }

    public virtual DbSet<PessoaPessoa> PessoaPessoas { get; set; }

    public virtual DbSet<PessoaVeiculo> PessoaVeiculos { get; set; }

    public virtual DbSet<Rotum> Rota { get; set; }

    public virtual DbSet<Situacao> Situacaos { get; set; }

    public virtual DbSet<SituacaoAgendamentoEntrada> SituacaoAgendamentoEntrada { get; set; }

    public virtual DbSet<SituacaoEntrega> SituacaoEntregas { get; set; }

    public virtual DbSet<SituacaoNotaFiscal> SituacaoNotaFiscals { get; set; }

    public virtual DbSet<TipoContato> TipoContatos { get; set; }

    public virtual DbSet<TipoConversa> TipoConversas { get; set; }

    public virtual DbSet<TipoDocumento> TipoDocumentos { get; set; }

    public virtual DbSet<TipoMensagem> TipoMensagems { get; set; }

    public virtual DbSet<TipoPessoa> TipoPessoas { get; set; }

    public virtual DbSet<TipoVeiculo> TipoVeiculos { get; set; }

    public virtual DbSet<Topico> Topicos { get; set; }

    public virtual DbSet<Usuario> Usuarios { get; set; }

    public virtual DbSet<Veiculo> Veiculos { get; set; }

    /// <summary>
    /// This is left empty, so the provided options are the only configuration.
    /// </summary>
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
    }
}
