namespace TransportadoraWeb.Constantes
{
    /// <summary>
    /// Ids of the Topico and Situacao tables, and the descriptions shown while a note or a
    /// delivery has no status yet.
    /// </summary>
    public static class Situacoes
    {
        public const int TOPICO_ENTREGA = 1;
        public const int TOPICO_NOTA_FISCAL = 2;
        public const int TOPICO_AGENDAMENTO = 3;

        public const int EN_DISPONIVEL = 1;
        public const int EN_EM_ANDAMENTO = 2;
        public const int EN_FINALIZADA = 3;

        public const int NF_ENTREGA_COMPLETA = 4;
        public const int NF_ENTREGA_PARCIAL = 5;
        public const int NF_ENTREGA_RECUSADA = 6;
        public const int NF_NINGUEM_PARA_RECEBER = 7;
        public const int NF_REENTREGA = 8;

        public const int AG_AGENDADO = 9;
        public const int AG_ENTRADA_LIBERADA = 10;
        public const int AG_ENTRADA_NAO_LIBERADA = 11;
        public const int AG_CANCELADO = 12;

        public const string NF_INICIAL = "Aguardando Entrega";
        public const string EN_INICIAL = "Aguardando Início";
    }
}
