/*
 * Form model for an individual: name, CPF, birth date, role, company, password, creator data, an
 * uploaded photo and an admin flag, checked by data annotations.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.Models
{
    public class PessoaFisicaView
    {
        public int Id { get; set; }

        [Required(ErrorMessage = "Nome é obrigatório.")]
        [Display(Name = "Nome")]
        public string Nome{ get; set; }

        [Display(Name = "CPF")]
        public string? Cpf { get; set; }

        [Display(Name = "Data de Nascimento")]
        [DataType(DataType.Date)]
        public DateTime? DataNascimento { get; set; }

        [Display(Name = "Função")]
        public Papel? Papel { get; set; }

        /// <summary>
        /// The role id that the form posts; Papel holds the loaded role object for display and uses
        /// the same label.
        /// </summary>
        [Display(Name = "Função")]
        [Required(ErrorMessage = "Função é obrigatória.")]
        public int IdPapel { get; set; }

        public int IdEmpresa { get; set; }

        [Display(Name = "Empresa")]
        public string? Empresa { get; set; }

        [Display(Name = "Senha")]
        public string? Senha { get; set; }

        [Display(Name = "Criado por")]
        public Usuario? UsuarioCriacao { get; set; }

        [Display(Name = "Criado em")]
        public DateTime? DataCriacao { get; set; }

        /// <summary>
        /// The upload as it is received from the form, whereas Pessoa keeps images as a byte array.
        /// </summary>
        [Display(Name = "Carregar foto")]
        public IFormFile? Imagem { get; set; }
        
        [Display(Name = "Admin. do Sistema")]
        public bool IsAdmin { get; set; }
    }
}
