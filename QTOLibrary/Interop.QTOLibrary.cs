/*
 * Connects .NET delegates to the COM events of an object whose event interface carries two events,
 * QTEvent and Error. The provider casts the given object to IConnectionPointContainer, looks up
 * the connection point on the first add_, and advises one sink helper per add_ call, keeping the
 * cookie and one delegate on that sink. Each remove_ unadvises the first sink holding an equal
 * delegate for its event and releases the connection point once the list becomes empty. Both add_
 * and remove_ lock on the provider.
 */
#pragma warning disable 1591

namespace QTOLibrary
{
    #region EventProvider and SinkHelper

    /// <summary>
    /// Event receiver advised once per subscription. The source calls both methods on every sink,
    /// and each sink forwards only the event whose delegate field was set.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IQTObjectEvents_SinkHelper : global::QTOLibrary._IQTObjectEvents
    {
        /// <summary>
        /// Cookie from Advise; Unadvise needs it to detach exactly this sink.
        /// </summary>
        public int m_dwCookie;
        public _IQTObjectEvents_QTEventEventHandler m_QTEventDelegate;

        /// <summary>
        /// The ref bool is forwarded by reference, so a handler's assignment is written back
        /// through this method's parameter.
        /// </summary>
        public void QTEvent(int param0, int param1, int param2, global::QTOLibrary.QTEventObject param3, ref bool param4)
        {
            _IQTObjectEvents_QTEventEventHandler handler = m_QTEventDelegate;

            if (handler != null)
            {
                handler(param0, param1, param2, param3, ref param4);
            }
            return;
        }

        public _IQTObjectEvents_ErrorEventHandler m_ErrorDelegate;

        /// <summary>
        /// Error here carries a single int, unlike the two-argument Error of the control's event
        /// interface. The handler field is copied to a local before the null test, so a concurrent
        /// clear cannot null it between the test and the call.
        /// </summary>
        public void Error(int param0)
        {
            _IQTObjectEvents_ErrorEventHandler handler = m_ErrorDelegate;

            if (handler != null)
            {
                handler(param0);
            }
            return;
        }

        internal _IQTObjectEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_QTEventDelegate = null;
            m_ErrorDelegate = null;
        }
    }

    internal sealed partial class _IQTObjectEvents_EventProvider : global::QTOLibrary._IQTObjectEvents_Event, global::System.IDisposable
    {
        /// <summary>
        /// Null until the first add_ and again after the last remove_; it holds QTEvent and Error
        /// sinks together.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Runs under the lock only when no connection point is cached; the GUID identifies the
        /// event interface to the container.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPT = null;
            global::System.Guid IID_IQTObjectEvents = new global::System.Guid(new byte[] { 146, 198, 107, 112, 19, 182, 110, 75, 151, 231, 44, 33, 4, 193, 208, 110 });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_IQTObjectEvents, out pCPT);
            m_ConnectionPoint = pCPT;
            m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        public void add_QTEvent(_IQTObjectEvents_QTEventEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _IQTObjectEvents_SinkHelper QTEventSinkHelper = new _IQTObjectEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(QTEventSinkHelper, out cookie);
                QTEventSinkHelper.m_dwCookie = cookie;
                QTEventSinkHelper.m_QTEventDelegate = eventDelegate;

                m_aEventSinkHelpers.Add(QTEventSinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// helperCount is taken before RemoveAt. With one QTEvent sink and one Error sink, removing
        /// either sees 2 and keeps the connection point; removing the remaining one sees 1 and
        /// releases it.
        /// </summary>
        public void remove_QTEvent(_IQTObjectEvents_QTEventEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int helperCounter = 0; helperCounter < helperCount; ++helperCounter)
                    {
                        _IQTObjectEvents_SinkHelper QTEventSinkHelper = (_IQTObjectEvents_SinkHelper)m_aEventSinkHelpers[helperCounter];

                        if (QTEventSinkHelper.m_QTEventDelegate != null && QTEventSinkHelper.m_QTEventDelegate.Equals(eventDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperCounter);
                            m_ConnectionPoint.Unadvise(QTEventSinkHelper.m_dwCookie);

                            if (helperCount == 1)	// This is the last item in the list, so cleanup
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;	// control has been unadvised so break out of loop
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// A separate sink is advised even when a QTEvent sink already exists, so the two events
        /// never share a sink.
        /// </summary>
        public void add_Error(_IQTObjectEvents_ErrorEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _IQTObjectEvents_SinkHelper ErrorSinkHelper = new _IQTObjectEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(ErrorSinkHelper, out cookie);
                ErrorSinkHelper.m_dwCookie = cookie;
                ErrorSinkHelper.m_ErrorDelegate = eventDelegate;

                m_aEventSinkHelpers.Add(ErrorSinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        public void remove_Error(_IQTObjectEvents_ErrorEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int helperCounter = 0; helperCounter < helperCount; ++helperCounter)
                    {
                        _IQTObjectEvents_SinkHelper ErrorSinkHelper = (_IQTObjectEvents_SinkHelper)m_aEventSinkHelpers[helperCounter];

                        // A null argument or an unknown delegate matches nothing, which leaves the
                        // list and the connection point as they were.
                        if (ErrorSinkHelper.m_ErrorDelegate != null && ErrorSinkHelper.m_ErrorDelegate.Equals(eventDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperCounter);
                            m_ConnectionPoint.Unadvise(ErrorSinkHelper.m_dwCookie);

                            if (helperCount == 1)	// This is the last item in the list, so cleanup
                            {
                                global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }

                            break;	// control has been unadvised so break out of loop
                        }
                    }
                }
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The connection point lookup waits for the first add_. Only the cast happens here, and it
        /// throws InvalidCastException for an object lacking IConnectionPointContainer.
        /// </summary>
        public _IQTObjectEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        /// <summary>
        /// Invokes the non-public Finalize found by reflection, then suppresses finalization so the
        /// runtime does not run it a second time.
        /// </summary>
        public void Dispose()
        {
            global::System.Reflection.MethodInfo finalizer = GetType().GetMethod("Finalize", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic);
            finalizer.Invoke(this, null);
            global::System.GC.SuppressFinalize(this);
        }
    }

    #endregion
}
