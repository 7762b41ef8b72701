/*
 * One selected piece: its name and quantity, its outline rings in millimetres (y up), where each
 * leaf shape's rings begin, its box size and centre, and the shape and document it was read from,
 * which Corel.Apply duplicates and places late-bound.
 */
using System.Collections.Generic;

namespace DorleNia
{
    public class Part
    {
        public string Name;
        public int Qty = 1;
        public List<List<double[]>> Rings = new List<List<double[]>>();
        public List<int> ShapeStarts = new List<int>();
        public double WidthMm, HeightMm;
        public double BoxCenterX, BoxCenterY;
        public dynamic Shape;
        public dynamic Document;
    }
}
