/*
 * Holds the login and password sent for authentication; both are marked Required, so annotation
 * validation rejects them when missing.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.APIs.Auth.Request {
    public class AuthRequest {
        
        [Required]
        public string Login { get; set; }
        [Required]
        public string Senha { get; set; }

        public DateTime? DataAlteracao { get; set; }

        /// <summary>
        /// Sets only the two required values, so DataAlteracao stays null unless it is assigned
        /// afterwards.
        /// </summary>
        public AuthRequest(string login, string senha) {
            Login = login;
            Senha = senha;
        }
    }
}
