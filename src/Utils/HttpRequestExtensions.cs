/*
 * True only when the X-Requested-With header equals XMLHttpRequest; BaseController.VIEW then
 * returns a partial view.
 */
namespace TransportadoraWeb.Utils
{
    public static class HttpRequestExtensions
    {
        public static bool IsAjaxRequest(this HttpRequest request)
        {
            return request.Headers["X-Requested-With"] == "XMLHttpRequest";
        }
    }
}
