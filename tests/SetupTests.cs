/*
 * Runs the setup program as a separate process with HOME and the XDG data and config folders
 * pointed inside a test folder, so the install lands there and not in the real home. The test
 * installs quietly, then checks the copied files, the config and the registry entries, which this
 * runtime keeps as files under .mono. It then uninstalls quietly and checks that the install
 * folder and the program key are gone.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace DorleNia.Tests
{
    // The setup run as its users run it, quietly, in a home folder of its own.
    public class SetupTests
    {
        private static string Run(string home, string arguments)
        {
            Process setup = Ui.Start("DorleNiaSetup.exe", arguments, new Dictionary<string, string>
            {
                { "HOME", home }, { "XDG_DATA_HOME", Path.Combine(home, ".local", "share") }, { "XDG_CONFIG_HOME", Path.Combine(home, ".config") }
            });
            // Standard output is read to the end before waiting for exit, because waiting first
            // could stall if the redirected output buffer filled.
            string output = setup.StandardOutput.ReadToEnd();
            Assert.True(setup.WaitForExit(60000));
            Assert.Equal(0, setup.ExitCode);
            return output;
        }

        [Fact]
        public void QuietInstallThenQuietUninstall()
        {
            string home = Path.Combine(Ui.Home, "setup");
            Directory.CreateDirectory(home);
            string folder = Path.Combine(home, ".local", "share", "Programs", "ELVILIX App");
            string keys = Path.Combine(home, ".mono", "registry", "CurrentUser", "software");

            string installed = Run(home, "--silencioso");

            Assert.StartsWith("ELVILIX App versão 0.9.72 instalado com sucesso!", installed);
            Assert.Contains("Botões do CorelDRAW não alterados.", installed);
            // Ordinal sorting puts upper-case names before lower-case ones and keeps the order
            // independent of culture.
            Assert.Equal(new[] { "Desinstalar.exe", "DorleNia.exe", "DorleNia.exe.config", "DorleNia.ico", "Interop.VGCore.dll", "LICENCAS.txt", "nest-engine.exe" },
                Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n, System.StringComparer.Ordinal).ToArray());
            // The installed program must be byte-identical to the one beside the tests.
            Assert.Equal(File.ReadAllBytes(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "DorleNia.exe")),
                File.ReadAllBytes(Path.Combine(folder, "DorleNia.exe")));
            Assert.Contains("key=\"LicenseServer\"", File.ReadAllText(Path.Combine(folder, "DorleNia.exe.config")));
            // The program key's values.xml must name the install folder, and the uninstall key's
            // values.xml must hold the --desinstalar argument.
            Assert.Contains(folder, File.ReadAllText(Path.Combine(keys, "dorlenia", "values.xml")));
            Assert.Contains("--desinstalar", File.ReadAllText(Path.Combine(keys, "microsoft", "windows", "currentversion", "uninstall", "dorlenia", "values.xml")));

            string removed = Run(home, "--desinstalar --silencioso");

            Assert.StartsWith("ELVILIX App removido.", removed);
            Assert.False(Directory.Exists(folder));
            Assert.False(Directory.Exists(Path.Combine(keys, "dorlenia")));
        }
    }
}
