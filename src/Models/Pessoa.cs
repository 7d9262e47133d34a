/*
 * Models a person or company record shared by many parts of the system. It holds identity fields,
 * a required name, an image as bytes, and audit dates and users. It also holds collections of
 * contacts, documents, addresses, roles, vehicles, routes, schedules, conversations, users and
 * notas fiscais. Where another entity points to Pessoa twice, such as routes by company and by
 * driver, there is one collection for each pointing property. The constructor starts thirteen of
 * these collections empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.Models;

public partial class Pessoa
{
    public Pessoa()
    {
        AgendamentoEntradaIdPessoaEmpresaNavigations = new HashSet<AgendamentoEntrada>();
        AgendamentoEntradaIdPessoaMotoristaNavigations = new HashSet<AgendamentoEntrada>();
        PessoaVeiculoIdPessoaNavigations = new HashSet<PessoaVeiculo>();
        Contatos = new HashSet<Contato>();
        ConversaPessoas = new HashSet<ConversaPessoa>();
        Documentos = new HashSet<Documento>();
        EnderecoPessoas = new HashSet<EnderecoPessoa>();
        PapelPessoas = new HashSet<PapelPessoa>();
        PessoaPessoaIdPessoaColaboradorNavigations = new HashSet<PessoaPessoa>();
        PessoaPessoaIdPessoaEmpresaNavigations = new HashSet<PessoaPessoa>();
        RotumIdPessoaEmpresaNavigations = new HashSet<Rotum>();
        RotumIdPessoaMotoristaNavigations = new HashSet<Rotum>();
        Usuarios = new HashSet<Usuario>();
    }
    public int IdPessoa { get; set; }

    public int? IdTipoPessoa { get; set; }

    public string? Apelido { get; set; }

    public string? Codigo { get; set; }

    /// <summary>
    /// Required, so a null, empty or whitespace name fails validation with this message.
    /// </summary>
    [Required(ErrorMessage = "Nome é obrigatório.")]
    [Display(Name = "Nome")]
    public string Nome { get; set; }

    /// <summary>
    /// A date-only hint for display and input; the stored DateTime value still carries a time part.
    /// </summary>
    [DataType(DataType.Date)]
    public DateTime? DataOrigem { get; set; }

    public int? IdUsuarioCriacao { get; set; }

    public int? IdUsuarioExclusao { get; set; }
    
    [Display(Name = "Criado em")]
    public DateTime? DataCriacao { get; set; }
    
    [Display(Name = "Excluído em")]
    public DateTime? DataExclusao { get; set; }
    
    public byte[]? Imagem { get; set; }
    
    public DateTime? DataAlteracao { get; set; }

    public virtual TipoPessoa? IdTipoPessoaNavigation { get; set; }
    
    [Display(Name = "Criado por")]
    public virtual Usuario? IdUsuarioCriacaoNavigation { get; set; }
    
    [Display(Name = "Excluído por")]
    public virtual Usuario? IdUsuarioExclusaoNavigation { get; set; }

    /// <summary>
    /// Lists the schedules where this person is the company; the next collection lists those where
    /// it is the driver.
    /// </summary>
    public virtual ICollection<AgendamentoEntrada> AgendamentoEntradaIdPessoaEmpresaNavigations { get; set; }

    public virtual ICollection<AgendamentoEntrada> AgendamentoEntradaIdPessoaMotoristaNavigations { get; set; }

    public virtual ICollection<Contato> Contatos { get; set; }

    public virtual ICollection<ConversaPessoa> ConversaPessoas { get; set; }
    
    [Display(Name = "Documentos")]
    public virtual ICollection<Documento> Documentos { get; set; }

    public virtual ICollection<EnderecoPessoa> EnderecoPessoas { get; set; }

    public virtual ICollection<PapelPessoa> PapelPessoas { get; set; }

    /// <summary>
    /// Lists the links where this person is the collaborator; the next collection holds the links
    /// where it is the company.
    /// </summary>
    public virtual ICollection<PessoaPessoa> PessoaPessoaIdPessoaColaboradorNavigations { get; set; }

    public virtual ICollection<PessoaPessoa> PessoaPessoaIdPessoaEmpresaNavigations { get; set; }

    public virtual ICollection<PessoaVeiculo> PessoaVeiculoIdPessoaNavigations { get; set; }

    public virtual ICollection<Rotum> RotumIdPessoaEmpresaNavigations { get; set; }

    public virtual ICollection<Rotum> RotumIdPessoaMotoristaNavigations { get; set; }

    public virtual ICollection<Usuario> Usuarios { get; set; }
    /// <summary>
    /// The constructor does not set these two, so on a new Pessoa they are null until they are
    /// assigned or loaded.
    /// </summary>
    public virtual ICollection<NotaFiscal> NotaFiscalsIdPessoaClienteNavigation { get; set; }
    public virtual ICollection<NotaFiscal> NotaFiscalsIdPessoaTransportadoraNavigation { get; set; }
}
