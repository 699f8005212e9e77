// Stand-in of the trace display control, which this machine does not have: a plain display without
// drawing. It keeps what the calls set, answers what they read back, and writes the display as plain
// text to standard output on Refresh and Print. Register() makes one and registers it with the COM
// stand-in (ole32.c), so the next new Trace() wraps it. Its events go out through the native
// connection point of ole32.c.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using tracelib;
using static System.FormattableString;

namespace stubs {

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TraceControl : _DTrace, IConnectionPointContainer {

        [DllImport("ole32.dll")]
        static extern void StubRegisterClass(ref Guid clsid, IntPtr instance);

        [DllImport("ole32.dll")]
        static extern IntPtr StubNewConnectionPoint(ref Guid iid, IntPtr container);

        [DllImport("ole32.dll")]
        static extern void StubFireProperties(IntPtr connectionPoint);

        [DllImport("ole32.dll")]
        static extern void StubFireShowHelp(IntPtr connectionPoint, int helpId);

        class TraceData {
            public double[] Inputs;
            public double[] Outputs;
            public int NextPoint;
            public string Heading = "";
            public short Red, Green, Blue;
            public bool Dotted, Active = true;
            public List<Marker> Markers = new List<Marker>();
            public List<Limit> Limits = new List<Limit>();
            public List<Ripple> Ripples = new List<Ripple>();
        }

        class Marker {
            public double Input;
            public bool Discrete, UserMayDelete, IsLimitMarker, ShowAnnotation, ShowTitle;
            public string Title = "";
        }

        class Limit {
            public bool Max;
            public double LowInput, LowOutput, HighInput, HighOutput;
        }

        class Ripple {
            public double LowInput, HighInput, Tolerance;
        }

        // Removed items leave a null, so the indices that the Add calls returned stay valid.
        readonly List<TraceData> traces = new List<TraceData>();
        readonly List<string> inputAbbrevs = new List<string>();
        readonly List<string> outputAbbrevs = new List<string>();
        double lowInput, highInput = 1, lowOutput, highOutput = 1;
        string inputLabel = "", outputLabel = "", displayType = "", initText = "";
        short displayFormat, limitMode, zoomMode, secureMode;
        bool polar, graticule, limitMarkerMode, showAnnotation, propertiesEvent;
        DateTime? time;
        IEnumerator<(short trace, short index, Marker item)> markerWalk, limitMarkerWalk;
        IEnumerator<(short trace, short index, Limit item)> limitWalk;
        IEnumerator<(short trace, short index, Ripple item)> rippleWalk;
        readonly IntPtr connectionPoint;

        TraceControl() {
            Guid events = typeof(_DTraceEvents).GUID;
            connectionPoint = StubNewConnectionPoint(ref events,
                Marshal.GetComInterfaceForObject(this, typeof(IConnectionPointContainer)));
        }

        /// <summary>
        /// Makes a control and registers it as TraceClass's, so the next new Trace() wraps it.
        /// </summary>
        public static TraceControl Register() {
            var control = new TraceControl();
            Guid clsid = typeof(TraceClass).GUID;
            StubRegisterClass(ref clsid, Marshal.GetIUnknownForObject(control));
            return control;
        }

        /// <summary>
        /// A user's request for the properties page; it reaches the sinks only while
        /// SetPropertiesEvent has switched the event on.
        /// </summary>
        public void FireProperties() {
            if (propertiesEvent) {
                StubFireProperties(connectionPoint);
            }
        }

        /// <summary>
        /// A user's request for help on the given topic.
        /// </summary>
        public void FireShowHelp(int helpId) {
            StubFireShowHelp(connectionPoint, helpId);
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) {
            if (riid != typeof(_DTraceEvents).GUID) {
                throw new COMException("No connection point for " + riid, unchecked((int)0x80040200));
            }
            ppCP = (IConnectionPoint)Marshal.GetObjectForIUnknown(connectionPoint);
        }

        /// <summary>
        /// Throws NotImplementedException in this stub, whereas
        /// IConnectionPointContainer.EnumConnectionPoints in COM hands back an enumerator over the
        /// container's connection points.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) {
            throw new NotImplementedException();
        }

