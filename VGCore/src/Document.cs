/*
 * An open drawing: its unit, its selection, its command groups (one undo step each) and the bitmap
 * export, which returns a filter that writes the file on Finish.
 */
namespace VGCore
{
    public interface Document
    {
        cdrUnit Unit { get; set; }
        void ClearSelection();
        void BeginCommandGroup(string CommandName);
        void EndCommandGroup();
        /// <summary>
        /// PaletteOptions and ExportArea may be null: the export then takes the default palette and the
        /// whole range.
        /// </summary>
        ExportFilter ExportBitmap(string FileName, cdrFilter Filter, cdrExportRange Range, cdrImageType ImageType,
            int Width, int Height, double ResolutionX, double ResolutionY, cdrAntiAliasingType AntiAliasingType,
            bool Dithered, bool Transparent, bool UseColorProfile, bool MaintainLayers,
            cdrCompressionType Compression, object PaletteOptions, object ExportArea);
    }
}
