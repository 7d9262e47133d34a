// Stand-in: ponto de entrada do programa que substitui os serviços externos de CEP,
// geocodificação e roteamento (ver ServicosExternos.cs). Não é o serviço real.
Stubs.ServicosExternos.Criar(args).Run();

// Declarado internal de propósito: sem isto o SDK gera um "public partial class Program", que colidiria
// com o Program do TransportadoraWeb num projeto de testes que referencie os dois.
internal partial class Program { }