        static double[] Spread(int count, double low, double high) {
            return Enumerable.Range(0, count)
                .Select(k => count == 1 ? low : low + (high - low) * k / (count - 1)).ToArray();
        }

        static unsafe double[] ReadArray(ref double first, int count) {
            var values = new double[count];
            fixed (double* p = &first) {
                for (int k = 0; k < count; k++) {
                    values[k] = p[k];
                }
            }
            return values;
        }

        short NewTrace(double[] inputs) {
            return Add(traces, new TraceData { Inputs = inputs, Outputs = new double[inputs.Length] });
        }

        static int ClosestPoint(TraceData trace, double input) {
            int best = 0;
            for (int k = 1; k < trace.Inputs.Length; k++) {
                if (Math.Abs(trace.Inputs[k] - input) < Math.Abs(trace.Inputs[best] - input)) {
                    best = k;
                }
            }
            return best;
        }

        double MarkerInput(short iTrace, double dValue, bool discrete) {
            return discrete ? traces[iTrace].Inputs[ClosestPoint(traces[iTrace], dValue)] : dValue;
        }

        static short Add<T>(List<T> items, T item) {
            items.Add(item);
            return (short)(items.Count - 1);
        }

        // The items of every trace, trace by trace, skipping removed ones.
        IEnumerator<(short trace, short index, T item)> Walk<T>(Func<TraceData, List<T>> items, Func<T, bool> keep = null) where T : class {
            for (short t = 0; t < traces.Count; t++) {
                if (traces[t] == null) continue;
                List<T> list = items(traces[t]);
                for (short i = 0; i < list.Count; i++) {
                    if (list[i] != null && (keep == null || keep(list[i]))) {
                        yield return (t, i, list[i]);
                    }
                }
            }
        }

        static bool Step<T>(IEnumerator<(short trace, short index, T item)> walk, ref short iTrace, ref short iItem) {
            if (walk == null || !walk.MoveNext()) {
                return false;
            }
            iTrace = walk.Current.trace;
            iItem = walk.Current.index;
            return true;
        }

        public void Refresh() {
            Console.WriteLine(Invariant($"input {inputLabel} {lowInput} to {highInput}, abbreviations {string.Join(" ", inputAbbrevs)}"));
            Console.WriteLine(Invariant($"output {outputLabel} {lowOutput} to {highOutput}, abbreviations {string.Join(" ", outputAbbrevs)}"));
            Console.WriteLine(Invariant($"format {displayFormat}, type {displayType}, polar {polar}, graticule {graticule}, zoom {zoomMode}, secure {secureMode}, limit mode {limitMode}, limit markers {limitMarkerMode}, marker annotation {showAnnotation}"));
            for (int t = 0; t < traces.Count; t++) {
                TraceData trace = traces[t];
                if (trace == null) continue;
                Console.WriteLine(Invariant($"trace {t} \"{trace.Heading}\" colour {trace.Red},{trace.Green},{trace.Blue} dotted {trace.Dotted} active {trace.Active}"));
                Console.WriteLine("  points " + string.Join(" ", trace.Inputs.Select((input, k) => Invariant($"{input}:{trace.Outputs[k]}"))));
                for (int i = 0; i < trace.Markers.Count; i++) {
                    Marker m = trace.Markers[i];
                    if (m == null) continue;
                    string limitMarker = m.IsLimitMarker ? Invariant($", limit marker annotation {m.ShowAnnotation} title {m.ShowTitle}") : "";
                    Console.WriteLine(Invariant($"  marker {i} \"{m.Title}\" at {m.Input} output {trace.Outputs[ClosestPoint(trace, m.Input)]}, user may delete {m.UserMayDelete}{limitMarker}"));
                }
                for (int i = 0; i < trace.Limits.Count; i++) {
                    Limit l = trace.Limits[i];
                    if (l == null) continue;
                    Console.WriteLine(Invariant($"  limit {i} {(l.Max ? "max" : "min")} from {l.LowInput}:{l.LowOutput} to {l.HighInput}:{l.HighOutput}"));
                }
                for (int i = 0; i < trace.Ripples.Count; i++) {
                    Ripple r = trace.Ripples[i];
                    if (r == null) continue;
                    Console.WriteLine(Invariant($"  ripple {i} from {r.LowInput} to {r.HighInput} tolerance {r.Tolerance}"));
                }
            }
        }

