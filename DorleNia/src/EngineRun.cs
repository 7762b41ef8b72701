/*
 * Runs the external nest engine as a child process for one job. Start writes the parts and sheet
 * settings to an input JSON file in a temp folder, then launches the engine with the input and
 * output paths. Each JSON line the engine prints becomes a Progress event. When the engine ends,
 * Exited receives the exit code and the collected stderr, and the report can then be read at
 * OutputPath. Stop asks a running engine to finish early through its standard input.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace DorleNia {
    // One run of the nest-engine process: the progress it reports as it goes,
    // and a stop it can be told at any moment.
    public class EngineRun {
        public event Action<Dictionary<string, object>> Progress;
        public event Action<int, string> Exited;  // exit code, what it wrote to stderr

        private Process process;
        public string OutputPath { get; private set; }

        // The input file carries the settings too, the progress lines leave stdout.
        public static void WriteInput(string path, IList<Part> parts, Settings s) {
            // When the limit is switched off, time_limit is sent as 0, and each part sends only
            // its quantity and rings.
            var data = new Dictionary<string, object> {
                { "sheet_w", s.SheetW },
                { "sheet_h", s.SheetH },
                { "max_sheets", s.MaxSheets },
                { "gap", s.Gap },
                { "margin", s.Margin },
                { "rotation", s.Rotation },
                { "time_limit", s.TimeLimitOn ? s.TimeLimit : 0 },
                { "workers", s.Workers },
                { "parts", parts.Select(p => new Dictionary<string, object> {
                    { "qty", p.Qty }, { "rings", p.Rings } }).ToList() }
            };
            File.WriteAllText(path, NestResult.Serializer().Serialize(data));
        }

        public void Start(IList<Part> parts, Settings settings) {
            string work = Path.Combine(Path.GetTempPath(), "DorleNia");
            Directory.CreateDirectory(work);
            string input = Path.Combine(work, "in.json");
            OutputPath = Path.Combine(work, "out.json");
            // A report left by an earlier run is removed so it is never read as this run's;
            // deleting a missing file does not throw.
            File.Delete(OutputPath);

            WriteInput(input, parts, settings);

            string engine = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nest-engine.exe");
            process = new Process();
            // Both paths are quoted so that a temp folder containing spaces still arrives as one
            // argument each.
            process.StartInfo = new ProcessStartInfo {
                FileName = engine,
                Arguments = "\"" + input + "\" \"" + OutputPath + "\"",
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardInput = true,   // "stop" is written here
                RedirectStandardOutput = true,  // the progress lines
                RedirectStandardError = true
            };
            var errors = new StringBuilder();
            process.OutputDataReceived += (o, e) => {
                // Blank lines are skipped, and nothing is parsed while Progress has no subscriber.
                // This handler runs on the process's reader thread, not on the thread that called
                // Start.
                if (string.IsNullOrWhiteSpace(e.Data) || Progress == null) return;
                try {
                    Progress((Dictionary<string, object>)
                        NestResult.Serializer().DeserializeObject(e.Data));
                }
                catch (ArgumentException) { }  // a line that is not one of ours
            };
            process.ErrorDataReceived += (o, e) => { if (e.Data != null) errors.AppendLine(e.Data); };
            // Every handler and EnableRaisingEvents are set up before Start, so an engine that
            // ends quickly still raises Exited.
            process.EnableRaisingEvents = true;
            process.Exited += (o, e) => {
                // WaitForExit makes sure the lines still sitting in the pipe are
                // handed over before the run is announced finished.
                process.WaitForExit();
                if (Exited != null) Exited(process.ExitCode, errors.ToString());
                process.Dispose();
            };
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        // Stops the engine and leaves it what it has found.
        public void Stop() {
            try {
                process.StandardInput.WriteLine("stop");
                process.StandardInput.Flush();
            }
            catch (InvalidOperationException) { }  // it ended on its own meanwhile
            catch (IOException) { }
        }
    }
}
