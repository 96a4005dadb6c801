/*
 * Runs the program's entry point in-process with command-line arguments and checks what it prints
 * to the console. Coletor points the stub RAPI or adb device at a fresh temporary folder through
 * an environment variable. The theories send (-E) and receive (-R) a file with both the Windows
 * Mobile (-WM) and Android (-A) collector, and other cases cover a file missing on a Windows
 * Mobile device and no device at all.
 */
using System;
using System.IO;
using Xunit;

namespace ComunicacaoColetorDeDados.Tests
{
    public class ProgramTests
    {
        static string Executar(params string[] args)
        {
            StringWriter saida = new StringWriter();
            TextWriter anterior = Console.Out;
            Console.SetOut(saida);
            try
            {
                // The args array is wrapped as the single element of the invoke arguments,
                // matching Main(string[]); the finally below restores Console.Out even if Main
                // throws.
                typeof(Android).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(anterior);
            }
            // Trim drops the newline that WriteLine appends, so assertions compare the bare
            // message.
            return saida.ToString().Trim();
        }

        static string Coletor(string variavel, string pasta)
        {
            string dispositivo = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(Path.Combine(dispositivo, pasta));
            // Both variables are cleared first so a value left by an earlier test cannot give the
            // other collector type a device.
            Environment.SetEnvironmentVariable("RAPI_DEVICE", null);
            Environment.SetEnvironmentVariable("ADB_DEVICE", null);
            Environment.SetEnvironmentVariable(variavel, dispositivo);
            return dispositivo;
        }

        [Theory]
        [InlineData("-WM", "RAPI_DEVICE", "Temp", @"\Temp\dados.txt")]
        [InlineData("-A", "ADB_DEVICE", "sdcard", "/sdcard/dados.txt")]
        public void EnviaArquivo(string tipo, string variavel, string pasta, string remoto)
        {
            string dispositivo = Coletor(variavel, pasta);
            string local = Path.GetTempFileName();
            File.WriteAllText(local, "codigo;quantidade\n789;3\n");

            Assert.Equal("Enviado", Executar(tipo, "-E", local, remoto));
            // The remote path lands under the device folder, e.g. /sdcard/dados.txt becomes
            // <dispositivo>/sdcard/dados.txt.
            Assert.Equal("codigo;quantidade\n789;3\n", File.ReadAllText(Path.Combine(dispositivo, pasta, "dados.txt")));
        }

        [Theory]
        [InlineData("-WM", "RAPI_DEVICE", "Temp", @"\Temp\dados.txt")]
        [InlineData("-A", "ADB_DEVICE", "sdcard", "/sdcard/dados.txt")]
        public void RecebeArquivo(string tipo, string variavel, string pasta, string remoto)
        {
            string dispositivo = Coletor(variavel, pasta);
            File.WriteAllText(Path.Combine(dispositivo, pasta, "dados.txt"), "inventario\n");
            string local = Path.Combine(dispositivo, "recebido.txt");

            Assert.Equal("Recebido", Executar(tipo, "-R", remoto, local));
            Assert.Equal("inventario\n", File.ReadAllText(local));
        }

        [Fact]
        public void ArquivoInexistenteNoColetorWM()
        {
            string dispositivo = Coletor("RAPI_DEVICE", "Temp");

            // No nada.txt is created, so the source path is absent on the device.
            Assert.Equal("Falha ao transferir arquivo: Arquivo inexistente no coletor.", Executar("-WM", "-R", @"\Temp\nada.txt", Path.Combine(dispositivo, "nada.txt")));
        }

        [Theory]
        [InlineData("-WM")]
        [InlineData("-A")]
        public void SemColetor(string tipo)
        {
            // With neither variable set, Directory.Exists(null) is false in both stubs, so
            // RAPI.Connect throws and GetDevices returns an empty list.
            Environment.SetEnvironmentVariable("RAPI_DEVICE", null);
            Environment.SetEnvironmentVariable("ADB_DEVICE", null);

            // Only the prefix is asserted; the rest of the message is left unchecked.
            Assert.StartsWith("Coletor Desconectado: ", Executar(tipo, "-E", "dados.txt", "/dados.txt"));
        }
    }
}
