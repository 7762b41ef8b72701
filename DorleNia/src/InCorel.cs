/*
 * Handles a host call whose argument is a command and a hex COM pointer joined by '|'. It shows
 * the matching window, owned by the host's main window, and returns 1 when one was shown and 0
 * otherwise. The licence is checked once per session and is skipped for "atalhos"; any exception
 * is logged and returns 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DorleNia {
    // The entry point the host calls with a command and the application
    // object's pointer.
    public static class InCorel {
        public static int Open(string argument) {
            try {
                var parts = argument.Split('|');
                // The pointer is parsed before any command is looked at, so a missing or non-hex
                // value makes every command return 0.
                object app = Marshal.GetObjectForIUnknown(
                    new IntPtr(long.Parse(parts[1], System.Globalization.NumberStyles.HexNumber,
                        System.Globalization.CultureInfo.InvariantCulture)));

                if (!styled) { Application.EnableVisualStyles(); styled = true; }

                if (parts[0] == "atalhos") {
                    ShowShortcuts();
                    return 1;
                }

                if (!licensed && !Activation.Licensed()) return 0;
                licensed = true;
                if (parts[0] != "cores") return 0;

                ShowColors(app);
                return 1;
            }
            catch (Exception e) {
                Program.Log(e);
                return 0;
            }
        }

        private static IWin32Window Owner() {
            if (owner == null) {
                // The host's main window handle is wrapped once, so every window opened here is
                // owned by it.
                owner = new NativeWindow();
                owner.AssignHandle(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
            }
            return owner;
        }

        private static ColorForm colors;
        private static NativeWindow owner;
        private static bool licensed, styled;

        private static void ShowShortcuts() {
            using (var form = new ShortcutsForm(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle))
                form.ShowDialog(Owner());
        }

        private static void ShowColors(object app) {
            // Only one colour window exists at a time; closing it clears the field, so the next
            // call opens a new one.
            if (colors != null) { colors.Activate(); return; }
            colors = new ColorForm(app, true);
            colors.FormClosed += (s, e) => colors = null;
            colors.Show(Owner());
        }
    }
}
