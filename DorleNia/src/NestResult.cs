/*
 * Reads the JSON report the nest engine writes into plain objects: the parts with their outlines,
 * each sheet with its density and placements, and the indices of parts left unplaced. Placements
 * refer to parts by their index in Parts. Serializer is the one JSON setup shared by this reader,
 * the input writer and the progress parser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;

namespace DorleNia {
    public class NestPlacement {
        /// <summary>
        /// Index into NestResult.Parts, which the sheet ordering in Read looks up.
        /// </summary>
        public int Part;
        public double Rotation;
        public double X;
        public double Y;
    }

    public class NestSheet {
        public double Density;
        public List<NestPlacement> Placements = new List<NestPlacement>();
    }

    public class NestPart {
        public List<double[]> Outline = new List<double[]>();
        public double[] Center;
        public double Area;
    }

    // The report the engine leaves for one run.
    public class NestResult {
        public bool Stopped;
        public bool InBounds;
        public double? MinGap;
        public List<NestPart> Parts = new List<NestPart>();
        public List<NestSheet> Sheets = new List<NestSheet>();
        public List<int> Unplaced = new List<int>();

        public static NestResult Read(string path) {
            // Every key read below must exist, or a KeyNotFoundException ends the read; only
            // min_gap may hold null.
            var m = (Dictionary<string, object>) Serializer().DeserializeObject(File.ReadAllText(path));
            var r = new NestResult {
                Stopped = (bool) m["stopped"],
                InBounds = (bool) m["in_bounds"]
            };
            // Numbers arrive as integer or decimal types depending on how they are written, so
            // Convert is used instead of a cast.
            if (m["min_gap"] != null) r.MinGap = Convert.ToDouble(m["min_gap"]);
            foreach (var p in (System.Collections.IEnumerable) m["parts"])
                r.Parts.Add(ParsePart((Dictionary<string, object>) p));
            foreach (var s in (System.Collections.IEnumerable) m["sheets"]) {
                var sheet = (Dictionary<string, object>) s;
                var ns = new NestSheet { Density = Convert.ToDouble(sheet["density"]) };
                foreach (var pl in (System.Collections.IEnumerable) sheet["placements"])
                    ns.Placements.Add(ParsePlacement((Dictionary<string, object>) pl));
                r.Sheets.Add(ns);
            }
            // The sheet whose placed outlines reach highest comes first.
            r.Sheets = r.Sheets.OrderByDescending(s => s.Placements
                .SelectMany(p => Preview.Place(r.Parts[p.Part], p))
                .Select(c => c[1]).DefaultIfEmpty(0).Max()).ToList();
            foreach (var i in (System.Collections.IEnumerable) m["unplaced"])
                r.Unplaced.Add(Convert.ToInt32(i));
            return r;
        }

        public static NestPart ParsePart(Dictionary<string, object> p) {
            return new NestPart {
                Outline = ((System.Collections.IEnumerable) p["outline"]).Cast<object>().Select(Point).ToList(),
                Center = Point(p["center"]),
                Area = Convert.ToDouble(p["area"])
            };
        }

        public static NestPlacement ParsePlacement(Dictionary<string, object> p) {
            return new NestPlacement {
                Part = Convert.ToInt32(p["part"]),
                Rotation = Convert.ToDouble(p["rotation"]),
                X = Convert.ToDouble(p["x"]),
                Y = Convert.ToDouble(p["y"])
            };
        }

        private static double[] Point(object o) {
            // For example, the JSON array [12, 3.5] becomes the doubles 12.0 and 3.5.
            return ((System.Collections.IEnumerable) o).Cast<object>().Select(Convert.ToDouble).ToArray();
        }

        public static JavaScriptSerializer Serializer() {
            var ser = new JavaScriptSerializer();
            // The length limit is lifted to the maximum so that long reports with many outline
            // points are not rejected.
            ser.MaxJsonLength = int.MaxValue;
            ser.RecursionLimit = 64;
            return ser;
        }
    }
}
