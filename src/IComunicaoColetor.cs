/*
 * Shared contract that lets Program drive either collector type, Android or WM, through the same
 * calls.
 */
namespace ComunicacaoColetorDeDados
{
    interface IComunicaoColetor
    {
        

        bool Conectado { get; }

        void EnviarArquivoParaDispositivo(string strCaminhoArquivoOrigem, string strCaminhoArquivoDestino);

        void ReceberArquivoDoDipositivo(string strCaminhoArquivoOrigem, string strCaminhoArquivoDestino);

        void Desconectar();
        
    }
}