        public void Print() {
            Console.WriteLine(Invariant($"display \"{initText}\" time {time:s}"));
            Refresh();
        }

        public void RemoveTrace(short iTrace) {
            traces[iTrace] = null;
        }

        public void SetTraceOutputArray(short iTrace, ref double dOutputValues) {
            traces[iTrace].Outputs = ReadArray(ref dOutputValues, traces[iTrace].Inputs.Length);
            traces[iTrace].NextPoint = 0;
        }

        public void SetTraceHeading(short iTrace, ref string strHeading) {
            traces[iTrace].Heading = strHeading;
        }

        public void SetTraceColor(short iTrace, short iRed, short iGreen, short iBlue) {
            traces[iTrace].Red = iRed;
            traces[iTrace].Green = iGreen;
            traces[iTrace].Blue = iBlue;
        }

        public void RemoveMarker(short iTrace, short iMarker) {
            traces[iTrace].Markers[iMarker] = null;
        }

        public void RemoveLimit(short iTrace, short iLimit) {
            traces[iTrace].Limits[iLimit] = null;
        }

        public void SetDisplayOutputRange(double dLowOutput, double dHighOutput) {
            lowOutput = dLowOutput;
            highOutput = dHighOutput;
        }

        public void SetDisplayInputRange(double dLowInput, double dHighInput) {
            lowInput = dLowInput;
            highInput = dHighInput;
        }

        public void ShowMarkerAnnotation(bool bShow) {
            showAnnotation = bShow;
        }

        public short AddTrace(int iNumberOfPoints, double dLowInput, double dHighInput) {
            return NewTrace(Spread(iNumberOfPoints, dLowInput, dHighInput));
        }

        public void GetMarker(short iTrace, short iMarker, ref double dInput, ref double dOutput) {
            TraceData trace = traces[iTrace];
            dInput = trace.Markers[iMarker].Input;
            dOutput = trace.Outputs[ClosestPoint(trace, dInput)];
        }

        public void Reset() {
            traces.Clear();
        }

        public void AutoScale() {
            var active = traces.Where(t => t != null && t.Active && t.Inputs.Length > 0).ToList();
            if (active.Count == 0) return;
            lowInput = active.Min(t => t.Inputs.Min());
            highInput = active.Max(t => t.Inputs.Max());
            lowOutput = active.Min(t => t.Outputs.Min());
            highOutput = active.Max(t => t.Outputs.Max());
        }

        public void SetTraceOutputPoint(short iTrace, double dOutput) {
            TraceData trace = traces[iTrace];
            trace.Outputs[trace.NextPoint] = dOutput;
            trace.NextPoint = (trace.NextPoint + 1) % trace.Outputs.Length;
        }

        public void SetTraceDotted(short iTrace, bool bIsDotted) {
            traces[iTrace].Dotted = bIsDotted;
        }

        public void SetTraceActive(short iTrace, bool bIsActive) {
            traces[iTrace].Active = bIsActive;
        }

        public void SetOutputLabel(ref string strLabel) {
            outputLabel = strLabel;
        }

        public void AddOutputAbbrev(ref string strAbbrev, double dValue) {
            outputAbbrevs.Add(Invariant($"{strAbbrev}={dValue}"));
        }

        public void SetInputLabel(ref string strLabel) {
            inputLabel = strLabel;
        }

        public void AddInputAbbrev(ref string strAbbrev, double dValue) {
            inputAbbrevs.Add(Invariant($"{strAbbrev}={dValue}"));
        }

        public void GetTime() {
            time = DateTime.Now;
        }

        public bool GetFirstLimit(ref short iTrace, ref short iLimit, ref bool bMax, ref double dLowInput, ref double dLowOutput, ref double dHighInput, ref double dHighOutput) {
            limitWalk = Walk(t => t.Limits);
            return GetNextLimit(ref iTrace, ref iLimit, ref bMax, ref dLowInput, ref dLowOutput, ref dHighInput, ref dHighOutput);
        }

