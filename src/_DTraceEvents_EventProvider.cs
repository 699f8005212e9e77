namespace tracelib
{
    internal sealed partial class _DTraceEvents_EventProvider
    {
        /// <summary>
        /// The events are implemented explicitly on the add and remove methods, whose names a
        /// plain event would take.
        /// </summary>
        event _DTraceEvents_PropertiesEventHandler _DTraceEvents_Event.Properties
        {
            add { this.add_Properties(value); }
            remove { this.remove_Properties(value); }
        }

        event _DTraceEvents_ShowHelpEventHandler _DTraceEvents_Event.ShowHelp
        {
            add { this.add_ShowHelp(value); }
            remove { this.remove_ShowHelp(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still in the list and releases the connection
        /// point, so the provider is as it was before its first add.
        /// </summary>
        public void Finalize()
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_DTraceEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }
    }
}
