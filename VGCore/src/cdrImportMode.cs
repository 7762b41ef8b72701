/*
 * Import modes: full, cropped or resampled, valued 0 to 2.
 */
namespace VGCore
{
    public enum cdrImportMode
    {
        cdrImportFull = 0,
        cdrImportCrop = 1,
        cdrImportResample = 2,
    }
}
