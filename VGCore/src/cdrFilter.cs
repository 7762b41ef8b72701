/*
 * Import and export filter ids, with cdrAutoSense at 0. The values are not contiguous, and many
 * names share one value, so converting a value back to a name may return any of its aliases.
 * Members marked TypeLibVar(64), which is TypeLibVarFlags.FHidden, are hidden in the type library.
 */
using System.Runtime.InteropServices;

namespace VGCore
{
    public enum cdrFilter
    {
        cdrAutoSense = 0,
        cdr3DMF = 1559,
        cdrAI = 1305,
        /// <summary>
        /// This has the same value as cdrPDF, 1333.
        /// </summary>
        cdrAI9 = 1333,
        cdrAT1 = 1303,
        cdrAVI = 1536,
        cdrBMP = 769,
        cdrCAL = 800,
        cdrCDR = 1795,
        cdrCDT = 1800,
        cdrCDX = 1796,
        cdrCGM = 1280,
        cdrCLK = 1802,
        cdrELVILIX5 = 1794,
        cdrELVILIX6 = 1793,
        /// <summary>
        /// cdrCPT, cdrCPT9, cdrCPT10 and cdrCPT11 all equal 1808, while cdrCPT8 has its own value,
        /// 1799.
        /// </summary>
        cdrCPT = 1808,
        cdrCPT10 = 1808,
        cdrCPT11 = 1808,
        cdrCPT8 = 1799,
        cdrCPT9 = 1808,
        cdrCPX = 1797,
        cdrCUR = 785,
        cdrDCS = 801,
        /// <summary>
        /// This shares 2068 with cdrWord2000.
        /// </summary>
        cdrDOC = 2068,
        /// <summary>
        /// cdrDRW and cdrDSF both equal 1339.
        /// </summary>
        cdrDRW = 1339,
        cdrDSF = 1339,
        cdrDWG = 1328,
        cdrDXF = 1296,
        cdrEMF = 1300,
        /// <summary>
        /// This has the same value as cdrPSEncapsulated, 1289.
        /// </summary>
        cdrEPS = 1289,
        cdrEPSPhotoPaint = 804,
        cdrEXE = 786,
        cdrFH = 1344,
        cdrFMV = 1329,
        [TypeLibVar(64)]
        cdrFPX = 806,
        cdrGEM = 1284,
        cdrGIF = 773,
        cdrGIFAnimation = 1558,
        /// <summary>
        /// This has the same value as cdrPLT, 1281.
        /// </summary>
        cdrHPGL = 1281,
        cdrHTML = 1557,
        cdrICO = 784,
        cdrIMG = 787,
        cdrJP2 = 820,
        cdrJPC = 821,
        cdrJPEG = 774,
        cdrJPG2000Import = 818,
        cdrMAC = 791,
        cdrMacWord5 = 2052,
        cdrMET = 1291,
        cdrMIF = 2165,
        cdrNAP = 1292,
        cdrOS2BMP = 792,
        cdrPAT = 1801,
        [TypeLibVar(64)]
        cdrPCD = 775,
        cdrPCX = 770,
        cdrPDF = 1333,
        cdrPIC = 1334,
        cdrPICT = 1293,
        cdrPLT = 1281,
        cdrPNG = 802,
        cdrPP4 = 789,
        [TypeLibVar(64)]
        cdrPP5 = 803,
        [TypeLibVar(64)]
        cdrPPF = 819,
        cdrPPT = 1548,
        cdrPSD = 788,
        cdrPSEncapsulated = 1289,
        cdrPSInterpreted = 1290,
        [TypeLibVar(64)]
        cdrQTM = 1542,
        [TypeLibVar(64)]
        cdrQTVR = 1560,
        cdrQuattroPro = 2067,
        cdrRIFF = 807,
        cdrRTF = 2053,
        cdrSAM = 2063,
        cdrSCT = 776,
        cdrSHW = 1806,
        cdrSVG = 1345,
        cdrSVGZ = 1347,
        [TypeLibVar(64)]
        cdrSWF = 1343,
        cdrTGA = 771,
        cdrTIFF = 772,
        cdrTTF = 1302,
        cdrTXT = 2048,
        cdrVSD = 1315,
        /// <summary>
        /// This shares 793 with the hidden cdrWVL.
        /// </summary>
        cdrWI = 793,
        cdrWKS = 2066,
        cdrWMF = 1294,
        cdrWord2 = 2050,
        cdrWord55 = 2051,
        cdrWord95 = 2049,
        cdrWord2000 = 2068,
        cdrWP4 = 2058,
        cdrWP50 = 2057,
        cdrWP51 = 2056,
        /// <summary>
        /// cdrWP9 and cdrWPD both equal 2055.
        /// </summary>
        cdrWP9 = 2055,
        cdrWPD = 2055,
        cdrWPG = 1287,
        cdrWPM = 2166,
        cdrWS4 = 2164,
        cdrWS6 = 2163,
        cdrWS7 = 2060,
        /// <summary>
        /// cdrWS2000 and cdrWSD both equal 2061.
        /// </summary>
        cdrWS2000 = 2061,
        cdrWSD = 2061,
        cdrWSW = 2059,
        [TypeLibVar(64)]
        cdrWVL = 793,
        cdrXCF = 816,
        cdrXLS = 2064,
        cdrXPM = 809,
        cdrXY = 2062,
        cdrCSL = 1810,
        cdrDES = 1805,
        [TypeLibVar(64)]
        cdrPSP = 822,
        cdrRAW = 823,
        cdrCGZ = 2315,
        cdrELVILIX64 = 1811,
        cdrPUB = 1349,
        cdrHEIF = 824,
        cdrWEBP = 825,
    }
}
