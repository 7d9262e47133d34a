/*
 * Route points in order: Enderecos for the address endpoint, Coordenadas for the coordinate
 * endpoint. Each needs at least two.
 */
using System.ComponentModel.DataAnnotations;

namespace TransportadoraWeb.APIs.Roteamento.Request
{
    public class RoteamentoRequest
    {
        public List<EnderecoRequest> Enderecos { get; set; }

        public List<CoordenadaRequest> Coordenadas { get; set; }

    }
}
