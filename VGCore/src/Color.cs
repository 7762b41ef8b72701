/*
 * A colour in its own model (CMYK, RGB, gray, spot), with its components, its name, a copy and a
 * conversion to RGB. Name takes an argument, so early-bound callers call get_Name.
 */
namespace VGCore
{
    public interface Color
    {
        cdrColorType Type { get; }
        bool IsSpot { get; }
        string SpotColorName { get; }
        string get_Name(bool Components);
        int CMYKCyan { get; }
        int CMYKMagenta { get; }
        int CMYKYellow { get; }
        int CMYKBlack { get; }
        int Gray { get; }
        int RGBRed { get; }
        int RGBGreen { get; }
        int RGBBlue { get; }
        Color GetCopy();
        void ConvertToRGB();
        void CopyAssign(Color Source);
    }
}
