/*
 * Plays CorelDRAW's add-on for the stand-in in stubs/CorelDRAW: it makes the stand-in application
 * with a drawing and a selection, takes the application's IUnknown pointer and calls
 * DorleNia.InCorel.Open("<command>|<hex pointer>") for each command given (atalhos and cores by
 * default), printing what Open returned. While a window that Open left open is up, it runs the
 * messages as CorelDRAW's own loop would.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace CorelHost
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            var app = new CorelDRAW.Application();
            CorelDRAW.Document doc = app.CreateDocument();
            CorelDRAW.Color red = app.CreateColor(), blue = app.CreateColor();
            red.CMYKAssign(0, 100, 100, 0);
            blue.RGBAssign(0, 0, 255);
            CorelDRAW.Shape square = doc.ActiveLayer.CreateRectangle(0, 50, 50, 0);
            square.Fill.ApplyUniformFill(red);
            CorelDRAW.Shape circle = doc.ActiveLayer.CreateEllipse(70, 40, 110, 0);
            circle.Fill.ApplyFountainFill(red, blue);
            CorelDRAW.ShapeRange selection = app.CreateShapeRange();
            selection.Add(square);
            selection.Add(circle);
            selection.CreateSelection();

            IntPtr unknown = Marshal.GetIUnknownForObject(app);
            foreach (string command in args.Length > 0 ? args : new[] { "atalhos", "cores" })
            {
                int result = DorleNia.InCorel.Open(command + "|" + unknown.ToInt64().ToString("x"));
                Console.WriteLine(command + ": " + result);
            }
            while (Application.OpenForms.Count > 0)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return 0;
        }
    }
}
