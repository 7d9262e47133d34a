/*
 * Entity for an application user: name, login and password, optional creation and exclusion times,
 * an optional image and an optional link to a Pessoa. Most of the class is reverse navigation: for
 * many related entities it declares a pair of collections, one per user key on that entity, such
 * as creation or inclusion and exclusion, plus collections of the users this user created or
 * excluded. The constructor fills every collection with an empty set so callers can add to them at
 * once, while the single-reference navigations at the end start null.
 */
using System;
using System.Collections.Generic;

namespace TransportadoraWeb.Models;

public partial class Usuario
{
    /// <summary>
    /// Creates all 40 collections as empty HashSets, so a newly constructed Usuario never has a
    /// null collection, though the public setters still allow any of them to be replaced or set to
    /// null.
    /// </summary>
    public Usuario()
    {
        AgendamentoEntradaIdUsuarioCriacaoNavigations = new HashSet<AgendamentoEntrada>();
        AgendamentoEntradaIdUsuarioExclusaoNavigations = new HashSet<AgendamentoEntrada>();
        Auditoria = new HashSet<Auditoria>();
        ContatoIdUsuarioCriacaoNavigations = new HashSet<Contato>();
        ContatoIdUsuarioExclusaoNavigations = new HashSet<Contato>();
        ConversaIdUsuarioFimNavigations = new HashSet<Conversa>();
        ConversaIdUsuarioInicioNavigations = new HashSet<Conversa>();
        DocumentoIdUsuarioCriacaoNavigations = new HashSet<Documento>();
        DocumentoIdUsuarioExclusaoNavigations = new HashSet<Documento>();
        EnderecoIdUsuarioCriacaoNavigations = new HashSet<Endereco>();
        EnderecoIdUsuarioExclusaoNavigations = new HashSet<Endereco>();
        EnderecoNotaFiscalIdUsuarioExclusaoNavigations = new HashSet<EnderecoNotaFiscal>();
        EnderecoNotaFiscalIdUsuarioInclusaoNavigations = new HashSet<EnderecoNotaFiscal>();
        EnderecoPessoaIdUsuarioExclusaoNavigations = new HashSet<EnderecoPessoa>();
        EnderecoPessoaIdUsuarioInclusaoNavigations = new HashSet<EnderecoPessoa>();
        InverseIdUsuarioCriacaoNavigation = new HashSet<Usuario>();
        InverseIdUsuarioExclusaoNavigation = new HashSet<Usuario>();
        MensagemIdUsuarioCriacaoNavigations = new HashSet<Mensagem>();
        MensagemIdUsuarioExclusaoNavigations = new HashSet<Mensagem>();
        MensagemUsuarios = new HashSet<MensagemUsuario>();
        PapelPessoaIdUsuarioExclcusaoNavigations = new HashSet<PapelPessoa>();
        PapelPessoaIdUsuarioInclusaoNavigations = new HashSet<PapelPessoa>();
        PerfilFuncionalidadeIdUsuarioExclusaoNavigations = new HashSet<PerfilFuncionalidade>();
        PerfilFuncionalidadeIdUsuarioInclusaoNavigations = new HashSet<PerfilFuncionalidade>();
        PerfilIdUsuarioCriacaoNavigations = new HashSet<Perfil>();
        PerfilIdUsuarioExclusaoNavigations = new HashSet<Perfil>();
        PerfilUsuarioIdUsuarioExclusaoNavigations = new HashSet<PerfilUsuario>();
        PerfilUsuarioIdUsuarioInclusaoNavigations = new HashSet<PerfilUsuario>();
        PerfilUsuarioIdUsuarioNavigations = new HashSet<PerfilUsuario>();
        PessoaIdUsuarioCriacaoNavigations = new HashSet<Pessoa>();
        PessoaIdUsuarioExclusaoNavigations = new HashSet<Pessoa>();
        PessoaPessoaIdUsuarioExclusaoNavigations = new HashSet<PessoaPessoa>();
        PessoaPessoaIdUsuarioInclusaoNavigations = new HashSet<PessoaPessoa>();
        PessoaVeiculoIdUsuarioExclusaoNavigations = new HashSet<PessoaVeiculo>();
        PessoaVeiculoIdUsuarioInclusaoNavigations = new HashSet<PessoaVeiculo>();
        SituacaoAgendamentoEntrada = new HashSet<SituacaoAgendamentoEntrada>();
        SituacaoEntregas = new HashSet<SituacaoEntrega>();
        SituacaoNotaFiscals = new HashSet<SituacaoNotaFiscal>();
        VeiculoIdUsuarioCriacaoNavigations = new HashSet<Veiculo>();
        VeiculoIdUsuarioExclusaoNavigations = new HashSet<Veiculo>();
    }

