/*
 * Moves files between this PC and an Android data collector through ADB. The constructor starts
 * the local ADB server from a fixed path and selects a device. Each transfer then opens its own
 * sync connection to that server for the chosen device and streams one file. Any failure is
 * rethrown as a plain Exception that keeps only the inner message behind a Portuguese prefix.
 * Desconectar does nothing here.
 */
using SharpAdbClient;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace ComunicacaoColetorDeDados
{
    public class Android : IComunicaoColetor
    {
        
        DeviceData device;
        public Android()
        {
            try
            {
                AdbServer _server = new AdbServer();
                StartServerResult result = _server.StartServer(@"C:\Brirobex\adb\AndroidLib\adb.exe", false);

                // First() throws when no device is listed, and the catch turns that into the
                // "Coletor Desconectado" message; with several devices only the first listed is
                // used.
                device = AdbClient.Instance.GetDevices().First();

            }
            catch (Exception Ex)
            {
                throw new Exception("Coletor Desconectado: " + Ex.Message);
            }
           
        }

        public bool Conectado => device != null;

        public void Desconectar()
        {
        }

        public void EnviarArquivoParaDispositivo(string strCaminhoArquivoOrigem, string strCaminhoArquivoDestino)
        {
            try
            {
                // A new loopback socket to the ADB server port is opened per call and disposed
                // with the service, so no connection is kept between transfers.
                using (SyncService service = new SyncService(new AdbSocket(new IPEndPoint(IPAddress.Loopback, AdbClient.AdbServerPort)), device))
                using (Stream stream = File.OpenRead(strCaminhoArquivoOrigem))
                {
                    // Passes 444 as the remote file mode and the current local time as its
                    // modification time.
                    service.Push(stream, strCaminhoArquivoDestino, 444, DateTime.Now, null, CancellationToken.None);

                }

            }
            catch (Exception Ex )
            {

                throw new Exception("Falha ao transferir arquivo: " + Ex.Message);
            }

        }

        public void ReceberArquivoDoDipositivo(string strCaminhoArquivoOrigem, string strCaminhoArquivoDestino)
        {
            try
            {
                using (SyncService service = new SyncService(new AdbSocket(new IPEndPoint(IPAddress.Loopback,AdbClient.AdbServerPort)), device))
                using (Stream stream = File.Create(strCaminhoArquivoDestino))
                {
                    service.Pull(strCaminhoArquivoOrigem,stream,null,CancellationToken.None);

                }

            }
            catch (Exception Ex)
            {

                throw new Exception("Falha ao transferir arquivo: " + Ex.Message);
            }
        }
    }
}
