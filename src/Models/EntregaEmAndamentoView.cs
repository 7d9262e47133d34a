/*
 * Carries an in-progress delivery to a view: its id, the route status, the status texts and the
 * destination coordinate.
 */
using System.Collections.Generic;
using static TransportadoraWeb.Utils.Localizacao;

namespace TransportadoraWeb.Models
{
    public class EntregaEmAndamentoView
    {
        public int IdEntrega { get; set; }
        public string? SituacaoRota { get; set; } 
        public List<string> SituacaoEntregas { get; set; }
        /// <summary>
        /// The constructor does not set this, so it is null until assigned.
        /// </summary>
        public Coordenada CoordenadaDestino { get; set; }

        public EntregaEmAndamentoView()
        {
            SituacaoEntregas = new List<string>();
        }
    }
}
