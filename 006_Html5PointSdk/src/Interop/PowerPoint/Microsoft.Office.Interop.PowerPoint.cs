/*
 * Declares the part of PowerPoint's COM object model that this program calls: a save-format
 * enumeration, the Presentations collection's Open2007 method, and the ReadOnly, Save, SaveAs and
 * Close members of _Presentation. The ComImport and Guid attributes bind each interface to the
 * registered PowerPoint COM type. Each member's DispId and MethodImpl(InternalCall) mean the
 * runtime sends the call to the COM object; the C# declaration has no body of its own. The
 * marshalling attributes turn .NET strings into BSTRs and pass enum values as plain integers, so
 * every number here must match the value PowerPoint itself uses.
 */
using Microsoft.Office.Core;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// SaveAs receives these values as raw integers, so each number is significant and must not be
    /// renumbered. No member has the value 9, and ppSaveAsExternalConverter jumps to 64000.
    /// </summary>
    [Guid("01F8F37D-78D4-4920-B2A2-227B23A7ED66")]
    public enum PpSaveAsFileType
    {

        ppSaveAsPresentation = 1,
        ppSaveAsPowerPoint7 = 2,
        ppSaveAsPowerPoint4 = 3,
        ppSaveAsPowerPoint3 = 4,
        ppSaveAsTemplate = 5,
        ppSaveAsRTF = 6,
        ppSaveAsShow = 7,
        ppSaveAsAddIn = 8,
        ppSaveAsPowerPoint4FarEast = 10,
        /// <summary>
        /// ppSaveAsDefault (11) is the FileFormat that SaveAs uses when the caller leaves that
        /// argument out.
        /// </summary>
        ppSaveAsDefault = 11,
        ppSaveAsHTML = 12,
        ppSaveAsHTMLv3 = 13,
        ppSaveAsHTMLDual = 14,
        ppSaveAsMetaFile = 15,
        ppSaveAsGIF = 16,
        ppSaveAsJPG = 17,
        ppSaveAsPNG = 18,
        ppSaveAsBMP = 19,
        ppSaveAsWebArchive = 20,
        ppSaveAsTIF = 21,
        ppSaveAsPresForReview = 22,
        ppSaveAsEMF = 23,
        ppSaveAsOpenXMLPresentation = 24,
        ppSaveAsOpenXMLPresentationMacroEnabled = 25,
        ppSaveAsOpenXMLTemplate = 26,
        ppSaveAsOpenXMLTemplateMacroEnabled = 27,
        ppSaveAsOpenXMLShow = 28,
        ppSaveAsOpenXMLShowMacroEnabled = 29,
        ppSaveAsOpenXMLAddin = 30,
        ppSaveAsOpenXMLTheme = 31,
        /// <summary>
        /// Portable Document Format
        /// </summary>
        ppSaveAsPDF = 32,
        /// <summary>
        /// XML Paper Specification
        /// </summary>
        ppSaveAsXPS = 33,
        ppSaveAsXMLPresentation = 34,
        ppSaveAsOpenDocumentPresentation = 35,
        ppSaveAsOpenXMLPicturePresentation = 36,
        ppSaveAsWMV = 37,
        ppSaveAsStrictOpenXMLPresentation = 38,
        ppSaveAsMP4 = 39,
        ppSaveAsExternalConverter = 64000,
    }

    [ComImport]
    [Guid("91493462-5A91-11CF-8700-00AA0060263B")]
    public partial interface Presentations : Microsoft.Office.Interop.PowerPoint.Collection
    {
        /// <summary>
        /// The optional parameters default to ReadOnly msoFalse, Untitled msoFalse, WithWindow
        /// msoTrue and OpenAndRepair msoFalse. A call with only a file name therefore opens the
        /// file writable and in a window. The flags are MsoTriState values, not bool.
        /// </summary>
        [DispId(2008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Microsoft.Office.Interop.PowerPoint.Presentation Open2007([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In] Microsoft.Office.Core.MsoTriState ReadOnly = Microsoft.Office.Core.MsoTriState.msoFalse, [In] Microsoft.Office.Core.MsoTriState Untitled = Microsoft.Office.Core.MsoTriState.msoFalse, [In] Microsoft.Office.Core.MsoTriState WithWindow = Microsoft.Office.Core.MsoTriState.msoTrue, [In] Microsoft.Office.Core.MsoTriState OpenAndRepair = Microsoft.Office.Core.MsoTriState.msoFalse);
    }

    [ComImport]
    [Guid("9149349D-5A91-11CF-8700-00AA0060263B")]
    public partial interface _Presentation
    {
        /// <summary>
        /// This property returns MsoTriState rather than bool, so a caller must compare it with
        /// msoTrue (-1). Casting the value to bool, or comparing it with 1, does not test the same
        /// thing.
        /// </summary>
        [DispId(2023)]
        Microsoft.Office.Core.MsoTriState ReadOnly
        {
            [DispId(2023)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2035)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save();

        /// <summary>
        /// When only FileName is passed, FileFormat is ppSaveAsDefault (11) and EmbedTrueTypeFonts
        /// is msoTriStateMixed (-2). Passing ppSaveAsPDF (32), for example, selects PDF output
        /// through the same call.
        /// </summary>
        [DispId(2036)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveAs([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In] Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType FileFormat = Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault, [In] Microsoft.Office.Core.MsoTriState EmbedTrueTypeFonts = Microsoft.Office.Core.MsoTriState.msoTriStateMixed);

        /// <summary>
        /// Close takes no arguments.
        /// </summary>
        [DispId(2039)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
    }
}
