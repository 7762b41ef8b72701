/*
 * What the tests share: a settings folder of their own, the controls of a window found by type and
 * text, message pumping while a run goes on, dialogs answered as they open, and the programs beside
 * the tests started as processes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorleNia.Tests
{
    internal static class Ui
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "dorlenia-tests-" + Process.GetCurrentProcess().Id);

        // A new, empty settings folder (Settings.Folder lives under XDG_CONFIG_HOME here).
        public static void FreshSettings()
        {
            if (Directory.Exists(Home)) Directory.Delete(Home, true);
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
        }

        public static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T inner in All<T>(c)) yield return inner;
            }
        }

        public static T Find<T>(Control root, string text) where T : Control
        {
            return All<T>(root).Single(c => c.Text == text);
        }

        public static void Click(Control root, string text) { Find<Button>(root, text).PerformClick(); }


        public static void WaitFor(Func<bool> done, int seconds = 60)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        // Runs answer on each window other than those open now, as soon as it shows; message boxes
        // included. Dispose the timer to stop.
        public static Timer Answer(Action<Form> answer)
        {
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var seen = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (!before.Contains(f) && f.Visible && seen.Add(f)) answer(f);
            };
            timer.Start();
            return timer;
        }

        // The text of every label in a window, one string.
        public static string Labels(Control root)
        {
            return string.Join("\n", All<Label>(root).Select(l => l.Text));
        }

        public static Process Start(string program, string arguments, IDictionary<string, string> environment = null)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program) + "\" " + arguments)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            if (environment != null) foreach (var pair in environment) info.EnvironmentVariables[pair.Key] = pair.Value;
            return Process.Start(info);
        }
    }
}
