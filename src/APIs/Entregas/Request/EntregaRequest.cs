/*
 * Carries one status change for a delivery, keyed by user, delivery and status ids, plus the
 * device timestamp. The constructor sets only the three ids, so DataDispositivo stays
 * DateTime.MinValue until assigned.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TransportadoraWeb.APIs.Core;

namespace TransportadoraWeb.APIs.Entregas.Request
{
    public class EntregaRequest
    {
        [Required]
        public int IdUsuario { get; set; }

        [Required]
        public int IdEntrega { get; set; }

        [Required]
        public int IdSituacao { get; set; }

        [Required]
        public DateTime DataDispositivo { get; set; }

        public EntregaRequest(int idUsuario, int idEntrega, int idSituacao)
        {
            IdUsuario = idUsuario;
            IdEntrega = idEntrega;
            IdSituacao = idSituacao;
        }
    }
}
