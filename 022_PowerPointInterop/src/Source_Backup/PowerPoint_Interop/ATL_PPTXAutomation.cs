/*
 * Declares two COM-imported classes that let managed code create and drive native slide and shape
 * management objects through the runtime's COM interop. Neither class has managed bodies: the
 * runtime forwards every extern InternalCall member to the matching member on the COM object it
 * activates from the class's Guid. ShapeMgmtClass also exposes its operations through explicit
 * IShapeMgmt1 and IShapeMgmt2 implementations. The interface a caller holds therefore decides
 * which members it can reach, but all of them act on one underlying object.
 */
namespace ATL_PPTXAutomation
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Because the class is ComImport, constructing it with new activates the COM object whose
    /// CLSID is this Guid. ClassInterfaceType.None means no class interface is generated, so
    /// callers go through the interfaces it lists. The event source string is a null-separated list
    /// of interface names ended by a double null, and it wires _ISlideMgmtEvents_Event
    /// subscriptions to the COM object's events.
    /// </summary>
    [ComImport, Guid("D9B7D8F9-FE9A-4E1F-8083-E3FCA63D745A"), ComSourceInterfaces("ATL_PPTXAutomation._ISlideMgmtEvents\x0\x0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SlideMgmtClass : ISlideMgmt, SlideMgmt, _ISlideMgmtEvents_Event
    {
        /// <summary>
        /// DispId 1 to 3 set the dispatch ids used when these members are invoked late-bound
        /// through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void StartAutomation();
        /// <summary>
        /// The path is marshalled as a COM BSTR, so a null string reaches the native side as a null
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void DetachPresentation();
    }

    /// <summary>
    /// Activated and wired for events the same way as SlideMgmtClass, but under its own CLSID and
    /// the _IShapeMgmtEvents source interface.
    /// </summary>
    [ComImport, Guid("3EB13F55-6A4D-42FB-AF49-C104BC6B8E45"), ComSourceInterfaces("ATL_PPTXAutomation._IShapeMgmtEvents\x0\x0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ShapeMgmtClass : IShapeMgmt, ShapeMgmt, _IShapeMgmtEvents_Event, IShapeMgmt1, IShapeMgmt2
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void StartAutomation();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void DetachPresentation();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void SaveTextAsPNG(int iWidth_in, int iHeight_in, int iSaveType);
        /// <summary>
        /// Explicit implementations can only be called through an IShapeMgmt1 or IShapeMgmt2
        /// reference, and they reach the same COM object as the public members above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IShapeMgmt1.StartAutomation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IShapeMgmt1.AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IShapeMgmt1.DetachPresentation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IShapeMgmt1.SaveTextAsPNG(int iWidth_in, int iHeight_in, int iSaveType);
        /// <summary>
        /// The bWithoutText flag is passed by value as a plain 32-bit integer, with no boolean
        /// marshalling applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IShapeMgmt2.StartAutomation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IShapeMgmt2.AttachPresentation([MarshalAs(UnmanagedType.BStr)] string bstrPresentationFileNameWithFullPath_in);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IShapeMgmt2.DetachPresentation();
        extern short IShapeMgmt2.CurrentSlide
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // [param: In] marshals the new value into the COM object only; nothing is copied back.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        extern short IShapeMgmt2.CurrentShape
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        extern int IShapeMgmt2.IsWordArt
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Write-only: there is no getter, so a path set here cannot be read back through this
        /// interface.
        /// </summary>
        extern string IShapeMgmt2.PathWithNameWhereTheShapeImageIsToBeSaved
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IShapeMgmt2.SaveTextAsPNG(int iWidth_in, int iHeight_in, int iSaveType);
        extern short IShapeMgmt2.CurrentParagraph
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IShapeMgmt2.SaveShapeAsPNGAndCalcThePNGRectOnSlide(int iWidth, int iHeight, int bWithoutText);
        /// <summary>
        /// The four AsIMG values are read-only, so managed code can only read them from the COM
        /// object and never assign them.
        /// </summary>
        extern float IShapeMgmt2.LeftAsIMG
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        extern float IShapeMgmt2.TopAsIMG
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        extern float IShapeMgmt2.WidthAsIMG
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        extern float IShapeMgmt2.HeightAsIMG
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The result comes back through the out parameter rather than a return value, so callers
        /// pass a float variable to receive it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CalcBulletAndTextLeftDifference(out float pVal);
        /// <summary>
        /// Nothing in this class pairs this call with StopGroupShapeOperation, so any pairing is
        /// left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StartGroupShapesOperation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StopGroupShapeOperation();
    }
}
