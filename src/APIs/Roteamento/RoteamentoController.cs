using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using TransportadoraWeb.APIs.Entregas.Response;
using TransportadoraWeb.APIs.Roteamento.Client;
using TransportadoraWeb.APIs.Roteamento.Client.Response.Nominatim;
using TransportadoraWeb.APIs.Roteamento.Client.Response.OpenRoute;
using TransportadoraWeb.APIs.Roteamento.Request;
using TransportadoraWeb.APIs.Roteamento.Response;
using TransportadoraWeb.Models;
using TransportadoraWeb.Utils;

namespace TransportadoraWeb.APIs.Roteamento
{
    /// <summary>
    /// Endpoints for geocoding addresses and fetching driving routes. Every action returns a
    /// BaseResponse-derived body with Sucesso and Mensagem.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]

    public class RoteamentoController : ControllerBase
    {
        [HttpPost]
        [Route("ObterCoordenadas")]
        public async Task<IActionResult> ObterCoordenadas([FromBody] EnderecoRequest request)
        {

            try
            {
                // Missing fields marked [Required] make ModelState invalid, which gives a 400
                // before any external call is made.
                if (!ModelState.IsValid)
                {
                    var response = new RotasResponse(false);
                    response.Mensagem = "Falha nos dados de request!";

                    return BadRequest(response);
                }

                var resultado = await Localizacao.ObterCoordenada(request.Logradouro, request.Numero, request.Complemento, request.Bairro, request.Cidade, request.Cep);
                // A latitude of exactly 0 counts as "not found", so a point on the equator is
                // reported as missing. This case still returns 200, with Sucesso false.
                if (resultado == null || resultado.Latitude == 0)
                {
                    var response = new RoteamentoResponse(false);
                    response.Mensagem = "Endereco nao encontrado!";

                    return Ok(response);
                }
                else
                {
                    var response = new RoteamentoResponse(true);
                    response.Latitude = resultado.Latitude;
                    response.Longitude = resultado.Longitude;
                    response.Mensagem = resultado.Mensagem;

                    return Ok(response);
                }

            }
            catch (Exception ex)
            {
                var response = new RotasResponse(false);
                response.Mensagem = "Ocorreu um erro ao tentar processar sua solicacao de busca de coordenadas!";

                return StatusCode(500, response);
            }

        }

        [HttpPost]
        [Route("ObterRotaMapaPorEndereco")]
        public async Task<IActionResult> ObterRotaMapaPorEndereco([FromBody] RoteamentoRequest request)
        {
            /* Funcionamento dessa rota:
             *
             * - Esse endpoint é responsável por obter a rota de mapa entre os endereços trafegados na request.
             * - A request traz uma lista de Endereco, contendo no mínimo o endereço de origem e o de destino.
             * - Para cada endereço, buscamos sua coordenada (Latitude/Longitude); os endereços encontrados são armazenados em uma lista (pontosRota) e os não encontrados são ignorados.
             * - A lista de coordenadas é enviada para a API de roteamento, respeitando a ordem de cada endereço dentro da lista.
             */
            try
            {

                // This check runs before ModelState so that a missing or one-element list gets its
                // own message.
                if (request.Enderecos == null || request.Enderecos.Count < 2)
                {
                    var response = new RotasResponse(false);
                    response.Mensagem = "Os enderecos sao obrigatorios e devem conter no minimo dois enderecos!";

                    return BadRequest(response);
                }

                if (!ModelState.IsValid)
                {
                    var response = new RotasResponse(false);
                    response.Mensagem = "Falha nos dados de request!";

                    return BadRequest(response);
                }

                HttpAdapter adapter = new HttpAdapter();
                List<GeoJsonN> pontosRota = new List<GeoJsonN>();

                // The addresses are geocoded one at a time, in request order. An address with no
                // result is dropped, so the route then runs only through the addresses that were
                // found.
                foreach (var endereco in request.Enderecos)
                {
                    var coordenada = await adapter.ObterCoordenadas(endereco.Logradouro, endereco.Numero, endereco.Complemento, endereco.Bairro, endereco.Cidade, endereco.Cep);

                    if (coordenada != null && coordenada.features.Count > 0)
                    {
                        pontosRota.Add(coordenada);
                    }
                }


                // Both an origin and a destination are needed. If fewer than two addresses
                // resolved, the response is 200 with Sucesso false.
                if (pontosRota.Count < 2)
                {
                    var response = new RoteamentoResponse(false);
                    response.Mensagem = "Enderecos de origem ou destino nao encontrados!";

                    return Ok(response);
                }

                GeometriaOR geo = new GeometriaOR();
                geo.coordinates = new List<List<double>>();

                foreach (var ponto in pontosRota)
                {
                    // Only the best match is used: the first feature of each address. GeoJSON
                    // point coordinates are ordered [longitude, latitude], and that order is
                    // passed through unchanged.
                    geo.coordinates.Add(new List<double>()
                    {
                        ponto.features[0].geometry.coordinates[0],
                        ponto.features[0].geometry.coordinates[1],
                    });
                }

                GeoJsonOR json = await adapter.ObterRotaMapa(geo);

                // An empty features list means the routing service found no path between the
                // points.
                if (json == null || json.features.Count == 0)
                {
                    var response = new RoteamentoResponse(false);
                    response.Mensagem = "Nenhuma rota de mapa disponivel para os enderecos informados!";

                    return Ok(response);
                }

                var resposta = new RoteamentoResponse(true);
                resposta.Geometria = json.features[0].geometry;
                resposta.Mensagem = "Rota de mapa carregada com sucesso";

                return Ok(resposta);
            }
            catch (Exception ex)
            {
                var response = new RotasResponse(false);
                response.Mensagem = "Ocorreu um erro ao tentar processar sua solicacao de busca de roteamento de mapa!";

                return StatusCode(500, response);
            }
        }

