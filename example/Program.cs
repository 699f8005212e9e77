using System;
using stubs;
using tracelib;

namespace example {

    static class Program {

        static void Main() {
            // The stand-in control takes the place of the installed one.
            TraceControl control = TraceControl.Register();
            Trace trace = new Trace();

            string text = "Frequency";
            trace.SetInputLabel(ref text);
            text = "Level";
            trace.SetOutputLabel(ref text);
            trace.SetDisplayInputRange(0, 100);
            trace.SetDisplayOutputRange(-10, 10);

            short swept = trace.AddTrace(5, 0, 100);
            double[] outputs = { 1, 3, 7, 3, 1 };
            trace.SetTraceOutputArray(swept, ref outputs[0]);
            text = "Swept";
            trace.SetTraceHeading(swept, ref text);

            double[] inputs = { 10, 20, 40 };
            short listed = trace.AddTraceList(inputs.Length, ref inputs[0], false);
            trace.SetTraceOutputVariant(listed, new double[] { -2, -4, -8 });

            // Discrete, so 48 snaps to 50, the nearest of the swept inputs 0,25,50,75,100.
            short marker = trace.AddMarker(swept, 48, 1);
            text = "Peak";
            trace.SetMarkerTitle(swept, marker, ref text);
            trace.AddLineLimit(swept, 1, 0, 5, 100, 5);
            trace.AddRippleLimit(swept, 20, 80, 0.5);
            // Replaces the ranges set above with those spanned by both active traces: inputs 0 to
            // 100, outputs -8 to 7.
            trace.AutoScale();

            _DTraceEvents_Event events = ComEvents.For(trace);
            _DTraceEvents_PropertiesEventHandler properties = () => Console.WriteLine("event: properties requested");
            _DTraceEvents_ShowHelpEventHandler help = id => Console.WriteLine("event: help requested for topic " + id);
            events.Properties += properties;
            events.ShowHelp += help;
            // Without this, FireProperties below reaches no handler.
            trace.SetPropertiesEvent(1);
            control.FireProperties();
            control.FireShowHelp(42);
            events.Properties -= properties;
            events.ShowHelp -= help;
            ((IDisposable)events).Dispose();

            trace.GetTime();
            trace.Print();
        }
    }
}
