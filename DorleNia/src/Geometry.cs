/*
 * Approximates a cubic Bézier segment by adding points evenly spaced in t to a polygon ring.
 */
using System;
using System.Collections.Generic;

namespace DorleNia {
    // Curves flattened into polygon points.
    public static class Geometry {
        public static void FlattenBezier(List<double[]> ring,
                double x0, double y0, double x1, double y1,
                double x2, double y2, double x3, double y3, double tol) {
            double d = Math.Sqrt(Sq(x0 - 2 * x1 + x2) + Sq(y0 - 2 * y1 + y2));
            double e = Math.Sqrt(Sq(x1 - 2 * x2 + x3) + Sq(y1 - 2 * y2 + y3));
            // With the larger bend 12 and tol 0.5, this gives ceil(sqrt(18)) = 5 steps; the count
            // is clamped to 1..64, and a straight segment gives 1.
            int steps = Math.Max(1, Math.Min(64, (int) Math.Ceiling(Math.Sqrt(0.75 * Math.Max(d, e) / tol))));
            // Both end points are left out, so 5 steps add t = 0.2, 0.4, 0.6 and 0.8.
            for (int i = 1; i < steps; i++) {
                double t = (double) i / steps, u = 1 - t;
                ring.Add(new[] {
                    u * u * u * x0 + 3 * u * u * t * x1 + 3 * u * t * t * x2 + t * t * t * x3,
                    u * u * u * y0 + 3 * u * u * t * y1 + 3 * u * t * t * y2 + t * t * t * y3
                });
            }
        }
        private static double Sq(double v) { return v * v; }
    }
}
