/*
 * Records the opening timeline as labelled millisecond stamps. StartCold or StartWarm clears the
 * list and starts the Stopwatch, Mark appends a stamp, and Finish adds a last stamp, appends one
 * line to tempos.txt and stops. Mark and Finish do nothing before a start or after Finish, so
 * stray calls are harmless. All state is static and not synchronized.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace DorleNia
{
    /// <summary>
    /// Mede o caminho do abrir, do CorelDRAW até a janela aparecer, para achar onde o tempo ruim está. Cada parte do programa
    /// marca a hora em que avançou, e o último instante é gravado em %TEMP%\DorleNia\tempos.txt.
    /// </summary>
    internal static class Tempos
    {
        private static readonly List<string> marks = new List<string>();
        private static Stopwatch clock;
        private static double offset;
        private static string kind;

        /// <summary>
        /// Antes da primeira linha do programa o processo já existiu. Esse tempo é contado desde o processo nascer.
        /// </summary>
        public static void StartCold()
        {
            // The offset adds the time the process ran before this line, so stamps count from
            // process start. If the start time can't be read, stamps count from here instead.
            try { offset = (DateTime.Now - Process.GetCurrentProcess().StartTime).TotalMilliseconds; }
            catch { offset = 0; }
            Begin("fria (programa iniciando)");
            Mark("Main");
        }

        /// <summary>Abrir rápido: o programa já está no ar e a contagem começa do zero.</summary>
        public static void StartWarm()
        {
            offset = 0;
            Begin("rápida (programa já aberto)");
        }

        private static void Begin(string what)
        {
            kind = what;
            marks.Clear();
            clock = Stopwatch.StartNew();
        }

        public static void Mark(string step)
        {
            if (clock == null) return;
            // For example, an offset of 350.4 and 120.2 ms elapsed give "Main 471 ms".
            marks.Add(step + " " + (offset + clock.Elapsed.TotalMilliseconds).ToString("0") + " ms");
        }

        public static void Finish(string note)
        {
            if (clock == null) return;
            Mark("pronto");
            // Cleared before writing, so a second Finish adds no line.
            clock = null;
            try
            {
                string dir = Path.Combine(Path.GetTempPath(), "DorleNia");
                Directory.CreateDirectory(dir);
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  abertura " + kind + ":  " + string.Join("  |  ", marks) + (string.IsNullOrEmpty(note) ? "" : "  |  " + note);
                // Any failure to write the log is swallowed, so timing never stops the window from
                // opening.
                File.AppendAllText(Path.Combine(dir, "tempos.txt"), line + Environment.NewLine);
            }
            catch { }
        }
    }
}
