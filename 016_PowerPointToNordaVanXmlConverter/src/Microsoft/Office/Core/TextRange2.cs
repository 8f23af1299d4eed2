/*
 * COM view of a span of text. It hands out smaller spans of the same type: Item, the indexer,
 * get_Characters, get_Lines and get_Runs all return a TextRange2. Callers can therefore narrow
 * step by step, for example paragraph, then run, then characters, before reading Text, Font or
 * ParagraphFormat. Length and Count report its size, and ChangeCase and LanguageID change it in
 * place.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Microsoft.Office.Core
{
    [Guid("000C0397-0000-0000-C000-000000000046")]
    [ComImport]
    public interface TextRange2 : _IMsoDispObj, IEnumerable
    {
        /// <summary>
        /// Text is marshaled as a BSTR in both directions, so the string is converted on every get
        /// and every set.
        /// </summary>
        [DispId(0)]
        string Text { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Index is marshaled as a VARIANT (UnmanagedType.Struct), so any boxed value can be
        /// passed; the COM object decides how to read it.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TextRange2 Item([In, MarshalAs(UnmanagedType.Struct)] object Index);

        /// <summary>
        /// The parameterized Paragraphs property appears in C# as an indexer renamed through
        /// IndexerName. If either argument is left out, -1 is sent for it.
        /// </summary>
        [IndexerName("Paragraphs")]
        [DispId(4)]
        TextRange2 this[[In] int Start = -1, [In] int Length = -1] { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// SpecialName marks this as the getter of a COM property that takes parameters, which C#
        /// cannot declare as a property. Start and Length default to -1 when left out.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        TextRange2 get_Characters([In] int Start = -1, [In] int Length = -1);

        /// <summary>
        /// Same pattern as get_Characters, for lines: a parameterized property getter with both
        /// arguments defaulting to -1.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        TextRange2 get_Lines([In] int Start = -1, [In] int Length = -1);

        /// <summary>
        /// Same pattern again for runs. The result is a TextRange2, so its Font and Text can be
        /// read for each run.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        TextRange2 get_Runs([In] int Start = -1, [In] int Length = -1);

        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(10)]
        ParagraphFormat2 ParagraphFormat { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(11)]
        Font2 Font { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(12)]
        int Length { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Changes the text in the range in place and returns nothing.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeCase([In] MsoTextChangeCase Type);

        [DispId(34)]
        MsoLanguageID LanguageID { [DispId(34), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [DispId(34), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
