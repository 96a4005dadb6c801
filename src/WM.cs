/*
 * Moves files to and from a Windows Mobile collector through RAPI. The constructor connects once,
 * transfers reuse that connection, and Desconectar closes it. Failures are rethrown with the same
 * Portuguese prefixes used by the Android link.
 */
using OpenNETCF.Desktop.Communication;
using System;

namespace ComunicacaoColetorDeDados
{
    class WM : IComunicaoColetor
    {
        
        RAPI rapi;

        public WM()
        {
            try
            {
                rapi = new RAPI();
                rapi.Connect(false);
            }
            catch (Exception Ex )
            {
                throw new Exception("Coletor Desconectado: " + Ex.Message);
            }
            
        }
        public bool Conectado => rapi.Connected;

        public void EnviarArquivoParaDispositivo(string strCaminhoArquivoOrigem, string strCaminhoArquivoDestino)
        {
            try
            {
            // The true argument allows an existing device file to be overwritten.
            rapi.CopyFileToDevice(strCaminhoArquivoOrigem, strCaminhoArquivoDestino, true);
            }
            catch (Exception Ex)
            {

                throw new Exception("Falha ao transferir arquivo: " + Ex.Message);
            }
        }

        public  void Desconectar()
        {
            rapi.Disconnect();
        }


        public void ReceberArquivoDoDipositivo(string strCaminhoArquivoOrigem, string strCaminhoArquivoDestino)
        {
            try
            {
                // Checking first gives a specific message, which the catch below still wraps, e.g.
                // "Falha ao transferir arquivo: Arquivo inexistente no coletor."
                if (!rapi.DeviceFileExists(strCaminhoArquivoOrigem))
                {
                    throw new Exception("Arquivo inexistente no coletor.");
                }
                // This call takes the local path first and the device path second, the reverse of
                // this method's parameters.
                rapi.CopyFileFromDevice(strCaminhoArquivoDestino, strCaminhoArquivoOrigem, true);
            }
            catch (Exception Ex)
            {

                throw new Exception("Falha ao transferir arquivo: "+ Ex.Message);
            }

            
        }
    }
}
