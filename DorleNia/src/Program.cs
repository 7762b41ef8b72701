/*
 * The arguments decide the mode: a single-flag mode (licence, check, shortcuts, bleed, colours), a
 * replay of a saved input file, a headless command for scripts, or the main window. The main
 * window runs as a single instance. A second launch only sets the named Reload event and exits,
 * and the running window reloads on that signal or closes on the Exit event. Both crash handlers
 * append to erro.txt in the temp folder before showing a message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Threading;
using System.Windows.Forms;

namespace DorleNia
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += (o, e) => Crash(e.ExceptionObject);
            // Only a lone "--from-corel" counts. Any other argument list that matches none of the
            // flags below goes to Headless.
            bool fromCorel = args.Length == 1 && args[0] == "--from-corel";
            if (args.Length == 2 && args[0] == "--replay")
            {
                return Replay(args[1]);
            }
            if (args.Length == 1 && args[0] == "--licenca") return ShowLicense();
            if (args.Length == 1 && args[0] == "--verificar")
            {
                Activation.RenewQuietly();
                return 0;
            }
            if (args.Length == 1 && args[0] == "--atalhos") return ShowShortcuts();
            if (args.Length == 1 && args[0] == "--sangria")
                return ShowTool("DorleNia.Bleed", app => new BleedForm(app));
            if (args.Length == 1 && args[0] == "--cores")
                return ShowTool("DorleNia.Colors", app => new ColorForm(app));
            // Headless returns 2 for an unknown first argument. For anything other than --png, it
            // first connects to Corel and reads the selection.
            if (args.Length > 0 && !fromCorel) return Headless(args);

            bool first;
            var instance = new Mutex(true, "DorleNia.Window", out first);
            var reload = new EventWaitHandle(false, EventResetMode.AutoReset, "DorleNia.Reload");
            // Only the process that created the mutex gets first = true. A later launch just sets
            // Reload and returns, so at most one main window exists.
            if (!first)
            {
                reload.Set();
                return 0;
            }

            Tempos.StartCold();
            RunWindow(fromCorel, reload);
            // Keeps the mutex reachable until Run returns. Without it, the GC could collect the
            // mutex during Run and a later launch would open a second window.
            GC.KeepAlive(instance);
            return 0;
        }

        /// <summary>
        /// Toda classe da janela e do canvas tem que ficar num método à parte, marcado para não entrar em linha. Se entrar,
        /// o CLR resolve os tipos deles quando Main inicia, antes da primeira linha rodar, e a conta só paga no abrir frio,
        /// só no abrir rápido não, como se o carregamento estivesse adiantado.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void RunWindow(bool fromCorel, EventWaitHandle reload)
        {
            try
            {
                // The JIT profile is kept in the settings folder so later launches can compile the
                // recorded methods in the background. Failures here are ignored.
                ProfileOptimization.SetProfileRoot(Settings.Folder);
                ProfileOptimization.StartProfile("DorleNia.jitprofile");
            }
            catch { }
            Application.ThreadException += (o, e) => Crash(e.Exception);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The process ends without a window if Ensure returns false, or if it was started from
            // Corel and WarnedNothingSelected returns true.
            if (!Activation.Ensure()) return;
            if (fromCorel && MainForm.WarnedNothingSelected()) return;

            var form = new MainForm { KeepAlive = true };
            var exit = new EventWaitHandle(false, EventResetMode.AutoReset, "DorleNia.Exit");
            // The listeners start on Shown because BeginInvoke needs the window handle to exist.
            form.Shown += (o, e) =>
            {
                if (fromCorel) form.Reload();
                else Tempos.Finish("aberto sem o Corel");
                // Each listener thread blocks on its event forever. An auto-reset event releases
                // one wait per Set, and the work is handed to the UI thread through BeginInvoke. A
                // warm reload restarts the timing before reloading.
                StartListener(() => { reload.WaitOne(); form.BeginInvoke((Action)(() => { Tempos.StartWarm(); form.Reload(); })); });
                // KeepAlive is cleared before Close.
                StartListener(() => { exit.WaitOne(); form.BeginInvoke((Action)(() => { form.KeepAlive = false; form.Close(); })); });
            };
            Application.Run(form);
        }

        private static int ShowLicense()
        {
            bool first;
            // The named mutex allows one licence window at a time and is released when the using
            // block ends. ShowTool does the same under each tool's own name, so a bleed window and
            // a colour window can be open together, but not two of the same kind.
            using (new Mutex(true, "DorleNia.License", out first))
            {
                if (!first) return 0;
                Application.ThreadException += (o, e) => Crash(e.Exception);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Activation.ShowLicense();
            }
            return 0;
        }

        private static int ShowShortcuts()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (var form = new ShortcutsForm(Corel.MainWindow()))
                form.ShowDialog();
            return 0;
        }

        private static int ShowTool(string name, Func<dynamic, Form> window)
        {
            bool first;
            using (new Mutex(true, name, out first))
            {
                if (!first) return 0;
                Application.ThreadException += (o, e) => Crash(e.Exception);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                if (!Activation.Ensure()) return 0;
                // An InvalidOperationException becomes a warning box, and the process still
                // returns 0.
                try { Application.Run(window(Corel.Connect().App)); }
                catch (InvalidOperationException e) { MessageBox.Show(e.Message, "ELVILIX App", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
            }
            return 0;
        }

        private static void StartListener(Action waitOnce)
        {
            // A background thread, so it never keeps the process alive after the main window
            // closes.
            var t = new Thread(() => { while (true) waitOnce(); }) { IsBackground = true };
            t.Start();
        }

        /// <summary>
        /// Abre a janela com as peças lidas de um arquivo de entrada: serve para o ciclo de corrigir e testar sem
        /// precisar montar e desmontar o CorelDRAW a cada volta.
        /// </summary>
        private static int Replay(string inputPath)
        {
            // The input has a "parts" list. Each part holds "qty", "rings" as lists of coordinate
            // arrays, and an optional "starts" list.
            var input = (Dictionary<string, object>)NestResult.Serializer().DeserializeObject(File.ReadAllText(inputPath));
            var parts = new List<Part>();
            foreach (Dictionary<string, object> p in (System.Collections.IEnumerable)input["parts"])
            {
                var rings = ((System.Collections.IEnumerable)p["rings"]).Cast<object>().Select(r => ((System.Collections.IEnumerable)r).Cast<object>().Select(c => ((System.Collections.IEnumerable)c).Cast<object>().Select(Convert.ToDouble).ToArray()).ToList()).ToList();
                // All points of every ring feed the bounding box: x values from 10 to 60 give
                // WidthMm 50, using index 0 as x and index 1 as y.
                var all = rings.SelectMany(r => r).ToList();
                parts.Add(new Part
                {
                    Name = "Peça " + (parts.Count + 1),
                    Qty = Convert.ToInt32(p["qty"]),
                    Rings = rings,
                    ShapeStarts = p.ContainsKey("starts") ? ((System.Collections.IEnumerable)p["starts"]).Cast<object>().Select(Convert.ToInt32).ToList() : new List<int>(),
                    WidthMm = all.Max(c => c[0]) - all.Min(c => c[0]),
                    HeightMm = all.Max(c => c[1]) - all.Min(c => c[1])
                });
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var form = new MainForm();
            // Parts are loaded on Shown, once the window exists.
            form.Shown += (o, e) => form.LoadParts(parts);
            Application.Run(form);
            return 0;
        }

        internal static string Log(object error)
        {
            string dir = Path.Combine(Path.GetTempPath(), "DorleNia");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "erro.txt");
            // Each entry is the local time, the error text and a blank line. The path is returned
            // so the caller can show it.
            File.AppendAllText(path, DateTime.Now + Environment.NewLine + error + Environment.NewLine + Environment.NewLine);
            return path;
        }

        private static void Crash(object error)
        {
            string path = Log(error);
            MessageBox.Show("Ocorreu um erro inesperado. Detalhes em:" + Environment.NewLine + path, "ELVILIX App", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Modo sem janela, para ser chamado de fora (por script ou programa externo):
        ///   --png &lt;arquivo&gt;   exporta a página em PNG
        ///   --extract &lt;entrada&gt; &lt;chapaW&gt; &lt;chapaH&gt; &lt;folga&gt; &lt;margem&gt; &lt;rotação&gt; &lt;limite&gt; &lt;núcleos&gt;   lê a seleção e grava o JSON
        ///   --apply &lt;resultado&gt; ...   organiza a seleção seguindo a resposta
        /// </summary>
        private static int Headless(string[] a)
        {
            var corel = Corel.Connect();
            if (a[0] == "--png")
            {
                corel.ExportPng(a[1], 1800);
                return 0;
            }
            var parts = corel.ReadSelection();
            var c = CultureInfo.InvariantCulture;
            if (a[0] == "--extract")
            {
                // Sheet sizes, gap and margin are parsed with the invariant culture, so "3.5"
                // reads the same on a comma-decimal system. The two integers use the current
                // culture.
                var s = new Settings { SheetW = double.Parse(a[2], c), SheetH = double.Parse(a[3], c), Gap = double.Parse(a[4], c), Margin = double.Parse(a[5], c), Rotation = a[6], TimeLimit = int.Parse(a[7]), Workers = int.Parse(a[8]) };
                EngineRun.WriteInput(a[1], parts, s);
                Console.WriteLine(parts.Count + " partes, " + parts.Sum(p => p.Rings.Sum(r => r.Count)) + " pontos");
                return 0;
            }
            if (a[0] == "--apply")
            {
                // a[2] and a[3] are parsed as numbers. a[4], a[5] and the optional a[6] are true
                // only when they are exactly "1".
                corel.Apply(parts, NestResult.Read(a[1]), double.Parse(a[2], c), double.Parse(a[3], c), a[4] == "1", a[5] == "1", a.Length > 6 && a[6] == "1");
                return 0;
            }
            return 2;
        }
    }
}