    public int IdUsuario { get; set; }

    /// <summary>
    /// Nullable reference to another Usuario; the matching object is IdUsuarioExclusaoNavigation,
    /// and null means no excluding user is recorded.
    /// </summary>
    public int? IdUsuarioExclusao { get; set; }

    /// <summary>
    /// Nullable reference to another Usuario; the matching object is IdUsuarioCriacaoNavigation.
    /// </summary>
    public int? IdUsuarioCriacao { get; set; }

    /// <summary>
    /// Nome, Login and Senha are declared non-nullable but initialised with null!, which only
    /// silences the compiler, so a new Usuario holds null in all three until values are assigned.
    /// </summary>
    public string Nome { get; set; } = null!;

    public string Login { get; set; } = null!;

    public string Senha { get; set; } = null!;

    /// <summary>
    /// Both timestamps are nullable and nothing in this class sets them, so a new instance has
    /// neither.
    /// </summary>
    public DateTime? DataCriacao { get; set; }

    public DateTime? DataExclusao { get; set; }
    /// <summary>
    /// Image bytes with no initializer, so a new Usuario holds null here until an image is
    /// assigned.
    /// </summary>
    public byte[] Imagem { get; set; }
    /// <summary>
    /// Optional link to a Pessoa, whose object is IdPessoaNavigation.
    /// </summary>
    public int? IdPessoa { get; set; }

    /// <summary>
    /// Each pair of collections below holds rows of one entity type that point back to this user
    /// through two different keys, for example one for the row's creation and one for its
    /// exclusion.
    /// </summary>
    public virtual ICollection<AgendamentoEntrada> AgendamentoEntradaIdUsuarioCriacaoNavigations { get; set; }

    public virtual ICollection<AgendamentoEntrada> AgendamentoEntradaIdUsuarioExclusaoNavigations { get; set; }

    /// <summary>
    /// Auditoria, MensagemUsuarios and the three Situacao collections are declared alone, without a
    /// creation and exclusion pair.
    /// </summary>
    public virtual ICollection<Auditoria> Auditoria { get; set; }

    public virtual ICollection<Contato> ContatoIdUsuarioCriacaoNavigations { get; set; }

    public virtual ICollection<Contato> ContatoIdUsuarioExclusaoNavigations { get; set; }

    /// <summary>
    /// Conversa is paired by end and start user rather than by creation and exclusion.
    /// </summary>
    public virtual ICollection<Conversa> ConversaIdUsuarioFimNavigations { get; set; }

    public virtual ICollection<Conversa> ConversaIdUsuarioInicioNavigations { get; set; }

    public virtual ICollection<Documento> DocumentoIdUsuarioCriacaoNavigations { get; set; }

    public virtual ICollection<Documento> DocumentoIdUsuarioExclusaoNavigations { get; set; }

    public virtual ICollection<Endereco> EnderecoIdUsuarioCriacaoNavigations { get; set; }

    public virtual ICollection<Endereco> EnderecoIdUsuarioExclusaoNavigations { get; set; }

    public virtual ICollection<EnderecoNotaFiscal> EnderecoNotaFiscalIdUsuarioExclusaoNavigations { get; set; }

    public virtual ICollection<EnderecoNotaFiscal> EnderecoNotaFiscalIdUsuarioInclusaoNavigations { get; set; }

    public virtual ICollection<EnderecoPessoa> EnderecoPessoaIdUsuarioExclusaoNavigations { get; set; }

