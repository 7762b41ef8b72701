/*
 * Exercises the licence check by driving its window through dialogs answered as they open, with a
 * local licence server running as a separate process. A test that needs the server calls
 * StartServer first, and Dispose kills the server afterwards. One test calls Dispose itself
 * mid-run to take the server away, so Dispose checks HasExited before killing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace DorleNia.Tests
{
    // The licence check against the stand-in server, which refuses every key.
    public class LicenceTests : IDisposable
    {
        /// <summary>
        /// Stays null until StartServer runs, so in tests that never start the server Dispose has
        /// nothing to kill.
        /// </summary>
        private Process server;

        private void StartServer()
        {
            server = Ui.Start("license-server.exe", "");
            // Polls for up to 20 seconds until a TCP connection to the local port succeeds, so the
            // test never talks to the server before it is listening.
            Ui.WaitFor(() =>
            {
                try { using (new TcpClient("127.0.0.1", 47815)) return true; }
                catch (SocketException) { return false; }
            }, 20);
        }

        public void Dispose()
        {
            if (server != null && !server.HasExited) { server.Kill(); server.WaitForExit(); }
        }

        [Fact]
        public void ARefusedActivationShowsTheReasonAndLeavesNoLicence()
        {
            Ui.FreshSettings();
            StartServer();
            string empty = null, refused = null;
            using (Ui.Answer(f =>
            {
                // The message label is found by its vertical position, as the only label whose Top
                // is 90; a second label at that height would make Single throw.
                Label message = Ui.All<Label>(f).Single(l => l.Top == 90);
                // The first click happens with the key box still empty. The same label is read
                // again after the refused key is entered.
                Ui.Click(f, "Ativar");
                empty = message.Text;
                Ui.All<TextBox>(f).Single().Text = "ABCD-1234";
                Ui.Click(f, "Ativar");
                refused = message.Text;
                Ui.Click(f, "Fechar");
            }))
                Activation.ShowLicense();
            Assert.Equal("Digite a chave da licença.", empty);
            Assert.Equal("Ativação recusada: Chave não reconhecida: este servidor de licenças recusa todo pedido.", refused);
            Assert.False(Activation.Licensed());
            Assert.False(File.Exists(Path.Combine(Settings.Folder, "licenca.json")));
        }

        [Fact]
        public void EnsureWithoutLicenceShowsTheWindowAndStaysClosed()
        {
            Ui.FreshSettings();
            string shown = null;
            using (Ui.Answer(f => { shown = f.Text; Ui.Click(f, "Fechar"); }))
                Assert.False(Activation.Ensure());
            Assert.Equal("ELVILIX App - Licença", shown);
        }

        [Fact]
        public void RenewQuietlyNeitherShowsNorThrowsWithTheServerRefusingOrGone()
        {
            Ui.FreshSettings();
            StartServer();
            Activation.RenewQuietly();
            Assert.False(Activation.Licensed());
            // Stops the server so that the second renewal meets no server at all; when xunit calls
            // Dispose later, the process has already exited and nothing is killed.
            Dispose();
            Activation.RenewQuietly();
            Assert.False(Activation.Licensed());
            // A separate process started with --verificar must finish within a minute, exit with 0
            // and print nothing to standard output.
            Process verify = Ui.Start("DorleNia.exe", "--verificar");
            Assert.True(verify.WaitForExit(60000));
            Assert.Equal(0, verify.ExitCode);
            Assert.Equal("", verify.StandardOutput.ReadToEnd());
        }
    }
}