        public bool GetNextLimit(ref short iTrace, ref short iLimit, ref bool bMax, ref double dLowInput, ref double dLowOutput, ref double dHighInput, ref double dHighOutput) {
            if (!Step(limitWalk, ref iTrace, ref iLimit)) return false;
            Limit l = limitWalk.Current.item;
            bMax = l.Max;
            dLowInput = l.LowInput;
            dLowOutput = l.LowOutput;
            dHighInput = l.HighInput;
            dHighOutput = l.HighOutput;
            return true;
        }

        public void SetMarkerUserMayDelete(short iTrace, short iMarker, bool bUserMayDelete) {
            traces[iTrace].Markers[iMarker].UserMayDelete = bUserMayDelete;
        }

        public bool GetFirstMarker(ref short iTrace, ref short iMarker, ref double dInput, ref double dOutput) {
            markerWalk = Walk(t => t.Markers);
            return GetNextMarker(ref iTrace, ref iMarker, ref dInput, ref dOutput);
        }

        public bool GetNextMarker(ref short iTrace, ref short iMarker, ref double dInput, ref double dOutput) {
            if (!Step(markerWalk, ref iTrace, ref iMarker)) return false;
            GetMarker(iTrace, iMarker, ref dInput, ref dOutput);
            return true;
        }

        public void SetLimitMode(short eLimitMode) {
            limitMode = eLimitMode;
        }

        public short GetLimitMode() {
            return limitMode;
        }

        public void Init(ref string strIn) {
            Reset();
            initText = strIn;
        }

        public void SetDisplayFormat(short eFormat) {
            displayFormat = eFormat;
        }

        public short AddRippleLimit(short iTrace, double dLowInput, double dHighInput, double dRippleTolerance) {
            return Add(traces[iTrace].Ripples, new Ripple { LowInput = dLowInput, HighInput = dHighInput, Tolerance = dRippleTolerance });
        }

        public void RemoveRippleLimit(short iTrace, short iRipple) {
            traces[iTrace].Ripples[iRipple] = null;
        }

        public bool GetFirstRipple(ref short iTrace, ref short iRipple, ref double dLowInput, ref double dHighInput, ref double dRipple) {
            rippleWalk = Walk(t => t.Ripples);
            return GetNextRipple(ref iTrace, ref iRipple, ref dLowInput, ref dHighInput, ref dRipple);
        }

        public bool GetNextRipple(ref short iTrace, ref short iRipple, ref double dLowInput, ref double dHighInput, ref double dRipple) {
            if (!Step(rippleWalk, ref iTrace, ref iRipple)) return false;
            Ripple r = rippleWalk.Current.item;
            dLowInput = r.LowInput;
            dHighInput = r.HighInput;
            dRipple = r.Tolerance;
            return true;
        }

        public short AddMarker(short iTrace, double dValue, short bDiscrete) {
            return Add(traces[iTrace].Markers, new Marker { Input = MarkerInput(iTrace, dValue, bDiscrete != 0), Discrete = bDiscrete != 0 });
        }

        public short AddLineLimit(short iTrace, short bMax, double dLowInput, double dLowOutput, double dHighInput, double dHighOutput) {
            return Add(traces[iTrace].Limits, new Limit { Max = bMax != 0, LowInput = dLowInput, LowOutput = dLowOutput, HighInput = dHighInput, HighOutput = dHighOutput });
        }

        public int GetClosestPoint(short iTrace, double dInput) {
            return ClosestPoint(traces[iTrace], dInput);
        }

        public void SetMarkerTitle(short iTrace, short iMarker, ref string strTitle) {
            traces[iTrace].Markers[iMarker].Title = strTitle;
        }

        public void SetPropertiesEvent(short bEventOn) {
            propertiesEvent = bEventOn != 0;
        }

        public string GetMarkerTitle(short iTrace, short iMarker) {
            return traces[iTrace].Markers[iMarker].Title;
        }

        public void SetSpan(short iTrace, double dLow, double dHigh) {
            traces[iTrace].Inputs = Spread(traces[iTrace].Inputs.Length, dLow, dHigh);
        }

