/*
 * Lets .NET code reach Office COM objects through runtime-callable wrappers: color values, picture
 * crop settings, bullet formats, effect parameters and the COM add-in list. Each interface is
 * ComImport with a fixed GUID, so the runtime matches it to the COM interface by that GUID rather
 * than by its C# name. Each DispId ties a member to a dispatch slot. All derive from _IMsoDispObj,
 * and EffectParameters and COMAddIns also implement IEnumerable, so foreach can walk them.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core {

	#region ColorFormat Interface

	[ComImport()]
	[Guid("000C0312-0000-0000-C000-000000000046")]
	[TypeLibType(4160)]
	[DefaultMember("RGB")]
	public interface ColorFormat : _IMsoDispObj {
		/// <summary>
		/// DispId 0 is the default member, which matches DefaultMember("RGB"), so late-bound access
		/// to a ColorFormat itself reads or writes RGB.
		/// </summary>
		[DispId(0)]
		int RGB { get; [param: In] set; }
	}

	#endregion

	#region Crop Interface

	[ComImport()]
	[Guid("000C03D3-0000-0000-C000-000000000046")]
	[TypeLibType(4160)]
	[DefaultMember("PictureOffsetX")]
	public interface Crop : _IMsoDispObj {
		[DispId(0)]
		float PictureOffsetX { get; [DispId(0)] [param: In] set; }
		[DispId(3)]
		float PictureHeight { get; [DispId(3)] [param: In] set; }
	}

	#endregion

	#region BulletFormat2 Interface

	[ComImport()]
	[Guid("000C03B9-0000-0000-C000-000000000046")]
	[TypeLibType(4160)]
	public interface BulletFormat2 : _IMsoDispObj {
		[DispId(2)]
		int Character { get; [DispId(2)] [param: In] set; }
		[DispId(3)]
		Font2 Font {
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		[DispId(10)]
		MsoTriState UseTextColor { get; [DispId(10)] [param: In] set; }
	}

	#endregion

	#region EffectParameter Interface

	[ComImport()]
	[Guid("000C03CF-0000-0000-C000-000000000046")]
	[TypeLibType(4160)]
	[DefaultMember("Name")]
	public interface EffectParameter : _IMsoDispObj {
		[DispId(0)]
		string Name { [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)]
		get; }
		[DispId(1)]
		object Value { [DispId(1)] [return: MarshalAs(UnmanagedType.Struct)]
		get; [DispId(1)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
	}

	#endregion

	#region EffectParameters Interface

	[ComImport()]
	[Guid("000C03D0-0000-0000-C000-000000000046")]
	[TypeLibType(4160)]
	public interface EffectParameters : _IMsoDispObj, IEnumerable {
		[DispId(0)]
		EffectParameter this[[In][MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		get; }
	}

	#endregion

	#region COMAddIn Interface

	[ComImport()]
	[Guid("000C033A-0000-0000-C000-000000000046")]
	[TypeLibType(4160)]
	[DefaultMember("Description")]
	public interface COMAddIn : _IMsoDispObj {
		[DispId(0)]
		string Description { [DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0)] [param: In,
		MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(3)]
		string ProgId { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(7)]
		object Object { [DispId(7)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(7)] [param: In,
		MarshalAs(UnmanagedType.IDispatch)] set; }
	}

	#endregion

	#region COMAddIns Interface

	[ComImport()]
	[Guid("000C0339-0000-0000-C000-000000000046")]
	[TypeLibType(4160)]
	[DefaultMember("Item")]
	public interface COMAddIns : _IMsoDispObj, IEnumerable {
		/// <summary>
		/// Index is a ref VARIANT, so C# callers must pass a local object variable rather than a
		/// literal, for example object i = 1; Item(ref i).
		/// </summary>
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		COMAddIn Item(
		[In][MarshalAs(UnmanagedType.Struct)] ref object Index);
		[DispId(1)]
		int Count { [DispId(1)] get; }
		[DispId(2)]
		void Update();
	}

	#endregion
}
