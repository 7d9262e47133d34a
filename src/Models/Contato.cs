/*
 * Entity for a person's contact entry, with MVC validation messages and labels on the form fields
 * and creation and deletion stamps.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.Models;

public partial class Contato
{
    public int IdContato { get; set; }

    public int? IdPessoa { get; set; }

    /// <summary>
    /// Holds a Tipos.CONTATO_* id.
    /// </summary>
    [Display(Name = "Tipo")]
    public int? IdTipoContato { get; set; }

    [Required(ErrorMessage = "Nome é obrigatório.")]
    [Display(Name = "Nome")]
    public string Nome { get; set; }

    /// <summary>
    /// Named Contato1 because C# forbids a member with its class's name; it holds the contact value
    /// itself.
    /// </summary>
    [Required(ErrorMessage = "Contato é obrigatório.")]
    [Display(Name = "Contato")]
    public string Contato1 { get; set; }

    [Display(Name = "Criado em")]
    public DateTime? DataCriacao { get; set; }

    [Display(Name = "Excluído em")]
    public DateTime? DataExclusao { get; set; }

    public int? IdUsuarioCriacao { get; set; }

    public int? IdUsuarioExclusao { get; set; }

    public virtual Pessoa IdPessoaNavigation { get; set; }

    [Display(Name = "Tipo")]
    public virtual TipoContato IdTipoContatoNavigation { get; set; }

    [Display(Name = "Criado por")]
    public virtual Usuario IdUsuarioCriacaoNavigation { get; set; }

    public virtual Usuario IdUsuarioExclusaoNavigation { get; set; }
}
