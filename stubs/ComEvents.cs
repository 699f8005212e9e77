// Stand-in for the runtime's event step, which Mono lacks: on .NET Framework, hooking an event of
// a COM object creates the provider that [ComEventInterface] on its events interface names, handing
// it the object. Here a caller asks for that provider, uses += and -= on it, and disposes it.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using tracelib;

namespace stubs {

    public static class ComEvents {

        public static _DTraceEvents_Event For(object comObject) {
            var attribute = (ComEventInterfaceAttribute)typeof(_DTraceEvents_Event)
                .GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
            return (_DTraceEvents_Event)Activator.CreateInstance(attribute.EventProvider,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new[] { comObject }, null);
        }
    }
}
