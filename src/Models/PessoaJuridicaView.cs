/*
 * Form model for a company: legal and trade names, code, CNPJ, opening date, creator data and an
 * uploaded photo.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.Models
{
    public class PessoaJuridicaView
    {
        public int Id { get; set; }

        /// <summary>
        /// Labeled Razão Social in views, although the property is named Nome.
        /// </summary>
        [Required(ErrorMessage = "Razão Social é obrigatório.")]
        [Display(Name = "Razão Social")]
        public string Nome { get; set; }

        [Required(ErrorMessage = "Nome Fantasia é obrigatório.")]
        [Display(Name = "Nome Fantasia")]
        public string NomeFantasia { get; set; }

        [Display(Name = "Código")]
        public string? Codigo { get; set; }

        /// <summary>
        /// Required rejects null as well as empty or whitespace text, even though the type is
        /// nullable.
        /// </summary>
        [Required(ErrorMessage = "CNPJ é obrigatório.")]
        [Display(Name = "CNPJ")]
        public string? Cnpj { get; set; }

        [Display(Name = "Data de Abertura")]
        [DataType(DataType.Date)]
        public DateTime? DataAbertura { get; set; }

        [Display(Name = "Criado por")]
        public Usuario? UsuarioCriacao { get; set; }

        [Display(Name = "Criado em")]
        public DateTime? DataCriacao { get; set; }

        /// <summary>
        /// The raw upload from the form, whereas Pessoa stores images as bytes.
        /// </summary>
        [Display(Name = "Carregar foto")]
        public IFormFile? Imagem { get; set; }
    }
}
