namespace ActiveXDemoLib
{
    internal sealed partial class _IActiveXEvents_EventProvider
    {
        /// <summary>
        /// The cleanup that Dispose runs: every sink still advised is unadvised, then the list and
        /// the connection point are dropped. With no handler added there is nothing to let go of.
        /// </summary>
        ~_IActiveXEvents_EventProvider()
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint != null))
                {
                    foreach (_IActiveXEvents_SinkHelper tmpSink in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                    }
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