        [HttpPost]
        [Route("ObterRotaMapaPorCoordenada")]
        public async Task<IActionResult> ObterRotaMapaPorCoordenada([FromBody] RoteamentoRequest request)
        {
            /* Funcionamento dessa rota:
             *
             * - Esse endpoint é responsável por obter uma rota baseado em coordenadas geográficas que são passadas na request.
             * - As coordenadas serão passadas em uma lista, respeitando a ordem de cada coordenada na lista, então se houver três coordenadas na lista, o endpoint irá traçar uma rota com origem na primeira coordenada, destino na terceira e passando pelo ponto da segunda, respetivamente.
             * - A rota será enviada para a API Routing, e o mesmo irá retornar as coordenadas de cada ponto no caminho.
             */
            try
            {

                // At least two points are required; the first is the origin and the last is the
                // destination.
                if (request.Coordenadas == null || request.Coordenadas.Count < 2)
                {
                    var response = new RotasResponse(false);
                    response.Mensagem = "As coordenadas sao obrigatorias e devem conter no minimo duas coordenadas!";

                    return BadRequest(response);
                }

                if (!ModelState.IsValid)
                {
                    var response = new RotasResponse(false);
                    response.Mensagem = "Falha nos dados de request!";

                    return BadRequest(response);
                }

                HttpAdapter adapter = new HttpAdapter();

                GeometriaOR geo = new GeometriaOR();
                geo.coordinates = new List<List<double>>();

                foreach (var coordenada in request.Coordenadas)
                {
                    // The request carries latitude and longitude, but the routing body needs
                    // [longitude, latitude]. For example, Latitude -23.5 and Longitude -46.6
                    // become [-46.6, -23.5].
                    geo.coordinates.Add(new List<double>()
                    {
                        coordenada.Longitude,
                        coordenada.Latitude,
                    });
                }

                GeoJsonOR json = await adapter.ObterRotaMapa(geo);

                if (json == null || json.features.Count == 0)
                {
                    var response = new RoteamentoResponse(false);
                    response.Mensagem = "Nenhuma rota de mapa disponivel para as coordenadas informadas!";

                    return Ok(response);
                }

                var resposta = new RoteamentoResponse(true);
                resposta.Geometria = json.features[0].geometry;
                resposta.Mensagem = "Rota de mapa carregada com sucesso";

                return Ok(resposta);
            }
            catch (Exception ex)
            {
                var response = new RotasResponse(false);
                response.Mensagem = "Ocorreu um erro ao tentar processar sua solicacao de busca de roteamento de mapa!";

                return StatusCode(500, response);
            }
        }

    }
}
