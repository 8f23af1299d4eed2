/*
 * Declares the COM interop surface through which managed code drives an unmanaged presentation
 * converter and receives its progress callbacks. Callers create it through PresConverterWrapper,
 * whose CoClass attribute maps construction to PresConverterWrapperClass. They invoke CallConvert,
 * CallCancel and SetSlideRanges, and subscribe to events. The converter reports back through the
 * dispatch-only _IPresConverterWraperEvents interface. The sink helper implements that interface
 * and forwards each callback to a matching delegate field. Methods and events are matched by
 * DispId, so the ids repeated across these types must agree.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
namespace Html5PointSDKAddin
{
	/// <summary>
	/// ClassInterface None means COM sees this sink only through the event interface it implements.
	/// Each method tests its delegate for null first, so a callback with no subscriber is dropped
	/// rather than raising NullReferenceException back into the unmanaged caller.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IPresConverterWraperEvents_SinkHelper : _IPresConverterWraperEvents
	{
		/// <summary>
		/// One public delegate per event, so code outside the sink can attach or detach a handler
		/// by assigning the field.
		/// </summary>
		public _IPresConverterWraperEvents_OnPresConversionStartEventHandler m_OnPresConversionStartDelegate;
		public _IPresConverterWraperEvents_OnPresConversionEndEventHandler m_OnPresConversionEndDelegate;
		public _IPresConverterWraperEvents_OnPresConversionReadProgressEventHandler m_OnPresConversionReadProgressDelegate;
		public _IPresConverterWraperEvents_OnPresConversionWriteProgressEventHandler m_OnPresConversionWriteProgressDelegate;
		public _IPresConverterWraperEvents_OnMediaProcessingStartEventHandler m_OnMediaProcessingStartDelegate;
		public _IPresConverterWraperEvents_OnMediaProcessingEndEventHandler m_OnMediaProcessingEndDelegate;
		public int m_dwCookie;
		/// <summary>
		/// Forwards the value unchanged; the event interface names this parameter SlidesCount.
		/// </summary>
		public void OnPresConversionStart(short a)
		{
			if (this.m_OnPresConversionStartDelegate != null)
			{
				this.m_OnPresConversionStartDelegate(a);
			}
		}

		/// <summary>
		/// The event interface names this parameter Status.
		/// </summary>
		public void OnPresConversionEnd(short a)
		{
			if (this.m_OnPresConversionEndDelegate != null)
			{
				this.m_OnPresConversionEndDelegate(a);
			}
		}

		/// <summary>
		/// a, b and c arrive as SlideIndex, ItemIndex and ReadProgress, per the event interface,
		/// and are passed on in that order.
		/// </summary>
		public void OnPresConversionReadProgress(short a, short b, float c)
		{
			if (this.m_OnPresConversionReadProgressDelegate != null)
			{
				this.m_OnPresConversionReadProgressDelegate(a, b, c);
			}
		}

		/// <summary>
		/// Same argument order as the read callback, with WriteProgress as the float.
		/// </summary>
		public void OnPresConversionWriteProgress(short a, short b, float c)
		{
			if (this.m_OnPresConversionWriteProgressDelegate != null)
			{
				this.m_OnPresConversionWriteProgressDelegate(a, b, c);
			}
		}

		/// <summary>
		/// The event interface names this parameter FileName, marshaled as a BSTR.
		/// </summary>
		public void OnMediaProcessingStart(string a)
		{
			if (this.m_OnMediaProcessingStartDelegate != null)
			{
				this.m_OnMediaProcessingStartDelegate(a);
			}
		}

		/// <summary>
		/// Takes no arguments, so the handler learns only that media processing finished.
		/// </summary>
		public void OnMediaProcessingEnd()
		{
			if (this.m_OnMediaProcessingEndDelegate != null)
			{
				this.m_OnMediaProcessingEndDelegate();
			}
		}

		/// <summary>
		/// Internal, so only this assembly can create sinks. The explicit zero and nulls equal the
		/// field defaults.
		/// </summary>
		internal _IPresConverterWraperEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnPresConversionStartDelegate = null;
			this.m_OnPresConversionEndDelegate = null;
			this.m_OnPresConversionReadProgressDelegate = null;
			this.m_OnPresConversionWriteProgressDelegate = null;
			this.m_OnMediaProcessingStartDelegate = null;
			this.m_OnMediaProcessingEndDelegate = null;
		}
	}
	/// <summary>
	/// Dual, dispatchable interface: late-bound callers reach CallConvert, CallCancel and
	/// SetSlideRanges by DispIds 101, 104 and 106, and strings cross as BSTRs.
	/// </summary>
	[ComImport, Guid("E5DCAA1A-1213-47BE-9DDA-6AC1C67D97CB"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IPresConverterWrapper
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
		void CallConvert([In, MarshalAs(UnmanagedType.BStr)] string sourceFile, [In, MarshalAs(UnmanagedType.BStr)] string destFile);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
		void CallCancel();
		/// <summary>
		/// Takes both a start and end index and a range string; how the converter combines them is
		/// decided on the unmanaged side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
		void SetSlideRanges([In] int SlideStartIndex, [In] int SlideEndIndex, [In, MarshalAs(UnmanagedType.BStr)] string SlideRanges);
	}
	/// <summary>
	/// Shares the GUID of IPresConverterWrapper. It also inherits the event interface, so one
	/// reference exposes both the methods and the events.
	/// </summary>
	[ComImport, Guid("E5DCAA1A-1213-47BE-9DDA-6AC1C67D97CB"), CoClass(typeof(PresConverterWrapperClass))]
	public interface PresConverterWrapper : IPresConverterWrapper, _IPresConverterWraperEvents_Event
	{
	}
	/// <summary>
	/// Managed-only view of the events, hidden from COM.
	/// </summary>
	[ComVisible(false)]
	public interface _IPresConverterWraperEvents_Event
	{
		event _IPresConverterWraperEvents_OnPresConversionStartEventHandler OnPresConversionStart;
		event _IPresConverterWraperEvents_OnPresConversionEndEventHandler OnPresConversionEnd;
		event _IPresConverterWraperEvents_OnPresConversionReadProgressEventHandler OnPresConversionReadProgress;
		event _IPresConverterWraperEvents_OnPresConversionWriteProgressEventHandler OnPresConversionWriteProgress;
		event _IPresConverterWraperEvents_OnMediaProcessingStartEventHandler OnMediaProcessingStart;
		event _IPresConverterWraperEvents_OnMediaProcessingEndEventHandler OnMediaProcessingEnd;
	}
	/// <summary>
	/// ComSourceInterfaces names the event interface by its full managed name in a
	/// double-null-terminated list. The runtime uses it to connect event add and remove to the
	/// object's connection point. The extern members have no managed body; each call goes to the
	/// COM object.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Html5PointSDKAddin._IPresConverterWraperEvents\0\0"), Guid("A9A776A0-0679-4E84-9373-C8C9ADB57414"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PresConverterWrapperClass : IPresConverterWrapper, PresConverterWrapper, _IPresConverterWraperEvents_Event
	{
		/// <summary>
		/// These DispIds (1, 502–506) match those on _IPresConverterWraperEvents, which is how each
		/// incoming callback is paired with its event.
		/// </summary>
		[DispId(1)]
		public virtual extern event _IPresConverterWraperEvents_OnPresConversionStartEventHandler OnPresConversionStart;
		[DispId(502)]
		public virtual extern event _IPresConverterWraperEvents_OnPresConversionEndEventHandler OnPresConversionEnd;
		[DispId(503)]
		public virtual extern event _IPresConverterWraperEvents_OnPresConversionReadProgressEventHandler OnPresConversionReadProgress;
		[DispId(504)]
		public virtual extern event _IPresConverterWraperEvents_OnPresConversionWriteProgressEventHandler OnPresConversionWriteProgress;
		[DispId(505)]
		public virtual extern event _IPresConverterWraperEvents_OnMediaProcessingStartEventHandler OnMediaProcessingStart;
		[DispId(506)]
		public virtual extern event _IPresConverterWraperEvents_OnMediaProcessingEndEventHandler OnMediaProcessingEnd;
		[DispId(101), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CallConvert([In, MarshalAs(UnmanagedType.BStr)] string sourceFile, [In, MarshalAs(UnmanagedType.BStr)] string destFile);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
		public virtual extern void CallCancel();
		[DispId(106), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetSlideRanges([In] int SlideStartIndex, [In] int SlideEndIndex, [In, MarshalAs(UnmanagedType.BStr)] string SlideRanges);
	}
	/// <summary>
	/// IDispatch-only interface, so the converter invokes these callbacks by DispId. PreserveSig
	/// means no HRESULT is turned into an exception.
	/// </summary>
	[ComImport, Guid("BD75D707-B93B-42C6-B36D-55D8479CF9CE"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _IPresConverterWraperEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(1)]
		void OnPresConversionStart([In] short SlidesCount);
		[DispId(502), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void OnPresConversionEnd([In] short Status);
		[DispId(503), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void OnPresConversionReadProgress([In] short SlideIndex, [In] short ItemIndex, [In] float ReadProgress);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(504)]
		void OnPresConversionWriteProgress([In] short SlideIndex, [In] short ItemIndex, [In] float WriteProgress);
		[DispId(505), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void OnMediaProcessingStart([In, MarshalAs(UnmanagedType.BStr)] string FileName);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(506)]
		void OnMediaProcessingEnd();
	}
	/// <summary>
	/// Each delegate mirrors one event method's signature and marshaling, and is hidden from COM.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IPresConverterWraperEvents_OnMediaProcessingEndEventHandler();
	[ComVisible(false)]
	public delegate void _IPresConverterWraperEvents_OnMediaProcessingStartEventHandler([In, MarshalAs(UnmanagedType.BStr)] string FileName);

	[ComVisible(false)]
	public delegate void _IPresConverterWraperEvents_OnPresConversionEndEventHandler([In] short Status);

	[ComVisible(false)]
	public delegate void _IPresConverterWraperEvents_OnPresConversionReadProgressEventHandler([In] short SlideIndex, [In] short ItemIndex, [In] float ReadProgress);

	[ComVisible(false)]
	public delegate void _IPresConverterWraperEvents_OnPresConversionStartEventHandler([In] short SlidesCount);

	[ComVisible(false)]
	public delegate void _IPresConverterWraperEvents_OnPresConversionWriteProgressEventHandler([In] short SlideIndex, [In] short ItemIndex, [In] float WriteProgress);
}
