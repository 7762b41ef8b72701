/*
 * Widens a PowerClip container's outline by a bleed distance while its contents stay where they
 * are, then adds a separate hairline cut curve and groups the two. Each content shape's left and
 * top are recorded first. A contour is built from an emptied duplicate, and its curve replaces the
 * container's curve. The container's bounds and each content's position are then checked against
 * the tolerance. The duplicate's own curve becomes the cut line. On any exception the saved curve
 * and lock state are restored, leftover temporary shapes are deleted, and the exception is
 * rethrown.
 */
using System;
using System.Collections.Generic;
using VGCore;

namespace DorleNia
{
    internal static partial class Bleed
    {
        private static void BleedPowerClip(dynamic app, dynamic part, double distance, double tolerance, double hairline, dynamic cutColor)
        {
            dynamic powerClip = part.PowerClip;
            bool wasLocked = powerClip.ContentsLocked;
            int count = powerClip.Shapes.Count;
            List<dynamic> contentRefs = new List<dynamic>();
            List<double[]> contentGeometry = new List<double[]>();
            // Shapes is indexed from 1, so shape i lands at list position i-1, which the later
            // position check relies on.
            for (int i = 1; i <= count; i++)
            {
                dynamic shape = powerClip.Shapes[i];
                contentRefs.Add(shape);
                contentGeometry.Add(new double[] { shape.LeftX, shape.TopY });
            }
            dynamic duplicate = part.Duplicate(0, 0);
            dynamic contour = null;
            dynamic cutCurve = null;
            dynamic originalCurve = null;
            bool curveReplaced = false;
            try
            {
                // The duplicate's clipped contents are removed so the contour and cut line come
                // from its outline alone.
                if (duplicate.PowerClip != null && (int)duplicate.PowerClip.Shapes.Count > 0)
                {
                    duplicate.PowerClip.Shapes.All().Delete();
                }
                contour = Contour(duplicate, distance);
                // Unlocked while the container's curve is replaced, so the contents are not
                // carried along; the later check still catches any shift.
                powerClip.ContentsLocked = false;
                if ((int)part.Type != (int)cdrShapeType.cdrCurveShape)
                {
                    part.ConvertToCurves();
                }
                if ((int)contour.Type != (int)cdrShapeType.cdrCurveShape)
                {
                    contour.ConvertToCurves();
                }
                // The copy exists before the flag is set, so the catch only restores from a real
                // copy.
                originalCurve = part.Curve.GetCopy();
                curveReplaced = true;
                part.Curve.CopyAssign(contour.Curve);
                // With tolerance 0.01, a part LeftX of 10.02 against a contour LeftX of 10.00
                // differs by 0.02 and aborts.
                if (Math.Abs((double)part.LeftX - (double)contour.LeftX) > tolerance
                    || Math.Abs((double)part.TopY - (double)contour.TopY) > tolerance
                    || Math.Abs((double)part.SizeWidth - (double)contour.SizeWidth) > tolerance
                    || Math.Abs((double)part.SizeHeight - (double)contour.SizeHeight) > tolerance)
                {
                    throw new InvalidOperationException("a curva de sangria não manteve a posição esperada.");
                }
                for (int i = 0; i < count; i++)
                {
                    // Compares current positions with those recorded before any change was made.
                    if (Math.Abs((double)contentRefs[i].LeftX - contentGeometry[i][0]) > tolerance
                        || Math.Abs((double)contentRefs[i].TopY - contentGeometry[i][1]) > tolerance)
                    {
                        throw new InvalidOperationException("o CorelDRAW moveu um conteúdo do PowerClip; a alteração foi desfeita.");
                    }
                }
                contour.Delete();
                contour = null;
                if ((int)duplicate.Type != (int)cdrShapeType.cdrCurveShape)
                {
                    duplicate.ConvertToCurves();
                }
                // The cut line copies the duplicate's curve, not the contour's, so it follows the
                // outline before the bleed.
                cutCurve = duplicate.Layer.CreateCurve(duplicate.Curve.GetCopy());
                cutCurve.Outline.Width = duplicate.Outline.Width;
                duplicate.Delete();
                // Cleared so the catch does not delete an already removed shape.
                duplicate = null;
                cutCurve.Name = "Linha de Corte";
                cutCurve.Fill.ApplyNoFill();
                MakeCutLine(cutCurve, hairline, cutColor);
                cutCurve.OrderToFront();
                powerClip.ContentsLocked = wasLocked;
                dynamic joinSelection = app.CreateShapeRange();
                joinSelection.Add(part);
                joinSelection.Add(cutCurve);
                joinSelection.Group();
            }
            catch (Exception)
            {
                if (curveReplaced)
                {
                    powerClip.ContentsLocked = false;
                    // Unlocked again before restoring the curve, matching the state used when it
                    // was replaced.
                    part.Curve.CopyAssign(originalCurve);
                }
                powerClip.ContentsLocked = wasLocked;
                if (contour != null)
                {
                    contour.Delete();
                }
                if (cutCurve != null)
                {
                    cutCurve.Delete();
                }
                if (duplicate != null)
                {
                    duplicate.Delete();
                }
                // A bare throw keeps the original exception and stack trace for the caller.
                throw;
            }
        }
    }
}
