namespace TransportadoraWeb.Constantes
{
    /// <summary>
    /// Fixed ids of the people and companies the seed creates; ADMINISTRADOR is also the admin's
    /// IdUsuario.
    /// </summary>
    public static class Pessoas
    {
        public const int ADMINISTRADOR = 1;
        public const int SISTEMA = 2;
        public const int TORRE_CONTROLE = 3;
        public const int AUTONOMOS = 4;
    }
}
