namespace TransportadoraWeb.APIs.Mensagens.Enums
{
    /// <summary>
    /// Lists message kinds, text or audio, numbered from 1; zero matches neither.
    /// </summary>
    public enum TipoMensagemEnum
    {
        Texto = 1,
        Audio = 2
    }
}
