/*
 * Declares the managed side of a COM control's dispatch interface and its callback interface, so
 * .NET code can drive the control late-bound through IDispatch. Each _DTrace member carries a
 * DispId, and the runtime routes the call to the component by that number rather than by name or
 * vtable slot. Traces are addressed by the short returned from AddTrace, AddTraceList and
 * AddTraceListVariant, and markers, limits and ripples by further short indexes. _DTraceEvents
 * lists the callbacks, and the two delegates mirror their signatures.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace tracelib {

    /// <summary>
    /// ComImport with InterfaceIsIDispatch means there is no managed implementation: the runtime
    /// wraps a COM object and turns each call into IDispatch::Invoke with the member's DispId, so
    /// renaming a method here changes nothing on the wire, but changing a DispId sends the call to
    /// a different member. The Guid is the identity used when a COM object is cast to this type,
    /// and FHidden only hides the interface from type library browsers.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("2A24BC14-51FF-4209-8AD3-EBD00FB74F23")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _DTrace {

        /// <summary>
        /// -550 is the standard DISPID_REFRESH, so this maps to the control's stock Refresh member.
        /// PreserveSig with InternalCall, repeated on every member, declares a method whose body
        /// the runtime supplies instead of managed code.
        /// </summary>
        [DispId(-550)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void Refresh();

        /// <summary>
        /// Trace indexes are 16-bit, the same type that AddTrace, AddTraceList and
        /// AddTraceListVariant return.
        /// </summary>
        [DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void RemoveTrace([In] short iTrace);

        /// <summary>
        /// The output values travel as one double passed by reference, so the signature carries no
        /// element count and does not show how many values the component reads.
        /// SetTraceOutputVariant takes its data as a VARIANT instead.
        /// </summary>
        [DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetTraceOutputArray([In] short iTrace, 
								 [In, Out] ref double dOutputValues);

        /// <summary>
        /// The heading is a ref string marshalled as a BSTR, so it goes by reference and any value
        /// the component writes back replaces the caller's string. C# also requires a variable
        /// here, not a literal.
        /// </summary>
        [DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetTraceHeading([In] short iTrace, 
                             [MarshalAs(UnmanagedType.BStr)]
							 ref string strHeading);

        /// <summary>
        /// Each colour component is a short, and no narrower range is checked on the managed side.
        /// </summary>
        [DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetTraceColor([In] short iTrace, [In] short iRed, 
						   [In] short iGreen, [In] short iBlue);

        [DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void RemoveMarker([In] short iTrace, [In] short iMarker);

        [DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void RemoveLimit([In] short iTrace, [In] short iLimit);

        /// <summary>
        /// The low and high bounds are separate doubles, and nothing in this declaration checks
        /// their order.
        /// </summary>
        [DispId(7)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetDisplayOutputRange([In] double dLowOutput, 
								   [In] double dHighOutput);

        [DispId(8)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetDisplayInputRange([In] double dLowInput, 
								  [In] double dHighInput);

        /// <summary>
        /// In a dispatch call a bool is sent as a VARIANT_BOOL. AddMarker, AddLineLimit and
        /// SetPropertiesEvent take their flags as a short instead, so they pass a plain 16-bit
        /// integer.
        /// </summary>
        [DispId(9)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void ShowMarkerAnnotation([In] bool bShow);

        /// <summary>
        /// The short result is the value that the trace members take back as iTrace. The point
        /// count is an int, unlike the indexes.
        /// </summary>
        [DispId(10)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        short AddTrace([In] int iNumberOfPoints, [In] double dLowInput, 
					  [In] double dHighInput);

        /// <summary>
        /// dInput and dOutput are in/out, so the caller supplies the storage and reads the
        /// component's values from the same variables after the call.
        /// </summary>
        [DispId(11)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void GetMarker([In] short iTrace, [In] short iMarker, 
					   [In, Out] ref double dInput, 
					   [In, Out] ref double dOutput);

        [DispId(12)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void Reset();

        [DispId(13)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void AutoScale();

        [DispId(14)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetTraceOutputPoint([In] short iTrace, [In] double dOutput);

        [DispId(15)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetTraceDotted([In] short iTrace, [In] bool bIsDotted);

        [DispId(16)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetTraceActive([In] short iTrace, [In] bool bIsActive);

        [DispId(17)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetOutputLabel([MarshalAs(UnmanagedType.BStr)] 
							ref string strLabel);

        [DispId(18)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void AddOutputAbbrev([MarshalAs(UnmanagedType.BStr)] 
							 ref string strAbbrev, [In] double dValue);

        [DispId(19)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetInputLabel([MarshalAs(UnmanagedType.BStr)] 
						   ref string strLabel);

        [DispId(20)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void AddInputAbbrev([MarshalAs(UnmanagedType.BStr)] 
							ref string strAbbrev, [In] double dValue);

        [DispId(21)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void GetTime();

        /// <summary>
        /// GetFirstLimit and GetNextLimit share the same seven in/out parameters, so one set of
        /// locals can be passed to both. The bool is the call's return value, and the data comes
        /// back through the ref parameters.
        /// </summary>
        [DispId(22)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        bool GetFirstLimit([In, Out] ref short iTrace, 
						   [In, Out] ref short iLimit, 
						   [In, Out] ref bool bMax, 
						   [In, Out] ref double dLowInput, 
						   [In, Out] ref double dLowOutput, 
						   [In, Out] ref double dHighInput, 
						   [In, Out] ref double dHighOutput);

        [DispId(23)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        bool GetNextLimit([In, Out] ref short iTrace, [In, Out] ref short iLimit, 
						  [In, Out] ref bool bMax, [In, Out] ref double dLowInput, 
						  [In, Out] ref double dLowOutput, 
						  [In, Out] ref double dHighInput, 
						  [In, Out] ref double dHighOutput);

        [DispId(24)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetMarkerUserMayDelete([In] short iTrace, [In] short iMarker, 
									[In] bool bUserMayDelete);

        /// <summary>
        /// Same shape as the limit pair: GetFirstMarker and GetNextMarker take identical in/out
        /// parameters and report through a bool return.
        /// </summary>
        [DispId(25)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        bool GetFirstMarker([In, Out] ref short iTrace, [In, Out] ref short iMarker, 
							[In, Out] ref double dInput, [In, Out] ref double dOutput);

        [DispId(26)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        bool GetNextMarker([In, Out] ref short iTrace, 
						   [In, Out] ref short iMarker, 
						   [In, Out] ref double dInput, 
						   [In, Out] ref double dOutput);

        /// <summary>
        /// eLimitMode is a raw short, and no enumeration for it is declared here, so GetLimitMode
        /// likewise returns only the number.
        /// </summary>
        [DispId(27)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetLimitMode([In] short eLimitMode);

        [DispId(28)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        short GetLimitMode();

        [DispId(29)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void Init([MarshalAs(UnmanagedType.BStr)] ref string strIn);

        [DispId(30)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetDisplayFormat([In] short eFormat);

        [DispId(31)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        short AddRippleLimit([In] short iTrace, [In] double dLowInput, 
							 [In] double dHighInput, [In] double dRippleTolerance);

        [DispId(32)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void RemoveRippleLimit([In] short iTrace, [In] short iRipple);

        /// <summary>
        /// GetFirstRipple and GetNextRipple share one parameter list, so the same variables can
        /// carry the trace, ripple index, input range and ripple value through both calls.
        /// </summary>
        [DispId(33)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        bool GetFirstRipple([In, Out] ref short iTrace, [In, Out] ref short iRipple, 
							[In, Out] ref double dLowInput, [In, Out] ref double dHighInput, 
							[In, Out] ref double dRipple);

        [DispId(34)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        bool GetNextRipple([In, Out] ref short iTrace, [In, Out] ref short iRipple, 
						   [In, Out] ref double dLowInput, [In, Out] ref double dHighInput, 
						   [In, Out] ref double dRipple);

        /// <summary>
        /// bDiscrete is a short, not a bool, so it reaches the component as a 16-bit integer. The
        /// short result has the same type as the iMarker parameter of SetMarker, RemoveMarker and
        /// the title methods.
        /// </summary>
        [DispId(35)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        short AddMarker([In] short iTrace, [In] double dValue, [In] short bDiscrete);

        /// <summary>
        /// Here bMax is a short, while GetFirstLimit and GetNextLimit report bMax as a bool, so the
        /// two sides marshal it differently.
        /// </summary>
        [DispId(36)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        short AddLineLimit([In] short iTrace, [In] short bMax, [In] double dLowInput, 
						   [In] double dLowOutput, [In] double dHighInput, 
						   [In] double dHighOutput);

        /// <summary>
        /// Returns an int rather than a short, matching the int point count taken by AddTrace and
        /// AddTraceList.
        /// </summary>
        [DispId(37)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        int GetClosestPoint([In] short iTrace, [In] double dInput);

        [DispId(38)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetMarkerTitle([In] short iTrace, [In] short iMarker, 
						    [MarshalAs(UnmanagedType.BStr)] ref string strTitle);

        [DispId(39)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetPropertiesEvent([In] short bEventOn);

        [DispId(40)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void Print();

        /// <summary>
        /// The BSTR result is converted to a managed string on return.
        /// </summary>
        [DispId(41)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMarkerTitle([In] short iTrace, [In] short iMarker);

        [DispId(42)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetSpan([In] short iTrace, [In] double dLow, [In] double dHigh);

        [DispId(43)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetMarker([In] short iTrace, [In] short iMarker, [In] double dValue);

        /// <summary>
        /// All four bounds are in/out, so whatever the caller's variables hold is sent first and
        /// then overwritten by the component's values.
        /// </summary>
        [DispId(44)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void GetDimensions([In, Out] ref double dLowInput, 
						   [In, Out] ref double dLowOutput, 
						   [In, Out] ref double dHighInput, 
						   [In, Out] ref double dHighOutput);

        [DispId(45)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        short GetZoomMode();

        [DispId(46)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetZoomMode([In] short iZoomMode);

        [DispId(47)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        bool GetMarkerUserMayDelete([In] short iTrace, [In] short iMarker);

        [DispId(48)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        bool GetGraticuleMode();

        [DispId(49)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        bool GetLimitMarkerMode();

        [DispId(50)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetGraticuleMode([In] bool bGraticuleOn);

        [DispId(51)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetLimitMarkerMode([In] bool bLimitMarkerOn);

        /// <summary>
        /// GetFirstLimitMarker and GetNextLimitMarker share their four in/out parameters.
        /// RestoreLimitMarker takes the same four values by value, so the results can be passed
        /// straight back to it.
        /// </summary>
        [DispId(52)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        bool GetFirstLimitMarker([In, Out] ref short iTrace, 
								 [In, Out] ref short iMarker, 
								 [In, Out] ref bool bShowAnnotation, 
								 [In, Out] ref bool bShowTitle);

        [DispId(53)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        bool GetNextLimitMarker([In, Out] ref short iTrace, 
								[In, Out] ref short iMarker, 
								[In, Out] ref bool bShowAnnotation, 
								[In, Out] ref bool bShowTitle);

        [DispId(54)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void RestoreLimitMarker([In] short iTrace, [In] short iMarker, 
								[In] bool bShowAnnotation, [In] bool bShowTitle);

        [DispId(55)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetPolar([In] bool bPolar);

        /// <summary>
        /// dReal and dImag are in/out, so the pair is both input and output of a single call.
        /// </summary>
        [DispId(56)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void PlaceData([In] short iPolar, [In, Out] ref double dReal, 
					   [In, Out] ref double dImag);

        /// <summary>
        /// A single ref double plus the int count is all the component receives, so the count is
        /// the only length it is given. With no In/Out attributes, default by-reference marshalling
        /// applies.
        /// </summary>
        [DispId(61)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        short AddTraceList([In] int iNumberOfPoints, ref double pdFreqList, 
						   [In] bool bEqualXAxisSpacing);

        [DispId(62)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetSecureMode([In] short secureMode);

        /// <summary>
        /// num accompanies five by-reference values, because each ref parameter is declared as a
        /// single element and carries no length of its own.
        /// </summary>
        [DispId(63)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void AddLineLimits([In] short iTrace, [In] int num, [In, Out] ref short bMax, 
						   [In, Out] ref double dLowInput, [In, Out] ref double dHighInput, 
						   [In, Out] ref double dLowOutput, [In, Out] ref double dHighOutput);

        /// <summary>
        /// MarshalAs Struct sends the object as a VARIANT. A managed double array therefore arrives
        /// as a SAFEARRAY that carries its own bounds, unlike the ref double form of AddTraceList.
        /// </summary>
        [DispId(64)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        short AddTraceListVariant(
			[MarshalAs(UnmanagedType.Struct)] object freqarray, 
			[In] bool bEqualXAxisSpacing);

        /// <summary>
        /// The output data is wrapped in a VARIANT, as with AddTraceListVariant, rather than passed
        /// as a by-reference double.
        /// </summary>
        [DispId(65)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetTraceOutputVariant([In] short iTrace, 
			[MarshalAs(UnmanagedType.Struct)] object output);

        /// <summary>
        /// Unlike the other string members, szType is passed by value with In, so no changed BSTR
        /// is copied back to the caller.
        /// </summary>
        [DispId(66)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void SetDisplayType([In, MarshalAs(UnmanagedType.BStr)] string szType);
    }

    /// <summary>
    /// Dispatch-only callback interface with its own Guid. Its two DispIds match the signatures of
    /// the delegates below.
    /// </summary>
    [ComImport]
    [Guid("507BAC26-A220-42B4-9F83-863B02D3F2D0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DTraceEvents {

        [DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void Properties();

        /// <summary>
        /// Has the same int parameter as _DTraceEvents_ShowHelpEventHandler.
        /// </summary>
        [DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | 
                     MethodImplOptions.InternalCall)]
        void ShowHelp(int nHelpID);
    }

    /// <summary>
    /// ComVisible(false) keeps the delegate out of COM exports. Its empty signature matches
    /// Properties.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTraceEvents_PropertiesEventHandler();

    /// <summary>
    /// Its single int parameter matches ShowHelp, so a handler can receive nHelpID unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DTraceEvents_ShowHelpEventHandler(int nHelpID);
}
