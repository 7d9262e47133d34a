/*
 * Asks for a user's routes. UltimaConsulta may be null and, unlike IdUsuario, has no Required
 * attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TransportadoraWeb.APIs.Core;

namespace TransportadoraWeb.APIs.Entregas.Request
{
    public class RotaRequest
    {
        [Required]
        public int IdUsuario { get; set; }

        public DateTime? UltimaConsulta { get; set; }

        public RotaRequest(int idUsuario, DateTime? ultimaConsulta)
        {
            IdUsuario = idUsuario;
            UltimaConsulta = ultimaConsulta;
        }
    }
}
