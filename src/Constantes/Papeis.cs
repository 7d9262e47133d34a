namespace TransportadoraWeb.Constantes
{
    /// <summary>
    /// Ids of the Papel table; 0 is left for the "Selecione a função" item.
    /// </summary>
    public static class Papeis
    {
        public const int PJ_SISTEMA = 1;
        public const int PJ_TORRE_CONTROLE = 2;
        public const int PJ_TRANSPORTADORA = 3;
        public const int PJ_CLIENTE = 4;
        public const int PF_ADMINISTRADOR = 5;
        public const int PF_OPERADOR = 6;
        public const int PF_MOTORISTA = 7;
        public const int PF_PORTEIRO = 8;
    }
}
