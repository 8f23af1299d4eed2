/*
 * Declares Office shared types: the MsoTriState enumeration and the COM add-in interfaces
 * COMAddIns and COMAddIn, both derived from the empty _IMsoDispObj. The TypeIdentifier attributes
 * let the runtime treat these local declarations as equivalent to the same types in the Office
 * library, so values and objects can cross between them. COMAddIns.Item returns a COMAddIn, whose
 * ProgId, Description and Object members are then read or set.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    /// <summary>
    /// The scope GUID and name make this enum type-equivalent to Office's MsoTriState. Its members
    /// are not ordered by value, and msoTrue is -1 (the COM true value), not 1.
    /// </summary>
    [TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoTriState")]
    public enum MsoTriState
    {
        /// <summary>
        /// True
        /// </summary>
        msoTrue = -1,
        /// <summary>
        /// False
        /// </summary>
        msoFalse = 0,
        /// <summary>
        /// msoCTrue is 1 and is a separate value from msoTrue (-1). A test such as value == msoTrue
        /// is false for msoCTrue.
        /// </summary>
        msoCTrue = 1,
        msoTriStateToggle = -3,
        msoTriStateMixed = -2,
    }

    /// <summary>
    /// DefaultMember together with DispId 0 makes Description the default property, so late-bound
    /// access to the add-in object itself reads or writes Description.
    /// </summary>
    [ComImport]
    [Guid("000C033A-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [DefaultMember("Description")]
    public interface COMAddIn : _IMsoDispObj
    {
        [DispId(0)]
        string Description
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(3)]
        string ProgId
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Object is marshalled as IDispatch in both directions. Any object assigned to it must
        /// therefore be reachable through IDispatch on the COM side.
        /// </summary>
        [DispId(7)]
        object Object
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
    }

    [ComImport]
    [Guid("000C0339-0000-0000-C000-000000000046")]
    [TypeIdentifier]
    [DefaultMember("Item")]
    public interface COMAddIns : _IMsoDispObj, IEnumerable
    {
        /// <summary>
        /// Index is marshalled as a VARIANT (UnmanagedType.Struct on an object) and passed by ref,
        /// so the caller must supply a variable rather than a literal. DispId 0 makes Item the
        /// default member.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        COMAddIn Item([In][MarshalAs(UnmanagedType.Struct)] ref object Index);

        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Update();
    }

    /// <summary>
    /// This interface declares no members and serves only as the common base of COMAddIn and
    /// COMAddIns.
    /// </summary>
    [ComImport]
    [Guid("000C0300-0000-0000-C000-000000000046")]
    public interface _IMsoDispObj
    {
    }
}
