/*
 * Reads the colors used by a set of shapes and swaps some of them for another color. Read walks
 * each shape recursively through groups and PowerClip contents and fills two dictionaries, one for
 * fills and one for outlines, keyed by a color key. Each entry keeps one Use per place the color
 * appears, and each Use holds a closure that writes a new color back to that exact spot. Select
 * and Replace act only on those stored Uses, so they must be given entries returned by an earlier
 * Read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using DrawColor = System.Drawing.Color;
using VGCore;

namespace DorleNia {
    /// <summary>
    /// ColorSwap: troca em massa de uma cor por outra.
    /// A leitura levanta todas as cores usadas (preenchimento uniforme,
    /// cores de cada stop de gradiente e contorno) agrupando o que e igual
    /// em um item so; a troca aplica a nova cor a todos os usos dentro de
    /// um unico grupo de comandos, entao um desfazer (Ctrl+Z) volta tudo.
    /// </summary>
    internal static class ColorSwap {
        /// <summary>
        /// These are compared with the fill type cast to int; any other fill kind gets no entry and
        /// is not treated as a gradient.
        /// </summary>
        private const int NoFill = 0;
        private const int Uniform = 1;
        private const int Fountain = 2;

        /// <summary>
        /// These are the keys for entries that record the absence of a fill or outline; such
        /// entries have no Sample and no Apply.
        /// </summary>
        public const string NoFillKey = "none:fill";
        public const string NoOutlineKey = "none:outline";

        // ---------------------------------------------------------------
        //  Leitura
        // ---------------------------------------------------------------
        private class Reader {
            // Chamado a cada objeto; devolver false aborta a leitura.
            public Func<int, bool> Tick;
            /// <summary>
            /// This counts every visited shape, including groups and PowerClip contents, so the
            /// number passed to Tick can exceed the selection count.
            /// </summary>
            private int seen;

            public Dictionary<string, Entry> Fills = new Dictionary<string, Entry>();
            public Dictionary<string, Entry> Outlines = new Dictionary<string, Entry>();

            /// <summary>
            /// A cancel from Tick surfaces as OperationCanceledException, which unwinds through
            /// Read's finally block.
            /// </summary>
            public void Walk(Shape shape) {
                if (!Tick(++seen))
                    throw new OperationCanceledException();
                cdrShapeType type = shape.Type;

                // Bitmaps sao ignorados; grupos sao percorridos filho a filho.
                if (type == cdrShapeType.cdrBitmapShape) return;
                // A group's own fill and outline are never read, only its children's, through the
                // 1-based COM collection.
                if (type == cdrShapeType.cdrGroupShape) {
                    var children = shape.Shapes;
                    int gn = children.Count;
                    for (int g = 1; g <= gn; g++) Walk(children[g]);
                    return;
                }

                int id = shape.StaticID;
                // The fill result feeds ReadOutline, so an outline is counted as a gradient use
                // whenever its shape's fill is a fountain.
                bool fillIsGradient = ReadFill(shape, id);
                ReadOutline(shape, id, fillIsGradient);
                ReadPowerClip(shape);
            }

            private bool ReadFill(Shape shape, int id) {
                int fillKind;
                // If the fill type cannot be read, the shape gets no fill entry and is treated as
                // non-gradient.
                try { fillKind = (int)shape.Fill.Type; }
                catch (COMException) { return false; }

                if (fillKind == NoFill) {
                    Special(Fills, NoFillKey, "(Sem preenchimento)",
                        new Use { Shape = shape, Id = id });
                } else if (fillKind == Uniform) {
                    Note(Fills, shape.Fill.UniformColor,
                        new Use {
                            Shape = shape, Id = id,
                            Apply = c => shape.Fill.UniformColor.CopyAssign(c)
                        });
                } else if (fillKind == Fountain) {
                    var stops = shape.Fill.Fountain.Colors;
                    int n = stops.Count;
                    for (int i = 0; i < n; i++) {
                        // The index is copied because a C# for-loop variable is shared across
                        // iterations; each closure must keep its own stop, or all of them would
                        // see n.
                        int stop = i;
                        Note(Fills, stops[stop].Color,
                            new Use {
                                Shape = shape, Id = id, IsGradient = true,
                                Apply = c => shape.Fill.Fountain.Colors[stop].Color.CopyAssign(c)
                            });
                    }
                    // This is the only path that returns true, so only fountain fills mark the
                    // outline use as a gradient.
                    return true;
                }
                return false;
            }

            private void ReadOutline(Shape shape, int id, bool fillIsGradient) {
                Outline outline;
                Use use;
                try {
                    outline = shape.Outline;
                    use = new Use { Shape = shape, Id = id, IsGradient = fillIsGradient };
                    // A no-outline use is recorded without Apply, so Replace never touches it.
                    if (outline.Type == cdrOutlineType.cdrNoOutline) {
                        Special(Outlines, NoOutlineKey, "(Sem contorno)", use);
                        return;
                    }
                    use.Apply = c => shape.Outline.Color.CopyAssign(c);
                    Note(Outlines, outline.Color, use);
                } catch (COMException) {
                }
            }

            /// <summary>
            /// Conteudo de PowerClip: percorre os objetos internos.
            /// </summary>
            private void ReadPowerClip(Shape shape) {
                PowerClip clip;
                try { clip = shape.PowerClip; }
                catch (COMException) { return; }
                if (clip == null) return;

                // PowerClip contents go through Walk, so they are counted by Tick and grouped like
                // top-level shapes.
                var children = clip.Shapes;
                int cn = children.Count;
                for (int c = 1; c <= cn; c++) Walk(children[c]);
            }

            private static void Note(Dictionary<string, Entry> list, Color color, Use use) {
                string key = Key(color);
                Entry entry;
                if (!list.TryGetValue(key, out entry)) {
                    // The first color seen for a key becomes the entry's Sample and sets its name
                    // and swatch.
                    entry = NewEntry(key, color);
                    list.Add(key, entry);
                }
                entry.Uses.Add(use);
            }

            private static void Special(Dictionary<string, Entry> list, string key,
                                        string name, Use use) {
                Entry entry;
                if (!list.TryGetValue(key, out entry)) {
                    // With Sample left null, Replaceable is false for these entries.
                    entry = new Entry {
                        Key = key, Name = name, Values = "",
                        Swatch = DrawColor.FromArgb(200, 202, 206)
                    };
                    list.Add(key, entry);
                }
                entry.Uses.Add(use);
            }

            private static Entry NewEntry(string key, Color color) {
                // A spot color is named by its spot name. For other colors, an empty or blank name
                // falls back to the placeholder text.
                string name = color.IsSpot ? color.SpotColorName : color.get_Name(false);
                return new Entry {
                    Key = key, Sample = color.GetCopy(),
                    Name = String.IsNullOrWhiteSpace(name) ? "Sem nome" : name,
                    Values = color.IsSpot ? "" : Values(color),
                    Swatch = Display(color)
                };
            }

            // Mesma cor: mesmo tipo e mesmos componentes.
            public static string Key(Color color) {
                // Spot colors are keyed by name alone, so any other difference between two spots
                // of the same name does not split the entry.
                if (color.IsSpot)
                    return "spot:" + color.SpotColorName;

                switch (color.Type) {
                    case cdrColorType.cdrColorCMYK:
                    case cdrColorType.cdrColorRGB:
                    case cdrColorType.cdrColorGray:
                        // A process color's key is its component string. For example, cyan 0,
                        // magenta 100, yellow 100 and black 0 gives "CMYK(0,100,100,0)", which
                        // differs from any RGB key even if the two colors look alike.
                        return Values(color);
                }
                return color.ToString();
            }

            private static string Values(Color color) {
                switch (color.Type) {
                    case cdrColorType.cdrColorCMYK:
                        return "CMYK(" + color.CMYKCyan + "," + color.CMYKMagenta + "," +
                               color.CMYKYellow + "," + color.CMYKBlack + ")";
                    case cdrColorType.cdrColorGray:
                        return "Cinza(" + color.Gray + ")";
                    case cdrColorType.cdrColorRGB:
                        return "RGB(" + color.RGBRed + "," + color.RGBGreen + "," +
                               color.RGBBlue + ")";
                    // Other color models are shown by their RGB conversion, but their key comes
                    // from ToString.
                    default:
                        DrawColor rgb = Display(color);
                        return "RGB(" + rgb.R + "," + rgb.G + "," + rgb.B + ")";
                }
            }

            private static DrawColor Display(Color color) {
                // The conversion runs on a copy so that the color read from the shape is left
                // unchanged.
                Color work = color.GetCopy();
                work.ConvertToRGB();
                return DrawColor.FromArgb(work.RGBRed, work.RGBGreen, work.RGBBlue);
            }
        }

        public class Entry {
            public string Key;
            public string Name;
            public string Values;
            public DrawColor Swatch;
            public Color Sample;
            internal List<Use> Uses = new List<Use>();

            public bool Replaceable { get { return Sample != null; } }
            /// <summary>
            /// This counts distinct shapes, not uses. For example, a fountain whose stops 0 and 2
            /// share one color adds two Uses with the same Id, which gives a Count of 1.
            /// </summary>
            public int Count {
                get { return Uses.Select(u => u.Id).Distinct().Count(); }
            }
            /// <summary>Objetos que usam a cor fora de gradiente.</summary>
            public int Solids {
                // A use is counted here when its IsGradient flag is clear. For outlines, that flag
                // reflects the shape's fill.
                get {
                    return Uses.Where(u => !u.IsGradient)
                               .Select(u => u.Id).Distinct().Count();
                }
            }
            public int Gradients {
                get {
                    return Uses.Where(u => u.IsGradient)
                               .Select(u => u.Id).Distinct().Count();
                }
            }
        }

        public class Scan {
            public List<Entry> Fills = new List<Entry>();
            public List<Entry> Outlines = new List<Entry>();
        }

        /// <summary>Leitura pura: nao muda nada no documento.</summary>
        public static Scan Read(Application app, ShapeRange shapes, Func<int, bool> tick) {
            Reader reader = new Reader {
                Tick = tick
            };
            // Optimization is turned on for the walk, and the finally block puts back its earlier
            // value even on cancellation.
            bool optOld = app.Optimization;
            app.Optimization = true;
            try {
                int n = shapes.Count;
                for (int i = 1; i <= n; i++) reader.Walk(shapes[i]);
            } finally {
                app.Optimization = optOld;
            }
            return new Scan {
                Fills = reader.Fills.Values.ToList(),
                Outlines = reader.Outlines.Values.ToList()
            };
        }

        public static string KeyOf(Color color) {
            return Reader.Key(color);
        }

        /// <summary>Seleciona no CorelDRAW os objetos que usam as cores.</summary>
        public static void Select(Application app, IEnumerable<Entry> entries) {
            ShapeRange found = app.CreateShapeRange();
            var added = new HashSet<int>();
            foreach (Entry entry in entries) {
                foreach (Use use in entry.Uses) {
                    // The HashSet keeps a shape that appears in several chosen entries from being
                    // added twice.
                    if (!added.Add(use.Id)) continue;
                    try { found.Add(use.Shape); }
                    catch (COMException) { }
                }
            }
            // If nothing was found, the current selection is cleared instead.
            if (found.Count > 0) found.CreateSelection();
            else app.ActiveDocument.ClearSelection();
        }

        public static Result Replace(Application app,
                                     IEnumerable<Entry> entries, Color newColor) {
            Result result = new Result();
            var touched = new HashSet<int>();
            Document doc = app.ActiveDocument;
            // Every write falls in one command group, and EndCommandGroup runs in finally so the
            // group is closed even if the loop throws. The group opens before the two flags
            // change, so a failure to open it leaves them as they were.
            doc.BeginCommandGroup("Trocar Cores ELVILIX");
            // Afterward these two flags are set to fixed values, not to their earlier state.
            app.Optimization = true;
            app.EventsEnabled = false;
            try {
                foreach (Entry entry in entries) {
                    // Uses without Apply, meaning no-fill and no-outline, are skipped.
                    foreach (Use use in entry.Uses.Where(u => u.Apply != null)) {
                        try {
                            use.Apply(newColor);
                            // A shape counts once, however many of its stops or outline uses
                            // succeed.
                            touched.Add(use.Id);
                        } catch (COMException) {
                            // Failures are counted per use. For example, a shape with three
                            // matching stops where one write fails gives Failed 1 and Objects 1.
                            result.Failed++;
                        }
                    }
                }
            } finally {
                doc.EndCommandGroup();
                app.Optimization = false;
                app.EventsEnabled = true;
                app.ActiveWindow.Refresh();
                app.Refresh();
            }
            result.Objects = touched.Count;
            return result;
        }

        public class Result {
            public int Objects;
            public int Failed;
        }

        internal class Use {
            public Shape Shape;
            /// <summary>
            /// This holds the shape's StaticID and is the identity used for de-duplication in
            /// Count, Select and Replace.
            /// </summary>
            public int Id;
            public bool IsGradient;
            /// <summary>
            /// Apply re-reads the fill or outline from the shape when called, instead of holding
            /// the color object captured during the scan.
            /// </summary>
            public Action<Color> Apply;
        }
    }
}
