/*
 * Holds error page data; the request id is shown only when it is neither null nor empty.
 */
namespace TransportadoraWeb.Models;
public class ErrorViewModel
{
    public string? RequestId { get; set; }

    public bool ExibirRequestId => !string.IsNullOrEmpty(RequestId);

    public string Mensagem { get; set; }
} // ErrorViewModel 
