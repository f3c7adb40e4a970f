/*
 * Declares the QTO control's event contract for .NET code. It has three parts: the outgoing
 * interface whose methods the control calls on each advised sink, one delegate per event with that
 * method's signature, and a subscription interface whose add_ and remove_ pairs go through the
 * provider named by its ComEventInterface attribute. Code subscribes through
 * _IQTControlEvents_Event, which gets a provider for that control (from the runtime, or from
 * ComServer.Events in the tests). The control then raises events by calling _IQTControlEvents
 * methods on its sinks. The provider's finalizer ends every connection it still lists. Warning
 * 1591, for missing XML comments, is turned off.
 */
#pragma warning disable 1591

namespace QTOControlLib
{
    #region Event interfaces and delegates

    /// <summary>
    /// The control's outgoing interface. The control finds its sinks by this Guid.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("614E1495-1014-44F8-B350-5344C0770C1E")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface _IQTControlEvents
    {
        /// <summary>
        /// The last argument is passed by reference. A handler that sets it changes the caller's
        /// own variable, which is how the tests and the example read true back after firing.
        /// </summary>
        void QTEvent(int param0, int param1, int param2, global::QTOLibrary.QTEventObject param3, ref bool param4);
        void SizeChanged(int param0, int param1);
        void Error(int param0, int param1);
        void StatusUpdate(int param0, int param1, string param2);
        void MouseDown(short param0, short param1, short param2, short param3);
        void MouseUp(short param0, short param1, short param2, short param3);
        void MouseMove(short param0, short param1, short param2, short param3);
    }

    /// <summary>
    /// Matches QTEvent exactly, ref included, so a handler's write to param4 reaches whoever fired
    /// the event.
    /// </summary>
    public delegate void _IQTControlEvents_QTEventEventHandler(int param0, int param1, int param2, global::QTOLibrary.QTEventObject param3, ref bool param4);

    public delegate void _IQTControlEvents_SizeChangedEventHandler(int param0, int param1);

    public delegate void _IQTControlEvents_ErrorEventHandler(int param0, int param1);

    public delegate void _IQTControlEvents_StatusUpdateEventHandler(int param0, int param1, string param2);

    public delegate void _IQTControlEvents_MouseDownEventHandler(short param0, short param1, short param2, short param3);

    public delegate void _IQTControlEvents_MouseUpEventHandler(short param0, short param1, short param2, short param3);

    public delegate void _IQTControlEvents_MouseMoveEventHandler(short param0, short param1, short param2, short param3);

    /// <summary>
    /// The runtime creates the named provider for a control when code subscribes to these events.
    /// </summary>
    [global::System.Runtime.InteropServices.ComEventInterface(typeof(global::QTOControlLib._IQTControlEvents), typeof(global::QTOControlLib._IQTControlEvents_EventProvider))]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface _IQTControlEvents_Event
    {
        /// <summary>
        /// In the tests, each add_ advises one more sink, even for a delegate already added. Each
        /// remove_ drops one sink that holds an equal delegate, and removing a delegate never added
        /// does nothing.
        /// </summary>
        void add_QTEvent(_IQTControlEvents_QTEventEventHandler eventDelegate);
        void remove_QTEvent(_IQTControlEvents_QTEventEventHandler eventDelegate);
        void add_SizeChanged(_IQTControlEvents_SizeChangedEventHandler eventDelegate);
        void remove_SizeChanged(_IQTControlEvents_SizeChangedEventHandler eventDelegate);
        void add_Error(_IQTControlEvents_ErrorEventHandler eventDelegate);
        void remove_Error(_IQTControlEvents_ErrorEventHandler eventDelegate);
        void add_StatusUpdate(_IQTControlEvents_StatusUpdateEventHandler eventDelegate);
        void remove_StatusUpdate(_IQTControlEvents_StatusUpdateEventHandler eventDelegate);
        void add_MouseDown(_IQTControlEvents_MouseDownEventHandler eventDelegate);
        void remove_MouseDown(_IQTControlEvents_MouseDownEventHandler eventDelegate);
        void add_MouseUp(_IQTControlEvents_MouseUpEventHandler eventDelegate);
        void remove_MouseUp(_IQTControlEvents_MouseUpEventHandler eventDelegate);
        void add_MouseMove(_IQTControlEvents_MouseMoveEventHandler eventDelegate);
        void remove_MouseMove(_IQTControlEvents_MouseMoveEventHandler eventDelegate);
    }

    internal sealed partial class _IQTControlEvents_EventProvider
    {
        /// <summary>
        /// Under the provider lock, unadvises every listed sink and releases the connection point.
        /// No exception leaves it.
        /// </summary>
        ~_IQTControlEvents_EventProvider()
        {
            // Locks on the provider object itself, so this cleanup cannot interleave with other
            // code that locks the same provider.
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    // Each helper keeps the cookie that Advise handed out for it, and Unadvise
                    // with that cookie takes the sink off the control's connection point.
                    foreach (_IQTControlEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    // After every listed sink is unadvised, drops the provider's reference to the
                    // connection point.
                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (global::System.Exception)
            {
            }
            finally
            {
                // The lock is released on every path. The empty catch above keeps any exception
                // inside, since one escaping a finalizer would end the process.
                global::System.Threading.Monitor.Exit(this);
            }
        }
    }

    #endregion
}
