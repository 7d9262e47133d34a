/*
 * Entity for an address that people and invoices share through the EnderecoPessoa and
 * EnderecoNotaFiscal link tables, with MVC validation on the form fields and creation and deletion
 * stamps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.Models;

public partial class Endereco
{
    public Endereco()
    {
        // Both link collections start empty so a new address can be linked right away.
        EnderecoNotaFiscals = new HashSet<EnderecoNotaFiscal>();
        EnderecoPessoas = new HashSet<EnderecoPessoa>();
    }

    public int IdEndereco { get; set; }

    [Display(Name = "Descrição")]
    public string Descricao { get; set; }

    [Required(ErrorMessage = "CEP é obrigatório.")]
    [Display(Name = "CEP")]
    public string Cep { get; set; }

    [Required(ErrorMessage = "Logradouro é obrigatório.")]
    [Display(Name = "Logradouro")]
    public string Logradouro { get; set; }

    /// <summary>
    /// Kept nullable so an empty field fails the Required check with the message above; a
    /// non-nullable int would not give that message.
    /// </summary>
    [Required(ErrorMessage = "Número é obrigatório.")]
    [Display(Name = "Número")]
    public int? Numero { get; set; }

    [Display(Name = "Complemento")]
    public string Complemento { get; set; }

    [Required(ErrorMessage = "Bairro é obrigatório.")]
    [Display(Name = "Bairro")]
    public string Bairro { get; set; }

    [Required(ErrorMessage = "Cidade é obrigatória.")]
    [Display(Name = "Cidade")]
    public string Cidade { get; set; }

    /// <summary>
    /// The CEP lookup fills this with a two-letter code, the form of the Sigla values in
    /// Enderecos.LISTA_ESTATOS.
    /// </summary>
    [Required(ErrorMessage = "UF é obrigatória.")]
    [Display(Name = "UF")]
    public string Uf { get; set; }

    [Required(ErrorMessage = "País é obrigatório.")]
    [Display(Name = "País")]
    public string Pais { get; set; }

    [Display(Name = "Referência")]
    public string Referencia { get; set; }

    /// <summary>
    /// Coordinates are kept as text; the CEP lookup does not fill them.
    /// </summary>
    public string Latitude { get; set; }

    public string Longitude { get; set; }

    [Display(Name = "Criado em")]
    public DateTime? DataCriacao { get; set; }

    [Display(Name = "Excluído em")]
    public DateTime? DataExclusao { get; set; }

    public int? IdUsuarioCriacao { get; set; }

    public int? IdUsuarioExclusao { get; set; }

    [Display(Name = "Criado por")]
    public virtual Usuario IdUsuarioCriacaoNavigation { get; set; }

    public virtual Usuario IdUsuarioExclusaoNavigation { get; set; }

    public virtual ICollection<EnderecoNotaFiscal> EnderecoNotaFiscals { get; set; }

    public virtual ICollection<EnderecoPessoa> EnderecoPessoas { get; set; }
}
