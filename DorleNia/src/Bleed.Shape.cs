/*
 * Gives one shape a bleed: a contoured copy grown by the distance takes the fill, and the
 * original, left unfilled, becomes the cut line grouped with it.
 */
namespace DorleNia
{
    static partial class Bleed
    {
        static string BleedShape(dynamic app, dynamic shape, double distance,
            double tolerance, double hairline, object cutColor)
        {
            if ((int)shape.Type == ShapeGroup) return "grupos não são aceitos; desagrupe ou use um PowerClip.";
            // Checked before the fill test, so a clip container goes to BleedPowerClip whatever
            // its own fill.
            if (shape.PowerClip != null) { BleedPowerClip(app, shape, distance, tolerance, hairline, cutColor); return null; }
            if ((int)shape.Fill.Type == NoFill) return "objeto sem preenchimento não tem o que ampliar.";

            BleedPlain(app, shape, distance, hairline, cutColor);
            return null;
        }

        static void BleedPlain(dynamic app, dynamic shape, double distance, double hairline, object cutColor)
        {
            dynamic expanded = Contour(shape, distance);
            // Copied before ApplyNoFill below, otherwise the copy would receive no fill.
            expanded.Fill.CopyAssign(shape.Fill);
            shape.Fill.ApplyNoFill();
            MakeCutLine(shape, hairline, cutColor);
            dynamic bleedGroup = app.CreateShapeRange();
            bleedGroup.Add(expanded);
            bleedGroup.Add(shape);
            bleedGroup.Group();
        }
    }
}
