/*
 * Installs or removes a per-user desktop app and its CorelDRAW toolbar add-on, either through
 * small WinForms dialogs or quietly from the console. Main reads the "--silencioso" and
 * "--desinstalar" flags, asks the user what to do, then calls Install or Uninstall, which both
 * return a result text. Both paths first make the running app close through EnsureClosed. Both
 * hand add-on changes to an elevated PowerShell script through RunAddonScript. Files come from
 * resources embedded in this executable through Extract. Install copies the executable into the
 * install folder as the uninstaller and registers it, so Windows can later call it back with
 * "--desinstalar".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DorleNia.Setup
{
    internal static class Program
    {
        internal const string AppName = "ELVILIX App";
        /// <summary>
        /// Shown in every window title and written as DisplayVersion in the uninstall entry.
        /// </summary>
        internal const string AppVersion = "0.9.72";
        internal const string WindowTitle = AppName + " " + AppVersion;
        /// <summary>
        /// File name the running setup copies itself to inside InstallDir; the uninstall entry and
        /// the self-delete check in Uninstall both rely on this name.
        /// </summary>
        private const string SetupName = "Desinstalar.exe";
        private const string MacroFile = "ELVILIX_Nesting.gms";
        /// <summary>
        /// Per-user key where Install records InstallDir under the value "Path".
        /// </summary>
        private const string PathKey = @"Software\DorleNia";
        private const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\DorleNia";

        // Layout das janelas
        private const int Side = 20;
        /// <summary>
        /// Client width of every window; the controls are laid out by hand to fit 20 px side
        /// margins inside it.
        /// </summary>
        private const int Width = 420;
        /// <summary>
        /// Also used as the vertical step between version checkboxes in ChooseVersions.
        /// </summary>
        private const int HeadingHeight = 28;

        // Pasta onde o app fica instalado para o usuario atual
        private static string InstallDir
        {
            get
            {
                // Worked out again on each read and stored under the current user's profile, so
                // the app files themselves need no elevation.
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "Programs", AppName);
            }
        }

        // Nome antigo da pasta: se existir, e da uma versao antiga e e removida
        private static string OldInstallDir
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "Programs", "ELVILIX Nesting");
            }
        }

        // Pasta de macros do CorelDRAW 2026
        private static string MacroDir
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    @"Corel\CorelDRAW Graphics Suite 2026\Draw\GMS");
            }
        }

        // Arquivos do app instalados na pasta
        private static readonly string[] Files =
        {
            "DorleNia.exe", "nest-engine.exe", "Interop.VGCore.dll",
            "DorleNia.ico", "LICENCAS.txt", "DorleNia.exe.config"
        };

        // Addon embutido no setup
        private static readonly string[] AddonFiles =
        {
            "ElvilixAddon.cpg", "ElvilixIcons.dll", "AppUI.xslt", "config.xml",
            "install-addon.ps1"
        };

        /// <summary>
        /// WinForms dialogs and MessageBox need a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // Flags are matched exactly and case-sensitively, in any position; any other argument
            // is ignored.
            bool quiet = args.Contains("--silencioso");
            bool uninstall = args.Contains("--desinstalar");
            if (!quiet)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            try
            {
                // Stays null in quiet mode and during uninstall; RunAddonScript returns before
                // touching it in both cases.
                List<CorelVersion> chosen = null;
                if (!quiet)
                {
                    // A quiet uninstall skips the confirmation entirely.
                    if (uninstall && !Confirm()) return 1; // cancelado
                }
                if (!quiet && !uninstall)
                {
                    chosen = ChooseVersions();
                    if (chosen == null) return 1; // cancelado
                }
                // Exit codes are 0 on success, 1 on cancel and 2 on any exception. A refused
                // elevation still counts as success, because RunAddonScript turns it into result
                // text.
                string result = uninstall ? Uninstall(quiet) : Install(quiet, chosen);
                if (quiet) Console.WriteLine(result);
                else ShowResult(result);
                return 0;
            }
            catch (Exception ex)
            {
                // Only the message is reported; the stack trace is dropped in both modes.
                if (quiet) Console.WriteLine("ERRO: " + ex.Message);
                else MessageBox.Show(ex.Message, WindowTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 2;
            }
        }

        // ---------------- interface ----------------

        private static bool Confirm()
        {
            return MessageBox.Show("Remover o " + AppName + " deste computador?",
                WindowTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        // Nome do CorelDRAW pela chave de versao
        private static string CorelName(string key)
        {
            // A key such as "24.0" yields "24" and the 2022/2023 name; a key with no dot is looked
            // up whole, and unknown majors fall back to the raw key.
            string major = key.Split('.')[0];
            switch (major)
            {
                case "22": return "CorelDRAW 2020";
                case "23": return "CorelDRAW 2021";
                case "24": return "CorelDRAW 2022/2023";
                case "25": return "CorelDRAW 2024";
                case "26": return "CorelDRAW 2025";
                case "27": return "CorelDRAW 2026";
                default: return "CorelDRAW versão " + key;
            }
        }

        // CorelDRAWs instalados, do mais novo para o mais antigo
        private static List<CorelVersion> FindCorels()
        {
            List<CorelVersion> found = new List<CorelVersion>();
            using (RegistryKey root = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Corel\CorelDRAW"))
            {
                if (root == null) return found;
                // Names are sorted as strings in descending order, so "27.0" comes before "24.0".
                foreach (string key in root.GetSubKeyNames().OrderByDescending(n => n))
                {
                    using (RegistryKey data = root.OpenSubKey(key))
                    {
                        // ProgramsDir is preferred; Destination is the fallback when it is absent.
                        // A subkey with neither value, or with a missing folder, is skipped.
                        string folder = (data.GetValue("ProgramsDir")
                            ?? data.GetValue("Destination")) as string;
                        if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) continue;
                        // For a folder "C:\X\Programs64\", trimming gives "C:\X\Programs64", its
                        // parent is "C:\X", and the checked path becomes "C:\X\Draw\Plugins64".
                        // Versions without that plugin folder are not offered.
                        string plugins = Path.Combine(Path.GetDirectoryName(folder.TrimEnd('\\')),
                            @"Draw\Plugins64");
                        if (!Directory.Exists(plugins)) continue;
                        found.Add(new CorelVersion { Key = key, Name = CorelName(key) });
                    }
                }
            }
            return found;
        }

        private static Form NewWindow()
        {
            Form form = new Form
            {
                Text = WindowTitle,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false,
                MinimizeBox = false,
                StartPosition = FormStartPosition.CenterScreen,
                Font = new Font("Segoe UI", 9.5f),
                BackColor = Color.White
            };
            try
            {
                // The icon comes from this executable's own file, so the installed uninstaller
                // shows the same icon as the setup.
                form.Icon = Icon.ExtractAssociatedIcon(Assembly.GetExecutingAssembly().Location);
            }
            catch (ArgumentException)
            {
                // Desinstalar.exe sem icone embutido: a janela usa o padrao
            }
            return form;
        }

        private static Label Heading(string text)
        {
            // Placed at a fixed top of 16 and 28 px high, so every window starts its body text at
            // about 48–52 px.
            return new Label
            {
                Text = text,
                Left = Side,
                Top = 16,
                Width = 380,
                Height = HeadingHeight,
                Font = new Font("Segoe UI Semibold", 12f)
            };
        }

        // Resultado: titulo antes da linha em branco, detalhes depois
        private static void ShowResult(string text)
        {
            // Only the first blank line splits the text. Install's result, "...sucesso!\n\nBotões
            // instalados...\n\nAbra...", gets the first sentence as its heading and all the rest,
            // inner blank line included, as details.
            int split = text.IndexOf("\n\n");
            string title = split < 0 ? text : text.Substring(0, split);
            string details = split < 0 ? "" : text.Substring(split + 2);
            using (Form form = NewWindow())
            {
                int labelWidth = 380;
                // The details are measured with word wrap at the label width, so the label grows
                // to fit long script errors and the button moves down with it.
                Size measured = TextRenderer.MeasureText(details, form.Font,
                    new Size(labelWidth, 0), TextFormatFlags.WordBreak);
                int labelHeight = measured.Height;
                Label detailsLabel = new Label
                {
                    Text = details,
                    Left = Side,
                    Top = 52,
                    Width = labelWidth,
                    Height = labelHeight
                };
                Button ok = new Button
                {
                    Text = "Concluir",
                    Left = 310,
                    Top = detailsLabel.Bottom + 16,
                    Width = 90,
                    Height = 30,
                    DialogResult = DialogResult.OK
                };
                form.Controls.AddRange(new Control[] { Heading(title), detailsLabel, ok });
                form.AcceptButton = ok;
                // Enter and Esc both close the single button dialog.
                form.CancelButton = ok;
                form.ClientSize = new Size(Width, ok.Bottom + 16);
                form.ShowDialog();
            }
        }

        // Uma janela pergunta onde encaixar os botoes; null se cancelar
        private static List<CorelVersion> ChooseVersions()
        {
            List<CorelVersion> corels = FindCorels();
            if (corels.Count == 0)
            {
                // Reported by Main's catch as a warning with exit code 2.
                throw new InvalidOperationException(
                    "Nenhum CorelDRAW 2020 ou mais recente foi encontrado neste computador.");
            }
            using (Form form = NewWindow())
            {
                Label explain = Heading("Instalar o " + AppName);
                Label select = new Label
                {
                    Text = "Marque as versões do CorelDRAW para instalar:",
                    Left = Side,
                    Top = 48,
                    Width = 380,
                    Height = 22
                };
                form.Controls.AddRange(new Control[] { explain, select });
                List<CheckBox> boxes = new List<CheckBox>();
                // With two versions, the checkboxes sit at 76 and 104 and top ends at 132. The
                // hint then goes to 140, the buttons to 172, and the client height becomes 218.
                int top = 76;
                foreach (CorelVersion corel in corels)
                {
                    CheckBox box = new CheckBox
                    {
                        Text = corel.Name,
                        Left = 24,
                        Top = top,
                        Width = 380,
                        Height = 24,
                        Tag = corel
                    };
                    boxes.Add(box);
                    form.Controls.Add(box);
                    top += HeadingHeight;
                }
                Label hint = new Label
                {
                    Text = "O Windows vai pedir permissão para instalar.",
                    Left = Side,
                    Top = top + 8,
                    Width = 380,
                    Height = 22,
                    ForeColor = Color.DimGray
                };
                Button install = new Button
                {
                    Text = "Instalar",
                    Left = 212,
                    Top = top + 40,
                    Width = 90,
                    Height = 30,
                    DialogResult = DialogResult.OK
                };
                Button cancel = new Button
                {
                    Text = "Cancelar",
                    Left = 310,
                    Top = top + 40,
                    Width = 90,
                    Height = 30,
                    DialogResult = DialogResult.Cancel
                };
                // Keeps Instalar disabled while no box is checked, so an OK result always carries
                // at least one version.
                EventHandler sync = (o, e) => install.Enabled = boxes.Any(b => b.Checked);
                foreach (var box in boxes) box.CheckedChanged += sync;
                // Boxes start unchecked, so the button starts disabled.
                install.Enabled = boxes.Any(b => b.Checked);
                form.Controls.AddRange(new Control[] { hint, install, cancel });
                form.AcceptButton = install;
                form.CancelButton = cancel;
                form.ClientSize = new Size(Width, top + 86);
                if (form.ShowDialog() != DialogResult.OK) return null;
                // Tag carries the CorelVersion back, so the result keeps the newest-first order of
                // FindCorels.
                return boxes.Where(b => b.Checked).Select(b => (CorelVersion)b.Tag).ToList();
            }
        }

        // ---------------- instalacao ----------------

        // Avisa o app para fechar (pelo evento dele) e espera ate 10 segundos
        private static void EnsureClosed()
        {
            try
            {
                // The named event is the app's close signal; setting it only asks the app to exit,
                // and the loop below checks whether it did.
                using (EventWaitHandle exit = EventWaitHandle.OpenExisting("DorleNia.Exit"))
                    exit.Set();
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                // App nao esta aberto
            }
            DateTime deadline = DateTime.Now.AddSeconds(10);
            // Polls every 200 ms by process name, which matches every running DorleNia.exe,
            // including ones from other sessions.
            while (Process.GetProcessesByName("DorleNia").Length > 0 && DateTime.Now < deadline)
            {
                Thread.Sleep(200);
            }
            if (Process.GetProcessesByName("DorleNia").Length > 0)
            {
                throw new InvalidOperationException(
                    "Feche a janela do " + AppName + " e tente de novo.");
            }
        }

        private static string Install(bool quiet, List<CorelVersion> chosen)
        {
            // Runs before any copying, so the app's executable is not locked while it is
            // overwritten.
            EnsureClosed();
            RemoveOldFolder();
            Directory.CreateDirectory(InstallDir);
            try
            {
                // Each file is overwritten in place. An IOException partway through leaves the
                // earlier files already replaced.
                foreach (string name in Files) Extract(name, Path.Combine(InstallDir, name));
            }
            catch (IOException)
            {
                throw new InvalidOperationException(
                    "Feche o CorelDRAW e rode o instalador de novo.");
            }
            string self = Assembly.GetExecutingAssembly().Location;
            string setupPath = Path.Combine(InstallDir, SetupName);
            // When the setup already runs from the install folder, copying it onto itself is
            // skipped.
            if (!string.Equals(self, setupPath, StringComparison.OrdinalIgnoreCase))
            {
                // The copy is what the UninstallString below launches.
                File.Copy(self, setupPath, true);
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PathKey))
            {
                key.SetValue("Path", InstallDir);
            }
            // Written under the current user, so the entry shows only in that user's installed
            // programs list and needs no admin rights.
            using (RegistryKey uninstall = Registry.CurrentUser.CreateSubKey(UninstallKey))
            {
                uninstall.SetValue("DisplayName", AppName);
                uninstall.SetValue("DisplayVersion", AppVersion);
                uninstall.SetValue("Publisher", "ELVILIX Graphics");
                uninstall.SetValue("DisplayIcon", Path.Combine(InstallDir, "DorleNia.ico"));
                uninstall.SetValue("InstallLocation", InstallDir);
                // The path is quoted so spaces in the profile folder survive; the flag routes Main
                // to Uninstall.
                uninstall.SetValue("UninstallString", "\"" + setupPath + "\" --desinstalar");
                uninstall.SetValue("NoModify", 1, RegistryValueKind.DWord);
                uninstall.SetValue("NoRepair", 1, RegistryValueKind.DWord);
            }
            // Versao antiga instalava um macro; da versao nova em diante a funcao
            // entra pelo addon, e o macro seria um segundo botao para a mesma coisa
            RemoveOldMacro();
            // The add-on step runs last. Its failure only changes the details text and does not
            // fail the install.
            return AppName + " versão " + AppVersion + " instalado com sucesso!\n\n"
                + RunAddonScript(false, quiet, chosen);
        }

        // Versao antiga morava em LocalAppData\Programs\ELVILIX Nesting
        private static void RemoveOldFolder()
        {
            try
            {
                // Deletes recursively; a partial delete leaves whatever was locked.
                if (Directory.Exists(OldInstallDir)) Directory.Delete(OldInstallDir, true);
            }
            catch (IOException)
            {
                // arquivo em uso: deixa a pasta antiga mesmo assim
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        // Instala ou remove os botoes do ElvilixAddon nas versoes marcadas
        // Extrai o addon em uma pasta temporaria e roda o script dele
        private static string RunAddonScript(bool remove, bool quiet, List<CorelVersion> chosen)
        {
            // Quiet runs never elevate, so unattended installs leave the toolbar as it is.
            if (quiet) return "Botões do CorelDRAW não alterados.";
            // Checked by process name before extracting anything, so a running CorelDRAW costs
            // only a message.
            if (Process.GetProcessesByName("CorelDRW").Length > 0)
            {
                return "Feche o CorelDRAW e rode de novo para " +
                    (remove ? "remover" : "instalar") + " os botões na barra.";
            }
            // A fixed folder name under the user's temp folder, reused and overwritten on each
            // run.
            string dir = Path.Combine(Path.GetTempPath(), "DorleNiaAddon");
            Directory.CreateDirectory(dir);
            foreach (string name in AddonFiles)
            {
                Extract(name, Path.Combine(dir, name));
            }
            string log = Path.Combine(dir, "resultado.log");
            // With keys "24.0" and "27.0" this ends in -Versions "24.0,27.0". Double quotes are
            // stripped from keys so they cannot close the quoted argument. A removal passes
            // -Remove and never reads chosen.
            string args = "-NoProfile -ExecutionPolicy Bypass -File \"" +
                Path.Combine(dir, "install-addon.ps1") + "\" -Source \"" + dir +
                "\" -Log \"" + log + "\"" + (remove ? " -Remove" :
                " -Versions \"" + string.Join(",", chosen.Select(c => c.Key.Replace("\"", ""))) + "\"");
            string result;
            try
            {
                // -Verb runas: o script roda como administrador
                ProcessStartInfo info = new ProcessStartInfo("powershell.exe", args)
                {
                    UseShellExecute = true,
                    Verb = "runas",
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                using (Process process = Process.Start(info))
                {
                    // Blocks with no timeout until the elevated script ends.
                    process.WaitForExit();
                }
                // O desfecho vem do log do script: vazio ou com ERRO e falha
                string script = File.Exists(log) ? File.ReadAllText(log) : "";
                // An exit code from an elevated shell-executed process is not used here; the log
                // the script writes is the only success signal.
                if (script.Contains("ERRO") || script.Length == 0)
                {
                    result = "Não consegui alterar os botões do CorelDRAW. " + script.Trim();
                }
                else
                {
                    result = remove
                        ? "Botões removidos do CorelDRAW."
                        : "Botões instalados nas versões:\n"
                            + string.Join("\n", chosen.Select(c => "- " + c.Name))
                            + "\n\nAbra o CorelDRAW e confira as funções disponíveis na barra de ferramentas.";
                }
            }
            catch (Win32Exception)
            {
                // Usuario recusou a permissao de administrador
                result = "Sem a permissão do Windows, os botões da barra não foram alterados.";
            }
            finally
            {
                // Runs on success, failure and declined elevation alike, so the extracted script
                // and log never outlive this call.
                Directory.Delete(dir, true);
            }
            return result;
        }

        private static string RemoveOldMacro()
        {
            // The macro lives only in the fixed 2026 folder; other versions' macro folders are not
            // checked.
            string path = Path.Combine(MacroDir, MacroFile);
            try
            {
                if (File.Exists(path)) File.Delete(path);
            }
            catch (IOException)
            {
                return path; // aberto no Corel: instrucao para apagar manualmente
            }
            catch (UnauthorizedAccessException)
            {
                return path;
            }
            // Null means the macro is gone or was never there; a path means it is still on disk.
            // Install ignores this value, and Uninstall turns it into a note.
            return null;
        }

        // ---------------- desinstalacao ----------------

        private static string Uninstall(bool quiet)
        {
            // The app must exit first so its files can be deleted below.
            EnsureClosed();
            // Runs before the files are deleted. A skipped or refused removal only adds text to
            // the result.
            string macro = RunAddonScript(true, quiet, null);
            // With false, a missing key is not an error, so running the uninstall twice still
            // succeeds.
            Registry.CurrentUser.DeleteSubKeyTree(PathKey, false);
            Registry.CurrentUser.DeleteSubKeyTree(UninstallKey, false);
            foreach (string name in Files)
            {
                // Only the known app files are deleted here; the folder itself goes at the end.
                string target = Path.Combine(InstallDir, name);
                if (File.Exists(target)) File.Delete(target);
            }
            string old = RemoveOldMacro();
            // The leading blank line starts a new paragraph in the dialog; it does not move the
            // heading split, which stays at the first "\n\n".
            string note = old == null ? "" : "\n\nO macro está em uso: feche o CorelDRAW e apague " + old;
            string own = Assembly.GetExecutingAssembly().Location;
            if (string.Equals(own, Path.Combine(InstallDir, SetupName),
                StringComparison.OrdinalIgnoreCase))
            {
                // Desinstalar.exe esta dentro da pasta: apaga a pasta quando sair
                // The ping waits about two seconds so this process can exit and release
                // Desinstalar.exe before rmdir deletes the folder; without the delay the folder
                // would still be locked.
                Process.Start(new ProcessStartInfo("cmd.exe",
                    "/c ping -n 3 127.0.0.1 >nul & rmdir /s /q \"" + InstallDir + "\"")
                {
                    CreateNoWindow = true,
                    UseShellExecute = false
                });
            }
            else if (Directory.Exists(InstallDir)) Directory.Delete(InstallDir, true);
            return AppName + " removido.\n\n" + macro + note;
        }

        /// <summary>
        /// The name is the manifest resource name as embedded, with no namespace prefix.
        /// File.Create replaces any existing target.
        /// </summary>
        private static void Extract(string name, string target)
        {
            using (Stream input = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            using (FileStream output = File.Create(target))
            {
                // Streams the resource straight to disk, so large engine binaries are never held
                // whole in memory.
                input.CopyTo(output);
            }
        }

        // Versao do CorelDRAW encontrada neste computador
        private class CorelVersion
        {
            /// <summary>
            /// Registry subkey name under SOFTWARE\Corel\CorelDRAW; it is passed as is to the
            /// add-on script.
            /// </summary>
            public string Key;
            /// <summary>
            /// Display text built by CorelName, used for the checkbox and the result list.
            /// </summary>
            public string Name;
        }
    }
}
