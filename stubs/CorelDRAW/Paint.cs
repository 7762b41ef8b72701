/*
 * Stand-in for CorelDRAW's colours, fills and outlines (part of stubs/CorelDRAW, which stands in for
 * the CorelDRAW object model). A Color keeps its own model: CMYK, RGB, gray or a spot colour from a
 * palette. Its name answers the three ways the program asks for it: Name (a property, late-bound),
 * Name(false) (a call, late-bound) and get_Name(false) (early-bound).
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace CorelDRAW
{
    public class Color : DynamicObject, VGCore.Color
    {
        /// <summary>
        /// The spot palettes this stand-in knows: the cut-contour palette that Bleed names, whose colour
        /// 1 is CutContour, printed as magenta.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<int, KeyValuePair<string, int[]>>> Palettes =
            new Dictionary<string, Dictionary<int, KeyValuePair<string, int[]>>>(StringComparer.OrdinalIgnoreCase)
            {
                { "13ed2790-c966-11de-8a39-0800200c9a66", new Dictionary<int, KeyValuePair<string, int[]>> {
                    { 1, new KeyValuePair<string, int[]>("CutContour", new[] { 0, 100, 0, 0 }) } } }
            };

        public VGCore.cdrColorType Type { get; private set; }
        public string SpotColorName { get; private set; }
        public int CMYKCyan { get; private set; }
        public int CMYKMagenta { get; private set; }
        public int CMYKYellow { get; private set; }
        public int CMYKBlack { get; private set; }
        public int RGBRed { get; private set; }
        public int RGBGreen { get; private set; }
        public int RGBBlue { get; private set; }
        public int Gray { get; private set; }

        public Color()
        {
            CMYKAssign(0, 0, 0, 100);
        }

        public bool IsSpot { get { return Type == VGCore.cdrColorType.cdrColorSpot; } }

        public void CMYKAssign(int cyan, int magenta, int yellow, int black)
        {
            Type = VGCore.cdrColorType.cdrColorCMYK;
            SpotColorName = "";
            CMYKCyan = cyan; CMYKMagenta = magenta; CMYKYellow = yellow; CMYKBlack = black;
        }

        public void RGBAssign(int red, int green, int blue)
        {
            Type = VGCore.cdrColorType.cdrColorRGB;
            SpotColorName = "";
            RGBRed = red; RGBGreen = green; RGBBlue = blue;
        }

        public void GrayAssign(int gray)
        {
            Type = VGCore.cdrColorType.cdrColorGray;
            SpotColorName = "";
            Gray = gray;
        }

        /// <summary>
        /// Only one palette with one colour exists here, so any other palette or colour ID throws
        /// ArgumentException, whereas CorelDRAW looks the colour up in its own palettes.
        /// </summary>
        public void SpotAssign(string paletteIdentifier, int spotColorID)
        {
            Dictionary<int, KeyValuePair<string, int[]>> palette;
            KeyValuePair<string, int[]> spot;
            if (!Palettes.TryGetValue(paletteIdentifier, out palette) || !palette.TryGetValue(spotColorID, out spot))
                throw new ArgumentException("Cor " + spotColorID + " não existe na paleta " + paletteIdentifier + ".");
            CMYKAssign(spot.Value[0], spot.Value[1], spot.Value[2], spot.Value[3]);
            Type = VGCore.cdrColorType.cdrColorSpot;
            SpotColorName = spot.Key;
        }

        // The palette name of a spot colour, else the components when asked for them, else none.
        public string get_Name(bool components)
        {
            if (IsSpot) return SpotColorName;
            if (!components) return "";
            switch (Type)
            {
                case VGCore.cdrColorType.cdrColorRGB: return "R" + RGBRed + " G" + RGBGreen + " B" + RGBBlue;
                case VGCore.cdrColorType.cdrColorGray: return "Gray" + Gray;
                default: return "C" + CMYKCyan + " M" + CMYKMagenta + " Y" + CMYKYellow + " K" + CMYKBlack;
            }
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = get_Name(false);
            return binder.Name == "Name";
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            result = get_Name(args.Length > 0 && Convert.ToBoolean(args[0]));
            return binder.Name == "Name";
        }

        public Color GetCopy()
        {
            var copy = new Color();
            copy.CopyAssign(this);
            return copy;
        }

        public void CopyAssign(Color source)
        {
            Type = source.Type;
            SpotColorName = source.SpotColorName;
            CMYKCyan = source.CMYKCyan; CMYKMagenta = source.CMYKMagenta; CMYKYellow = source.CMYKYellow; CMYKBlack = source.CMYKBlack;
            RGBRed = source.RGBRed; RGBGreen = source.RGBGreen; RGBBlue = source.RGBBlue;
            Gray = source.Gray;
        }

        /// <summary>
        /// The conversion uses a plain formula with no colour profile, each channel being 255 × (1
        /// − c/100) × (1 − k/100), so C0 M100 Y100 K0 gives 255, 0, 0; CorelDRAW converts through
        /// its colour management instead. A spot colour converts from its CMYK values.
        /// </summary>
        public void ConvertToRGB()
        {
            System.Drawing.Color rgb = ToDrawing();
            RGBAssign(rgb.R, rgb.G, rgb.B);
        }

        internal System.Drawing.Color ToDrawing()
        {
            switch (Type)
            {
                case VGCore.cdrColorType.cdrColorRGB: return System.Drawing.Color.FromArgb(RGBRed, RGBGreen, RGBBlue);
                case VGCore.cdrColorType.cdrColorGray: return System.Drawing.Color.FromArgb(Gray, Gray, Gray);
                default:
                    Func<int, int> channel = c => (int)Math.Round(255 * (1 - c / 100.0) * (1 - CMYKBlack / 100.0));
                    return System.Drawing.Color.FromArgb(channel(CMYKCyan), channel(CMYKMagenta), channel(CMYKYellow));
            }
        }

        // The host's colour picker: a Windows Forms colour dialog. False when it is cancelled.
        public bool UserAssign(int parentWindow = 0)
        {
            // The parentWindow argument is ignored and the dialog is shown with no owner.
            // CorelDRAW shows its own colour picker over the given window instead.
            using (var dialog = new System.Windows.Forms.ColorDialog { FullOpen = true, Color = ToDrawing() })
            {
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;
                RGBAssign(dialog.Color.R, dialog.Color.G, dialog.Color.B);
                return true;
            }
        }

        VGCore.Color VGCore.Color.GetCopy() { return GetCopy(); }
        void VGCore.Color.CopyAssign(VGCore.Color source) { CopyAssign((Color)source); }
    }

    public class FountainColor : VGCore.FountainColor
    {
        public Color Color { get; internal set; }
        VGCore.Color VGCore.FountainColor.Color { get { return Color; } }
    }

    public class FountainColors : VGCore.FountainColors
    {
        internal readonly List<FountainColor> Stops = new List<FountainColor>();
        public int Count { get { return Stops.Count; } }
        public FountainColor this[int index] { get { return Stops[index]; } }
        VGCore.FountainColor VGCore.FountainColors.this[int index] { get { return this[index]; } }
    }

    public class FountainFill : VGCore.FountainFill
    {
        public FountainColors Colors { get; } = new FountainColors();
        VGCore.FountainColors VGCore.FountainFill.Colors { get { return Colors; } }
    }

    public class Fill : VGCore.Fill
    {
        public VGCore.cdrFillType Type { get; private set; }
        public Color UniformColor { get; private set; } = new Color();
        public FountainFill Fountain { get; private set; } = new FountainFill();

        public void ApplyNoFill()
        {
            Type = VGCore.cdrFillType.cdrNoFill;
        }

        public void ApplyUniformFill(Color color)
        {
            Type = VGCore.cdrFillType.cdrUniformFill;
            UniformColor = color.GetCopy();
        }

        // A linear gradient with the given stops, in order.
        public void ApplyFountainFill(params Color[] stops)
        {
            // Only colours are taken here. CorelDRAW's ApplyFountainFill takes a start and an end
            // colour plus the fill type, angle, steps and further settings.
            Type = VGCore.cdrFillType.cdrFountainFill;
            Fountain = new FountainFill();
            Fountain.Colors.Stops.AddRange(stops.Select(c => new FountainColor { Color = c.GetCopy() }));
        }

        public void CopyAssign(Fill source)
        {
            Type = source.Type;
            UniformColor = source.UniformColor.GetCopy();
            Fountain = new FountainFill();
            Fountain.Colors.Stops.AddRange(source.Fountain.Colors.Stops.Select(s => new FountainColor { Color = s.Color.GetCopy() }));
        }

        VGCore.Color VGCore.Fill.UniformColor { get { return UniformColor; } }
        VGCore.FountainFill VGCore.Fill.Fountain { get { return Fountain; } }
    }

    public class Outline : VGCore.Outline
    {
        private double width;

        public VGCore.cdrOutlineType Type { get; private set; }
        public Color Color { get; private set; } = new Color();

        // In document units; a width above zero draws an outline, zero draws none.
        public double Width
        {
            get { return Type == VGCore.cdrOutlineType.cdrNoOutline ? 0 : width; }
            set
            {
                width = value;
                Type = value > 0 ? VGCore.cdrOutlineType.cdrOutline : VGCore.cdrOutlineType.cdrNoOutline;
            }
        }

        internal void CopyAssign(Outline source)
        {
            width = source.width;
            Type = source.Type;
            Color = source.Color.GetCopy();
        }

        VGCore.Color VGCore.Outline.Color { get { return Color; } }
    }
}
