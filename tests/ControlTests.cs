/*
 * Each test drives one freshly registered control through a new Trace wrapper. It then checks
 * either values that the Get members hand back through their ref arguments, or text that Refresh
 * and Print write, captured by Printed. The expected numbers follow the stub's rules: evenly
 * spread inputs, nearest-point lookups, removals that leave nulls so indices stay put, and walks
 * that skip those nulls.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using stubs;
using tracelib;
using Xunit;

namespace tests {

    // The control's members, group by group, through new Trace() on a registered stand-in control.
    public class ControlTests {

        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own control. It is
        /// registered here, before the next field's initializer runs new Trace(), which wraps the
        /// control registered just before it.
        /// </summary>
        readonly TraceControl control = TraceControl.Register();
        readonly Trace trace = new Trace();

        /// <summary>
        /// Swaps Console.Out for a StringWriter while the action runs and returns what was written.
        /// The finally puts the real console back even when the action throws, so later output
        /// still reaches it.
        /// </summary>
        static string Printed(Action action) {
            TextWriter console = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try {
                action();
            } finally {
                Console.SetOut(console);
            }
            return writer.ToString();
        }

        [Fact]
        public void NewTraceCreatesTheRegisteredControl() {
            Assert.True(Marshal.IsComObject(trace));
            Assert.IsAssignableFrom<TraceClass>(trace);
            // The control is new, so its first trace gets index 0.
            Assert.Equal(0, trace.AddTrace(2, 0, 1));
        }

        [Fact]
        public void Traces() {
            short swept = trace.AddTrace(3, 0, 10);
            double[] inputs = { 1, 2, 4 };
            short listed = trace.AddTraceList(3, ref inputs[0], false);
            short variant = trace.AddTraceListVariant(new double[] { 7, 8 }, true);
            Assert.Equal(new short[] { 0, 1, 2 }, new[] { swept, listed, variant });

            double[] outputs = { 1, 2, 3 };
            trace.SetTraceOutputArray(swept, ref outputs[0]);
            // SetTraceOutputArray reset the write position to 0, so 9 replaces the first output:
            // 1,2,3 becomes 9,2,3.
            trace.SetTraceOutputPoint(swept, 9);
            trace.SetTraceOutputVariant(variant, new double[] { -1, -2 });
            string heading = "Swept";
            trace.SetTraceHeading(swept, ref heading);
            trace.SetTraceColor(swept, 1, 2, 3);
            trace.SetTraceDotted(swept, true);
            trace.SetTraceActive(swept, false);
            // Respreads the three inputs from 0,5,10 to 100,150,200 and keeps the outputs. That
            // makes 140 nearest to 150, at index 1.
            trace.SetSpan(swept, 100, 200);
            Assert.Equal(1, trace.GetClosestPoint(swept, 140));
            // The listed inputs are 1,2,4; 3.5 lies 1.5 from 2 and 0.5 from 4, so the answer is
            // index 2.
            Assert.Equal(2, trace.GetClosestPoint(listed, 3.5));
            // Removal leaves a null slot, so the variant trace keeps index 2 and Print writes no
            // line for trace 1.
            trace.RemoveTrace(listed);

            string printed = Printed(trace.Print);
            Assert.Contains("trace 0 \"Swept\" colour 1,2,3 dotted True active False", printed);
            Assert.Contains("points 100:9 150:2 200:3", printed);
            Assert.DoesNotContain("trace 1", printed);
            Assert.Contains("points 7:-1 8:-2", printed);
        }

        [Fact]
        public void Markers() {
            short t = trace.AddTrace(5, 0, 100);
            double[] outputs = { 0, 10, 20, 30, 40 };
            trace.SetTraceOutputArray(t, ref outputs[0]);
            // AddTrace(5, 0, 100) spreads the inputs 0,25,50,75,100. A discrete marker at 30 snaps
            // to 25, the nearest point, whose output is 10, while the free marker stays at 60.
            short discrete = trace.AddMarker(t, 30, 1);
            short free = trace.AddMarker(t, 60, 0);
            Assert.Equal(new short[] { 0, 1 }, new[] { discrete, free });

            double input = 0, output = 0;
            trace.GetMarker(t, discrete, ref input, ref output);
            Assert.Equal((25.0, 10.0), (input, output));
            // The marker is not discrete, so it stays at 74. Its output is read from the nearest
            // point, 75, which gives 30.
            trace.SetMarker(t, free, 74);
            string title = "Peak";
            trace.SetMarkerTitle(t, free, ref title);
            Assert.Equal("Peak", trace.GetMarkerTitle(t, free));
            trace.SetMarkerUserMayDelete(t, free, true);
            Assert.True(trace.GetMarkerUserMayDelete(t, free));
            trace.ShowMarkerAnnotation(true);
            // The removed marker leaves a null, so the walk below yields only the free marker,
            // still at index 1, and then ends.
            trace.RemoveMarker(t, discrete);

            short walkedTrace = -1, marker = -1;
            Assert.True(trace.GetFirstMarker(ref walkedTrace, ref marker, ref input, ref output));
            Assert.Equal((t, free, 74.0, 30.0), (walkedTrace, marker, input, output));
            Assert.False(trace.GetNextMarker(ref walkedTrace, ref marker, ref input, ref output));
            Assert.Contains("marker annotation True", Printed(trace.Refresh));
        }

        [Fact]
        public void LimitLinesAndLimitMarkers() {
            short t = trace.AddTrace(2, 0, 10);
            short single = trace.AddLineLimit(t, 1, 0, 5, 10, 6);
            short[] max = { 0, 1 };
            double[] lowInputs = { 1, 2 }, highInputs = { 3, 4 }, lowOutputs = { 5, 6 }, highOutputs = { 7, 8 };
            // The arrays go in as low inputs, high inputs, low outputs, high outputs, an order
            // unlike AddLineLimit's. These two limits get indices 1 and 2, after the single one at
            // 0.
            trace.AddLineLimits(t, 2, ref max[0], ref lowInputs[0], ref highInputs[0], ref lowOutputs[0], ref highOutputs[0]);
            trace.RemoveLimit(t, single);

            short walkedTrace = -1, limit = -1;
            // Starts true so that the assertion proves the walk wrote false for limit 1, whose max
            // flag was 0.
            bool isMax = true;
            double lowInput = 0, lowOutput = 0, highInput = 0, highOutput = 0;
            Assert.True(trace.GetFirstLimit(ref walkedTrace, ref limit, ref isMax, ref lowInput, ref lowOutput, ref highInput, ref highOutput));
            Assert.Equal((t, (short)1, false, 1.0, 5.0, 3.0, 7.0), (walkedTrace, limit, isMax, lowInput, lowOutput, highInput, highOutput));
            Assert.True(trace.GetNextLimit(ref walkedTrace, ref limit, ref isMax, ref lowInput, ref lowOutput, ref highInput, ref highOutput));
            Assert.Equal(((short)2, true, 2.0, 6.0, 4.0, 8.0), (limit, isMax, lowInput, lowOutput, highInput, highOutput));
            Assert.False(trace.GetNextLimit(ref walkedTrace, ref limit, ref isMax, ref lowInput, ref lowOutput, ref highInput, ref highOutput));

            trace.SetLimitMode(2);
            Assert.Equal(2, trace.GetLimitMode());
            trace.SetLimitMarkerMode(true);
            Assert.True(trace.GetLimitMarkerMode());
            trace.AddMarker(t, 1, 0);
            short limitMarker = trace.AddMarker(t, 9, 0);
            // Only the marker at 9 becomes a limit marker, so the limit-marker walk passes over
            // the marker at index 0.
            trace.RestoreLimitMarker(t, limitMarker, true, false);
            short marker = -1;
            // Seeded opposite to the expected values, so the check proves the walk wrote both.
            bool annotation = false, title = true;
            Assert.True(trace.GetFirstLimitMarker(ref walkedTrace, ref marker, ref annotation, ref title));
            Assert.Equal((t, limitMarker, true, false), (walkedTrace, marker, annotation, title));
            Assert.False(trace.GetNextLimitMarker(ref walkedTrace, ref marker, ref annotation, ref title));
        }

        [Fact]
        public void RippleLimits() {
            short t = trace.AddTrace(2, 0, 10);
            short first = trace.AddRippleLimit(t, 1, 2, 0.5);
            short second = trace.AddRippleLimit(t, 3, 4, 0.25);
            // The first ripple's slot becomes null, so the walk starts at the second ripple, index
            // 1.
            trace.RemoveRippleLimit(t, first);

            short walkedTrace = -1, ripple = -1;
            double lowInput = 0, highInput = 0, tolerance = 0;
            Assert.True(trace.GetFirstRipple(ref walkedTrace, ref ripple, ref lowInput, ref highInput, ref tolerance));
            Assert.Equal((t, second, 3.0, 4.0, 0.25), (walkedTrace, ripple, lowInput, highInput, tolerance));
            Assert.False(trace.GetNextRipple(ref walkedTrace, ref ripple, ref lowInput, ref highInput, ref tolerance));
        }

        [Fact]
        public void DisplaySetUp() {
            double lowInput = 0, lowOutput = 0, highInput = 0, highOutput = 0;
            trace.SetDisplayInputRange(0, 100);
            trace.SetDisplayOutputRange(-5, 5);
            trace.GetDimensions(ref lowInput, ref lowOutput, ref highInput, ref highOutput);
            Assert.Equal((0.0, -5.0, 100.0, 5.0), (lowInput, lowOutput, highInput, highOutput));
            short t = trace.AddTrace(3, 10, 20);
            double[] outputs = { 1, -2, 3 };
            trace.SetTraceOutputArray(t, ref outputs[0]);
            trace.SetTraceActive(trace.AddTrace(2, 0, 50), false);
            // The second trace was made inactive, so AutoScale spans only the first: inputs 10 to
            // 20 and outputs -2 to 3, replacing the ranges set above.
            trace.AutoScale();
            trace.GetDimensions(ref lowInput, ref lowOutput, ref highInput, ref highOutput);
            Assert.Equal((10.0, -2.0, 20.0, 3.0), (lowInput, lowOutput, highInput, highOutput));

            double real = 3, imag = 4;
            trace.PlaceData(0, ref real, ref imag);
            Assert.Equal((3.0, 4.0), (real, imag));
            // With iPolar nonzero, (3, 4) becomes magnitude 5 and angle atan2(4, 3) in degrees,
            // about 53.13. With 0, the values came back unchanged.
            trace.PlaceData(1, ref real, ref imag);
            Assert.Equal(5.0, real);
            Assert.Equal(53.13, imag, 2);

            trace.SetGraticuleMode(true);
            Assert.True(trace.GetGraticuleMode());
            trace.SetZoomMode(3);
            Assert.Equal(3, trace.GetZoomMode());
            string text = "Frequency";
            trace.SetInputLabel(ref text);
            text = "Level";
            trace.SetOutputLabel(ref text);
            text = "k";
            trace.AddInputAbbrev(ref text, 1000);
            text = "m";
            trace.AddOutputAbbrev(ref text, 0.001);
            trace.SetDisplayFormat(1);
            trace.SetDisplayType("Log");
            trace.SetPolar(true);
            trace.SetSecureMode(1);
            // Reset and then Init clear the traces, so the trace added between them is gone and no
            // trace line prints. The labels, abbreviations, modes and AutoScale's ranges all stay.
            trace.Reset();
            trace.AddTrace(2, 0, 1);
            text = "Bench";
            trace.Init(ref text);
            trace.GetTime();

            string printed = Printed(trace.Print);
            Assert.Matches("display \"Bench\" time \\d{4}-\\d\\d-\\d\\dT", printed);
            Assert.Contains("input Frequency 10 to 20, abbreviations k=1000", printed);
            Assert.Contains("output Level -2 to 3, abbreviations m=0.001", printed);
            Assert.Contains("format 1, type Log, polar True, graticule True, zoom 3, secure 1", printed);
            Assert.DoesNotContain("trace", printed);
        }

        [Fact]
        public void RefreshWritesTheDisplayAndPrintAddsItsHeading() {
            string text = "Bench";
            trace.Init(ref text);
            trace.AddTrace(2, 0, 1);
            string refreshed = Printed(trace.Refresh);
            Assert.Contains("trace 0", refreshed);
            Assert.DoesNotContain("Bench", refreshed);
            // GetTime was not called, so the time is null and prints as nothing. Print then writes
            // exactly what Refresh wrote.
            Assert.Equal("display \"Bench\" time " + Environment.NewLine + refreshed, Printed(trace.Print));
        }

        [Fact]
        public void Events() {
            int properties = 0, help = 0;
            _DTraceEvents_Event events = ComEvents.For(trace);
            events.Properties += () => properties++;
            events.ShowHelp += id => help = id;
            // Dropped, since SetPropertiesEvent has not switched the event on yet; that is why
            // properties ends at 1, not 2.
            control.FireProperties();
            trace.SetPropertiesEvent(1);
            control.FireProperties();
            control.FireShowHelp(42);
            Assert.Equal((1, 42), (properties, help));

            ((IDisposable)events).Dispose();
            // Dispose unadvised both sinks, so these fires reach no handler and the counts stay at
            // 1 and 42.
            control.FireProperties();
            control.FireShowHelp(7);
            Assert.Equal((1, 42), (properties, help));
        }
    }
}