        public void SetMarker(short iTrace, short iMarker, double dValue) {
            Marker m = traces[iTrace].Markers[iMarker];
            m.Input = MarkerInput(iTrace, dValue, m.Discrete);
        }

        public void GetDimensions(ref double dLowInput, ref double dLowOutput, ref double dHighInput, ref double dHighOutput) {
            dLowInput = lowInput;
            dLowOutput = lowOutput;
            dHighInput = highInput;
            dHighOutput = highOutput;
        }

        public short GetZoomMode() {
            return zoomMode;
        }

        public void SetZoomMode(short iZoomMode) {
            zoomMode = iZoomMode;
        }

        public bool GetMarkerUserMayDelete(short iTrace, short iMarker) {
            return traces[iTrace].Markers[iMarker].UserMayDelete;
        }

        public bool GetGraticuleMode() {
            return graticule;
        }

        public bool GetLimitMarkerMode() {
            return limitMarkerMode;
        }

        public void SetGraticuleMode(bool bGraticuleOn) {
            graticule = bGraticuleOn;
        }

        public void SetLimitMarkerMode(bool bLimitMarkerOn) {
            limitMarkerMode = bLimitMarkerOn;
        }

        public bool GetFirstLimitMarker(ref short iTrace, ref short iMarker, ref bool bShowAnnotation, ref bool bShowTitle) {
            limitMarkerWalk = Walk(t => t.Markers, m => m.IsLimitMarker);
            return GetNextLimitMarker(ref iTrace, ref iMarker, ref bShowAnnotation, ref bShowTitle);
        }

        public bool GetNextLimitMarker(ref short iTrace, ref short iMarker, ref bool bShowAnnotation, ref bool bShowTitle) {
            if (!Step(limitMarkerWalk, ref iTrace, ref iMarker)) return false;
            bShowAnnotation = limitMarkerWalk.Current.item.ShowAnnotation;
            bShowTitle = limitMarkerWalk.Current.item.ShowTitle;
            return true;
        }

        public void RestoreLimitMarker(short iTrace, short iMarker, bool bShowAnnotation, bool bShowTitle) {
            Marker m = traces[iTrace].Markers[iMarker];
            m.IsLimitMarker = true;
            m.ShowAnnotation = bShowAnnotation;
            m.ShowTitle = bShowTitle;
        }

        public void SetPolar(bool bPolar) {
            polar = bPolar;
        }

        public void PlaceData(short iPolar, ref double dReal, ref double dImag) {
            if (iPolar == 0) return;
            double magnitude = Math.Sqrt(dReal * dReal + dImag * dImag);
            dImag = Math.Atan2(dImag, dReal) * 180 / Math.PI;
            dReal = magnitude;
        }

        public short AddTraceList(int iNumberOfPoints, ref double pdFreqList, bool bEqualXAxisSpacing) {
            return NewTrace(ReadArray(ref pdFreqList, iNumberOfPoints));
        }

        public void SetSecureMode(short secureMode) {
            this.secureMode = secureMode;
        }

        public void AddLineLimits(short iTrace, int num, ref short bMax, ref double dLowInput, ref double dHighInput, ref double dLowOutput, ref double dHighOutput) {
            double[] lowInputs = ReadArray(ref dLowInput, num), highInputs = ReadArray(ref dHighInput, num);
            double[] lowOutputs = ReadArray(ref dLowOutput, num), highOutputs = ReadArray(ref dHighOutput, num);
            unsafe {
                fixed (short* max = &bMax) {
                    for (int k = 0; k < num; k++) {
                        AddLineLimit(iTrace, max[k], lowInputs[k], lowOutputs[k], highInputs[k], highOutputs[k]);
                    }
                }
            }
        }

        public short AddTraceListVariant(object freqarray, bool bEqualXAxisSpacing) {
            return NewTrace(((double[])freqarray).ToArray());
        }

        public void SetTraceOutputVariant(short iTrace, object output) {
            traces[iTrace].Outputs = ((double[])output).ToArray();
            traces[iTrace].NextPoint = 0;
        }

        public void SetDisplayType(string szType) {
            displayType = szType;
        }
    }
}