    public virtual ICollection<EnderecoPessoa> EnderecoPessoaIdUsuarioInclusaoNavigations { get; set; }

    /// <summary>
    /// Self-referencing collections: the Usuario rows whose IdUsuarioCriacao or IdUsuarioExclusao
    /// point at this user, the other ends of IdUsuarioCriacaoNavigation and
    /// IdUsuarioExclusaoNavigation.
    /// </summary>
    public virtual ICollection<Usuario> InverseIdUsuarioCriacaoNavigation { get; set; }

    public virtual ICollection<Usuario> InverseIdUsuarioExclusaoNavigation { get; set; }

    public virtual ICollection<Mensagem> MensagemIdUsuarioCriacaoNavigations { get; set; }

    public virtual ICollection<Mensagem> MensagemIdUsuarioExclusaoNavigations { get; set; }

    public virtual ICollection<MensagemUsuario> MensagemUsuarios { get; set; }

    public virtual ICollection<PapelPessoa> PapelPessoaIdUsuarioExclcusaoNavigations { get; set; }

    public virtual ICollection<PapelPessoa> PapelPessoaIdUsuarioInclusaoNavigations { get; set; }

    public virtual ICollection<PerfilFuncionalidade> PerfilFuncionalidadeIdUsuarioExclusaoNavigations { get; set; }

    public virtual ICollection<PerfilFuncionalidade> PerfilFuncionalidadeIdUsuarioInclusaoNavigations { get; set; }

    public virtual ICollection<Perfil> PerfilIdUsuarioCriacaoNavigations { get; set; }

    public virtual ICollection<Perfil> PerfilIdUsuarioExclusaoNavigations { get; set; }

    public virtual ICollection<PerfilUsuario> PerfilUsuarioIdUsuarioExclusaoNavigations { get; set; }

    public virtual ICollection<PerfilUsuario> PerfilUsuarioIdUsuarioInclusaoNavigations { get; set; }

    /// <summary>
    /// Third PerfilUsuario collection, beside the inclusion and exclusion ones, for the rows whose
    /// own user is this one, so the same user can appear on a PerfilUsuario row in up to three
    /// roles.
    /// </summary>
    public virtual ICollection<PerfilUsuario> PerfilUsuarioIdUsuarioNavigations { get; set; }

    public virtual ICollection<Pessoa> PessoaIdUsuarioCriacaoNavigations { get; set; }

    public virtual ICollection<Pessoa> PessoaIdUsuarioExclusaoNavigations { get; set; }

    public virtual ICollection<PessoaPessoa> PessoaPessoaIdUsuarioExclusaoNavigations { get; set; }

    public virtual ICollection<PessoaPessoa> PessoaPessoaIdUsuarioInclusaoNavigations { get; set; }

    public virtual ICollection<PessoaVeiculo> PessoaVeiculoIdUsuarioExclusaoNavigations { get; set; }

    public virtual ICollection<PessoaVeiculo> PessoaVeiculoIdUsuarioInclusaoNavigations { get; set; }

    /// <summary>
    /// The Situacao collections for AgendamentoEntrada, Entrega and NotaFiscal each come singly,
    /// matching the one optional IdUsuarioInclusao key seen on SituacaoNotaFiscal.
    /// </summary>
    public virtual ICollection<SituacaoAgendamentoEntrada> SituacaoAgendamentoEntrada { get; set; }

    public virtual ICollection<SituacaoEntrega> SituacaoEntregas { get; set; }

    public virtual ICollection<SituacaoNotaFiscal> SituacaoNotaFiscals { get; set; }

    public virtual ICollection<Veiculo> VeiculoIdUsuarioCriacaoNavigations { get; set; }

    public virtual ICollection<Veiculo> VeiculoIdUsuarioExclusaoNavigations { get; set; }
    /// <summary>
    /// The single-reference navigations have no initializer and start null; unlike the collections
    /// above, they are declared nullable.
    /// </summary>
    public virtual Pessoa? IdPessoaNavigation { get; set; }

    public virtual Usuario? IdUsuarioCriacaoNavigation { get; set; }

    public virtual Usuario? IdUsuarioExclusaoNavigation { get; set; }
}
