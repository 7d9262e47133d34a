/*
 * Subset of a Nominatim GeoJSON search result: each feature's point coordinates, which GeoJSON
 * orders longitude first, then latitude.
 */
namespace TransportadoraWeb.APIs.Roteamento.Client.Response.Nominatim
{
    public class GeoJsonN
    {
        public List<AtributoN> features { get; set; }
    }

    public class AtributoN
    {
        public GeometriaN geometry { get; set; }
    }

    public class GeometriaN
    {
        public List<double> coordinates { get; set; }
    }
}
