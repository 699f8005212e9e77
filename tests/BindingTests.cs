using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using tracelib;
using Xunit;

namespace tests {

    public class BindingTests {

        // The control is called by DispId, so a TraceClass member whose DispId differs from the
        // _DTrace member it implements calls another member of the control.
        [Fact]
        public void EveryTraceClassMemberCarriesTheDispIdOfItsInterfaceMember() {
            InterfaceMapping map = typeof(TraceClass).GetInterfaceMap(typeof(_DTrace));
            Assert.Equal(63, map.InterfaceMethods.Length);
            for (int i = 0; i < map.InterfaceMethods.Length; i++) {
                Assert.Equal(DispIdOf(map.InterfaceMethods[i]), DispIdOf(map.TargetMethods[i]));
            }
        }

        static int DispIdOf(MethodInfo method) {
            return method.GetCustomAttributes(typeof(DispIdAttribute), false)
                .Cast<DispIdAttribute>().Single().Value;
        }
    }
}
