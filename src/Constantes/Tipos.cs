/*
 * Holds the seeded ids of the type tables, one group per table. Each group numbers from 1 on its
 * own, so the same number means different things (1 is PF, CPF, Telefone, Moto and Texto); compare
 * a constant only with the id column of its own table.
 */
namespace TransportadoraWeb.Constantes
{
    /// <summary>
    /// Ids of the type tables seeded by InicializadorBD.
    /// </summary>
    public static class Tipos
    {
        public const int PESSOA_PF = 1;
        public const int PESSOA_PJ = 2;

        /// <summary>
        /// Validacao.DOCUMENTO checks digits only for CPF and CNPJ; the other document types need
        /// just a non-empty code.
        /// </summary>
        public const int DOCUMENTO_CPF = 1;
        public const int DOCUMENTO_CNPJ = 2;
        public const int DOCUMENTO_CNH = 3;
        public const int DOCUMENTO_RG = 4;
        public const int DOCUMENTO_IE = 5;

        public const int CONTATO_TELEFONE = 1;
        public const int CONTATO_CELULAR = 2;
        public const int CONTATO_RESIDENCIAL = 3;
        public const int CONTATO_EMAIL = 4;

        public const int VEICULOS_MOTO = 1;
        public const int VEICULOS_VAN = 2;
        public const int VEICULOS_FURGAO = 3;
        public const int VEICULOS_VUC = 4;
        public const int VEICULOS_TOCO = 5;
        public const int VEICULOS_TRUK = 6;
        public const int VEICULOS_BITRUCK = 7;
        public const int VEICULOS_CARRETA = 8;

        public const int MENSAGENS_TEXTO = 1;
        public const int MENSAGENS_AUDIO = 2;
        public const int MENSAGENS_IMAGEM = 3;
        public const int MENSAGENS_VIDEO = 4;

        public const int CONVERSA_MOTORISTA_EMPRESA = 1;
        public const int CONVERSA_EMPRESA_EMPRESA = 2;
    }
}
