using System;

namespace ComunicacaoColetorDeDados
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                
                IComunicaoColetor COMUNICAORAPI;
                if (args[0] == "-WM")
                {
                    COMUNICAORAPI = new WM();
                }
                else
                {
                    COMUNICAORAPI = new Android();
                }
                    if (args[1] == "-E")
                    {                        
                        COMUNICAORAPI.EnviarArquivoParaDispositivo(args[2], args[3]);
                Console.WriteLine("Enviado");
                    }
                    if (args[1] == "-R")
                    {
                        COMUNICAORAPI.ReceberArquivoDoDipositivo(args[2], args[3]);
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
