/*
 * Compression schemes, each identified by a fixed numeric value.
 */
using System.Runtime.InteropServices;

namespace VGCore
{
    public enum cdrCompressionType
    {
        cdrCompressionNone = 0,
        cdrCompressionLZW = 1,
        cdrCompressionPackBits = 2,
        cdrCompressionHuffman = 3,
        cdrCompressionCCITT3_1d = 4,
        cdrCompressionCCITT3_2d = 5,
        cdrCompressionCCITT4 = 6,
        /// <summary>
        /// TypeLibVar(64) is TypeLibVarFlags.FHidden, so this member is hidden in the type library.
        /// It shares 7 with cdrCompressionZIP, so a 7 converts back to either name.
        /// </summary>
        [TypeLibVar(64)]
        cdrCompressionRLE_LW = 7,
        cdrCompressionZIP = 7,
        cdrCompressionJPEG = 8,
    }
}
