/*
 * Tests that the COM-style event wrapper from ComEvents.For gives each added handler its own sink,
 * detaches one sink per removal, and drops its connection point once no sinks remain or it is
 * disposed. xUnit builds a fresh instance per test, so each test starts with a new wrapper and an
 * empty log.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using stubs;
using tracelib;
using Xunit;

namespace tests {

    public class EventProviderTests {

        readonly TraceControl control = TraceControl.Register();
        readonly _DTraceEvents_Event events;
        readonly List<string> reached = new List<string>();

        public EventProviderTests() {
            Trace trace = new Trace();
            trace.SetPropertiesEvent(1);
            events = ComEvents.For(trace);
        }

        void Fire() {
            // Clearing first means each assertion sees only what this one round of both events
            // reached.
            reached.Clear();
            control.FireProperties();
            control.FireShowHelp(5);
        }

        object ConnectionPoint() {
            // Reads the wrapper's private connection-point field by reflection; the tests expect
            // null after the last sink is gone.
            return events.GetType().GetField("m_ConnectionPoint", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(events);
        }

        [Fact]
        public void EachHandlerHasASinkOfItsOwnAndEachRemoveDetachesOne() {
            _DTraceEvents_PropertiesEventHandler properties = () => reached.Add("properties");
            _DTraceEvents_ShowHelpEventHandler help = id => reached.Add("help " + id);
            events.Properties += properties;
            events.Properties += properties;
            events.ShowHelp += help;
            Fire();
            Assert.Equal(new[] { "properties", "properties", "help 5" }, reached);

            // Removing lambdas that were never added must leave all three sinks attached, so the
            // count stays 3.
            events.Properties -= () => reached.Add("never added");
            events.ShowHelp -= id => reached.Add("never added");
            Fire();
            Assert.Equal(3, reached.Count);

            // One removal of a handler added twice detaches just one of its two sinks.
            events.Properties -= properties;
            Fire();
            Assert.Equal(new[] { "properties", "help 5" }, reached);

            // Each remove method meets two sinks once, and only the last removal releases.
            events.Properties -= properties;
            events.ShowHelp -= help;
            Fire();
            Assert.Empty(reached);
            Assert.Null(ConnectionPoint());

            // After the release, adding handlers again must make both events reach them.
            events.ShowHelp += help;
            events.Properties += properties;
            Fire();
            Assert.Equal(new[] { "properties", "help 5" }, reached);
            events.ShowHelp -= help;
            events.Properties -= properties;
            Fire();
            Assert.Empty(reached);
            Assert.Null(ConnectionPoint());
        }

        [Fact]
        public void DisposeUnadvisesEverySinkAndReleasesTheConnectionPoint() {
            events.Properties += () => reached.Add("properties");
            events.ShowHelp += id => reached.Add("help");
            ((IDisposable)events).Dispose();
            Fire();
            Assert.Empty(reached);
            Assert.Null(ConnectionPoint());
        }

        [Fact]
        public void AContainerThatIsNoConnectionPointContainerFailsAtConstruction() {
            // The InvalidCastException arrives wrapped in a TargetInvocationException, which is
            // how reflection invocation reports exceptions.
            var failure = Assert.Throws<TargetInvocationException>(() => ComEvents.For(new object()));
            Assert.IsType<InvalidCastException>(failure.InnerException);
        }
    }
}
