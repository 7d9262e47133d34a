/*
 * Bundles two batches of status changes, one list of NFRequest items and one of EntregaRequest
 * items. The constructor stores both lists as given, with no null or emptiness checks.
 */
using System.Collections.Generic;
using TransportadoraWeb.APIs.Core;

namespace TransportadoraWeb.APIs.Entregas.Request
{
    public class ListaSituacaoRequest
    {
        public List<NFRequest> ListaSituacoesNotaFiscal { get; set; }

        public List<EntregaRequest> ListaSituacoesEntrega { get; set; }

        public ListaSituacaoRequest(List<NFRequest> listaSituacoesNotaFiscal, List<EntregaRequest> listaSituacoesEntrega)
        {
            ListaSituacoesNotaFiscal = listaSituacoesNotaFiscal;
            ListaSituacoesEntrega = listaSituacoesEntrega;
        }
    }
}
