/*
 * Builds an outward contour around a CorelDRAW shape, separates it into standalone shapes and
 * returns whichever one is not the original. It also turns a shape's outline into a cut line, and
 * Report holds a processed count and problem messages.
 */
using System;
using System.Collections.Generic;
using VGCore;

namespace DorleNia
{
    internal static partial class Bleed
    {
        // cria um contorno a 'distance' de um shape e devolve o objeto
        // do contorno
        private static object Contour(dynamic shape, double distance)
        {
            Effect efx = ((Shape)shape).CreateContour(
                cdrContourDirection.cdrContourOutside, distance, 1,
                cdrFountainFillBlendType.cdrDirectFountainFillBlend, null, null, null, 0, 0,
                cdrContourEndCapType.cdrContourSquareCap,
                cdrContourCornerType.cdrContourCornerBevel, MiterLimit
                );

            // Separate detaches the contour from its source, and a successful contour is expected
            // to yield exactly two shapes.
            dynamic contour = efx.Separate();

            // se for maior que 1 objeto então o primeiro é original
            // agora acabei descobrindo que nem sempre o primeiro é o shape
            // original
            if (contour.Count != ContoursExpected)
            {
                throw new InvalidOperationException(
                    "o contorno não retornou os dois objetos esperados.");
            }

            // Indexing is 1-based, and StaticID identifies the original whichever position it
            // lands in.
            dynamic o1 = contour[1];
            dynamic o2 = contour[2];

            // devolve o que for diferente do o original
            return (int)o1.StaticID == (int)shape.StaticID ? o2 : o1;
        }

        // transforma o contorno do shape em linha de corte
        private static void MakeCutLine(dynamic shape, double hairline,
            dynamic cutColor)
        {
            // Only a missing outline (width 0 or less) gets the hairline width, so an existing
            // positive width is kept as it is.
            if ((double)shape.Outline.Width <= 0)
                shape.Outline.Width = hairline;

            // The colour is copied into the outline's own colour object rather than replacing that
            // object.
            shape.Outline.Color.CopyAssign(cutColor);
        }

        public class Report
        {
            /// <summary>
            /// Number of items handled successfully.
            /// </summary>
            public int Done;
            public List<string> Problems = new List<string>();
        }
    }
}
