/*
 * Command-line entry point. Example: "-WM -E a.txt \Temp\a.txt" sends local a.txt to the device,
 * and "X -R /sdcard/b.txt b.txt" uses Android to fetch a device file. Missing arguments throw, and
 * like every other exception only the message is printed.
 */
using System;

namespace ComunicacaoColetorDeDados
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                
                IComunicaoColetor comunicacaoColetor;
                // Any first argument other than "-WM", including "-A", selects Android.
                if (args[0] == "-WM")
                {
                    comunicacaoColetor = new WM();
                }
                else
                {
                    comunicacaoColetor = new Android();
                }
                    // The two flags are checked separately; with neither, the collector is
                    // connected but nothing is transferred or printed.
                    if (args[1] == "-E")
                    {                        
                        comunicacaoColetor.EnviarArquivoParaDispositivo(args[2], args[3]);
                Console.WriteLine("Enviado");
                    }
                    if (args[1] == "-R")
                    {
                        comunicacaoColetor.ReceberArquivoDoDipositivo(args[2], args[3]);
                Console.WriteLine("Recebido");
                }
                    

            }
            catch (Exception  ex )
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
