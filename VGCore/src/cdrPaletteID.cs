/*
 * Palette identifiers with fixed numeric ids. The values have gaps and do not follow declaration
 * order.
 */
namespace VGCore
{
    public enum cdrPaletteID
    {
        cdrCustom = 0,
        cdrTRUMATCH = 1,
        cdrPANTONEProcess = 2,
        cdrPANTONECyrofen8 = 3,
        cdrUniform = 7,
        cdrFOCOLTONE = 8,
        cdrSpectraMaster = 9,
        cdrTOYO = 10,
        cdrDIC = 11,
        cdrLab = 13,
        cdrHKS = 23,
        cdrWebSafe = 25,
        cdrPANTONEMetallic = 30,
        cdrPANTONEPastelCoated = 31,
        cdrPANTONEPastelUncoated = 32,
        cdrPANTONEHexCoated = 33,
        cdrPANTONEHexUncoated = 34,
        cdrPANTONEMatte = 35,
        cdrPANTONECoated = 36,
        cdrPANTONEUncoated = 37,
        cdrPANTONEProcessCoatedEURO = 38,
        cdrPANTONESolid2ProcessEURO = 39,
        cdrSVGPalette = 40,
        /// <summary>
        /// This is declared last but valued 16, between cdrLab (13) and cdrHKS (23).
        /// </summary>
        cdrUserInks = 16,
    }
}
