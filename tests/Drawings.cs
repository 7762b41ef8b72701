/*
 * Helpers that build a document on a new application object, make CMYK colours and select shapes.
 * Selecting works by gathering shapes into a shape range and turning that range into the
 * selection. New comes first, since the other helpers work on the application it returns;
 * SelectAll reads the active layer of the active document.
 */
using Xunit;

namespace DorleNia.Tests
{
    // Drawings on the CorelDRAW stand-in, as the tests build them.
    internal static class Drawings
    {
        public static CorelDRAW.Application New(VGCore.cdrUnit unit, out CorelDRAW.Layer layer)
        {
            var app = new CorelDRAW.Application();
            CorelDRAW.Document doc = app.CreateDocument();
            doc.Unit = unit;
            layer = doc.ActiveLayer;
            return app;
        }

        public static CorelDRAW.Color Cmyk(this CorelDRAW.Application app, int c, int m, int y, int k)
        {
            CorelDRAW.Color color = app.CreateColor();
            color.CMYKAssign(c, m, y, k);
            return color;
        }

        public static CorelDRAW.ShapeRange With(this CorelDRAW.ShapeRange range, params CorelDRAW.Shape[] shapes)
        {
            foreach (var s in shapes) range.Add(s);
            return range;
        }

        public static void Select(this CorelDRAW.Application app, params CorelDRAW.Shape[] shapes)
        {
            app.CreateShapeRange().With(shapes).CreateSelection();
        }

        public static void SelectAll(this CorelDRAW.Application app)
        {
            CorelDRAW.Shapes shapes = app.ActiveDocument.ActiveLayer.Shapes;
            CorelDRAW.ShapeRange range = app.CreateShapeRange();
            // The shape collection is indexed from 1, so the loop runs from 1 through Count
            // inclusive. On an empty layer no shape is added, and the selection is made from an
            // empty range.
            for (int i = 1; i <= shapes.Count; i++) range.Add(shapes[i]);
            range.CreateSelection();
        }
    }
}
