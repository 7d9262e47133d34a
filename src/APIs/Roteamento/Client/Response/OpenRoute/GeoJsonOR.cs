/*
 * Subset of a route GeoJSON response. GeometriaOR doubles as the request body, a list of
 * [longitude, latitude] pairs in route order.
 */
using Newtonsoft.Json;

namespace TransportadoraWeb.APIs.Roteamento.Client.Response.OpenRoute
{
    public class GeoJsonOR
    {
        public List<AtributoOR> features { get; set; }
    }

    public class AtributoOR
    {
        public GeometriaOR geometry { get; set; }
    }

    public class GeometriaOR
    {
        public List<List<double>> coordinates { get; set; }
    }

}
