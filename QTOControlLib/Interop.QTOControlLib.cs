/*
 * Connects the COM events of a control to .NET delegates. The provider is built from an object
 * cast to IConnectionPointContainer, and the first add_ call looks up the connection point for the
 * event interface and creates the sink list. Every add_ call creates a new sink helper, advises it
 * on that connection point, and stores the returned cookie and one delegate on it. Each remove_
 * call unadvises the first sink holding an equal delegate for its event, and once the list becomes
 * empty it releases the connection point, so the next add_ starts over. All add_ and remove_ calls
 * lock on the provider instance.
 */
#pragma warning disable 1591

namespace QTOControlLib
{
    #region EventProvider and SinkHelper

    /// <summary>
    /// One sink object is created per subscription and handed to the connection point as the event
    /// receiver; FHidden hides it in the type library and ClassInterfaceType.None leaves COM with
    /// only the implemented event interface. The source calls every method on each advised sink, so
    /// a sink reacts only through the single delegate field its provider filled in, and all other
    /// callbacks find null and return.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _IQTControlEvents_SinkHelper : global::QTOControlLib._IQTControlEvents
    {
        /// <summary>
        /// Cookie that Advise returned for this sink; the provider passes it back to Unadvise when
        /// the matching delegate is removed. It stays 0 until Advise returns.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Set only on sinks created by add_QTEvent; it is null on every other sink, which makes
        /// QTEvent a no-op there and lets remove_QTEvent step over them.
        /// </summary>
        public _IQTControlEvents_QTEventEventHandler m_QTEventDelegate;

        /// <summary>
        /// The last argument is passed by reference straight through to the handler, so a value the
        /// handler assigns is written back through this method's own ref parameter.
        /// </summary>
        public void QTEvent(int param0, int param1, int param2, global::QTOLibrary.QTEventObject param3, ref bool param4)
        {
            // Reading the field once into a local means the null test and the call use the same
            // delegate, even if another thread clears the field in between.
            _IQTControlEvents_QTEventEventHandler handler = m_QTEventDelegate;

            if (handler != null)
            {
                handler(param0, param1, param2, param3, ref param4);
            }
            return;
        }

        /// <summary>
        /// Filled only by add_SizeChanged; the two int arguments are forwarded unchanged.
        /// </summary>
        public _IQTControlEvents_SizeChangedEventHandler m_SizeChangedDelegate;

        /// <summary>
        /// Runs on every sink advised on this connection point. With three sinks holding QTEvent,
        /// SizeChanged and Error delegates, the source calls this three times and only the second
        /// sink's handler runs.
        /// </summary>
        public void SizeChanged(int param0, int param1)
        {
            _IQTControlEvents_SizeChangedEventHandler handler = m_SizeChangedDelegate;

            if (handler != null)
            {
                handler(param0, param1);
            }
            return;
        }

        /// <summary>
        /// Filled only by add_Error; both int arguments pass through untouched, with no checking or
        /// mapping here.
        /// </summary>
        public _IQTControlEvents_ErrorEventHandler m_ErrorDelegate;

        public void Error(int param0, int param1)
        {
            _IQTControlEvents_ErrorEventHandler handler = m_ErrorDelegate;

            if (handler != null)
            {
                handler(param0, param1);
            }
            return;
        }

        public _IQTControlEvents_StatusUpdateEventHandler m_StatusUpdateDelegate;

        /// <summary>
        /// The string argument is handed to the handler exactly as received.
        /// </summary>
        public void StatusUpdate(int param0, int param1, string param2)
        {
            _IQTControlEvents_StatusUpdateEventHandler handler = m_StatusUpdateDelegate;

            if (handler != null)
            {
                handler(param0, param1, param2);
            }
            return;
        }

        /// <summary>
        /// The three mouse delegates each take four short arguments; MouseDown, MouseUp and
        /// MouseMove differ only in which field they read.
        /// </summary>
        public _IQTControlEvents_MouseDownEventHandler m_MouseDownDelegate;

        public void MouseDown(short param0, short param1, short param2, short param3)
        {
            _IQTControlEvents_MouseDownEventHandler handler = m_MouseDownDelegate;

            if (handler != null)
            {
                handler(param0, param1, param2, param3);
            }
            return;
        }

        public _IQTControlEvents_MouseUpEventHandler m_MouseUpDelegate;

        public void MouseUp(short param0, short param1, short param2, short param3)
        {
            _IQTControlEvents_MouseUpEventHandler handler = m_MouseUpDelegate;

            if (handler != null)
            {
                handler(param0, param1, param2, param3);
            }
            return;
        }

        public _IQTControlEvents_MouseMoveEventHandler m_MouseMoveDelegate;

        /// <summary>
        /// A handler that throws here propagates out of this method, because none of the sink
        /// methods catch exceptions.
        /// </summary>
        public void MouseMove(short param0, short param1, short param2, short param3)
        {
            _IQTControlEvents_MouseMoveEventHandler handler = m_MouseMoveDelegate;

            if (handler != null)
            {
                handler(param0, param1, param2, param3);
            }
            return;
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the provider's add_ methods, creates
        /// sinks; the explicit zero and null assignments restate the field defaults.
        /// </summary>
        internal _IQTControlEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_QTEventDelegate = null;
            m_SizeChangedDelegate = null;
            m_ErrorDelegate = null;
            m_StatusUpdateDelegate = null;
            m_MouseDownDelegate = null;
            m_MouseUpDelegate = null;
            m_MouseMoveDelegate = null;
        }
    }

    internal sealed partial class _IQTControlEvents_EventProvider : global::QTOControlLib._IQTControlEvents_Event, global::System.IDisposable
    {
        /// <summary>
        /// Sinks currently advised, in add order. It is null before the first add_ and again after
        /// the last sink is removed, which is how remove_ tells that nothing is subscribed.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the event interface, found lazily by Init; a null value is the
        /// signal for add_ methods to run Init.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Set once by the constructor and kept for the provider's lifetime, so Init can look up
        /// the connection point again after a full release.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Called with the lock held and only when m_ConnectionPoint is null. It asks the container
        /// for the connection point of the event interface identified by the GUID below, then
        /// starts an empty sink list. If FindConnectionPoint throws, both fields keep their old
        /// values and the exception reaches the add_ caller.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPT = null;
            global::System.Guid IID_IQTControlEvents = new global::System.Guid(new byte[] { 149, 20, 78, 97, 20, 16, 248, 68, 179, 80, 83, 68, 192, 119, 12, 30 });
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_IQTControlEvents, out pCPT);
            m_ConnectionPoint = pCPT;
            m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call advises a new sink, even for a delegate already added. Adding the same handler
        /// twice therefore gives two sinks, two cookies and two invocations per event, and each
        /// later remove_QTEvent undoes one of them.
        /// </summary>
        public void add_QTEvent(_IQTControlEvents_QTEventEventHandler eventDelegate)
        {
            // Every add_ and remove_ method locks on this instance, so list changes and Advise and
            // Unadvise calls from different threads do not interleave.
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _IQTControlEvents_SinkHelper QTEventSinkHelper = new _IQTControlEvents_SinkHelper();
                int cookie = 0;

                // Advise happens before the sink is stored. If it throws, the sink is discarded
                // and the list is unchanged, while the connection point from Init stays cached.
                m_ConnectionPoint.Advise(QTEventSinkHelper, out cookie);
                QTEventSinkHelper.m_dwCookie = cookie;
                // The delegate is set after Advise returns, so an event raised during Advise
                // reaches a sink whose delegate is still null and is ignored.
                QTEventSinkHelper.m_QTEventDelegate = eventDelegate;

                m_aEventSinkHelpers.Add(QTEventSinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes at most one sink: the first in add order whose QTEvent delegate equals the given
        /// one by Delegate.Equals. A delegate that was never added, or a null one, matches nothing,
        /// and the call returns without change.
        /// </summary>
        public void remove_QTEvent(_IQTControlEvents_QTEventEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                // Null here means nothing was ever added or the last sink was already removed, so
                // there is nothing to unadvise.
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int helperCounter = 0; helperCounter < helperCount; ++helperCounter)
                    {
                        _IQTControlEvents_SinkHelper QTEventSinkHelper = (_IQTControlEvents_SinkHelper)m_aEventSinkHelpers[helperCounter];

                        if (QTEventSinkHelper.m_QTEventDelegate != null && QTEventSinkHelper.m_QTEventDelegate.Equals(eventDelegate))
                        {
                            // The break below ends the loop right after this removal, so the
                            // shifted indexes and the stale helperCount are never used.
                            m_aEventSinkHelpers.RemoveAt(helperCounter);
                            m_ConnectionPoint.Unadvise(QTEventSinkHelper.m_dwCookie);

                            // helperCount is the size before RemoveAt, so 1 means the list is now
                            // empty. After two add_ calls, the first removal sees 2 and keeps the
                            // connection point; the second sees 1, releases it and nulls both
                            // fields, so a later add_ runs Init again.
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
        /// Sinks for different events share one list and one connection point; this method differs
        /// from add_QTEvent only in placing the handler in the SizeChanged field.
        /// </summary>
        public void add_SizeChanged(_IQTControlEvents_SizeChangedEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _IQTControlEvents_SinkHelper SizeChangedSinkHelper = new _IQTControlEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(SizeChangedSinkHelper, out cookie);
                SizeChangedSinkHelper.m_dwCookie = cookie;
                SizeChangedSinkHelper.m_SizeChangedDelegate = eventDelegate;

                m_aEventSinkHelpers.Add(SizeChangedSinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only sinks whose SizeChanged field is set can match, so sinks for other events in the
        /// shared list are stepped over.
        /// </summary>
        public void remove_SizeChanged(_IQTControlEvents_SizeChangedEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int helperCounter = 0; helperCounter < helperCount; ++helperCounter)
                    {
                        _IQTControlEvents_SinkHelper SizeChangedSinkHelper = (_IQTControlEvents_SinkHelper)m_aEventSinkHelpers[helperCounter];

                        if (SizeChangedSinkHelper.m_SizeChangedDelegate != null && SizeChangedSinkHelper.m_SizeChangedDelegate.Equals(eventDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperCounter);
                            m_ConnectionPoint.Unadvise(SizeChangedSinkHelper.m_dwCookie);

                            // The emptiness test counts every sink, not just SizeChanged ones.
                            // With one QTEvent sink and one SizeChanged sink, removing the
                            // SizeChanged handler sees a count of 2 and leaves the connection
                            // point open for the QTEvent sink.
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
        /// Error subscriptions are advised on the same connection point as the other events; the
        /// first add_ of any kind creates it.
        /// </summary>
        public void add_Error(_IQTControlEvents_ErrorEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _IQTControlEvents_SinkHelper ErrorSinkHelper = new _IQTControlEvents_SinkHelper();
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

        /// <summary>
        /// Unadvise follows RemoveAt. If Unadvise throws, the sink is already out of the list and
        /// the exception leaves through the finally block, which still releases the lock.
        /// </summary>
        public void remove_Error(_IQTControlEvents_ErrorEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int helperCounter = 0; helperCounter < helperCount; ++helperCounter)
                    {
                        _IQTControlEvents_SinkHelper ErrorSinkHelper = (_IQTControlEvents_SinkHelper)m_aEventSinkHelpers[helperCounter];

                        if (ErrorSinkHelper.m_ErrorDelegate != null && ErrorSinkHelper.m_ErrorDelegate.Equals(eventDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperCounter);
                            m_ConnectionPoint.Unadvise(ErrorSinkHelper.m_dwCookie);

                            if (helperCount == 1)	// This is the last item in the list, so cleanup
                            {
                                // ReleaseComObject decrements the runtime wrapper's reference
                                // count on the connection point. The provider keeps
                                // m_ConnectionPointContainer, so Init can fetch a fresh connection
                                // point later.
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
        /// Init runs only when m_ConnectionPoint is null. After any remove_ method has done a full
        /// release, this is where a new connection point is looked up if StatusUpdate is the next
        /// event added.
        /// </summary>
        public void add_StatusUpdate(_IQTControlEvents_StatusUpdateEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _IQTControlEvents_SinkHelper StatusUpdateSinkHelper = new _IQTControlEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(StatusUpdateSinkHelper, out cookie);
                StatusUpdateSinkHelper.m_dwCookie = cookie;
                StatusUpdateSinkHelper.m_StatusUpdateDelegate = eventDelegate;

                m_aEventSinkHelpers.Add(StatusUpdateSinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The lock is taken before the null test of the list, so a concurrent add_ cannot recreate
        /// the list between the check and the loop.
        /// </summary>
        public void remove_StatusUpdate(_IQTControlEvents_StatusUpdateEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int helperCounter = 0; helperCounter < helperCount; ++helperCounter)
                    {
                        _IQTControlEvents_SinkHelper StatusUpdateSinkHelper = (_IQTControlEvents_SinkHelper)m_aEventSinkHelpers[helperCounter];

                        if (StatusUpdateSinkHelper.m_StatusUpdateDelegate != null && StatusUpdateSinkHelper.m_StatusUpdateDelegate.Equals(eventDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperCounter);
                            m_ConnectionPoint.Unadvise(StatusUpdateSinkHelper.m_dwCookie);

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
        /// Each mouse subscription costs one Advise like any other. Three mouse handlers mean three
        /// sinks, each receiving every callback and acting only on its own event.
        /// </summary>
        public void add_MouseDown(_IQTControlEvents_MouseDownEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _IQTControlEvents_SinkHelper MouseDownSinkHelper = new _IQTControlEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(MouseDownSinkHelper, out cookie);
                MouseDownSinkHelper.m_dwCookie = cookie;
                MouseDownSinkHelper.m_MouseDownDelegate = eventDelegate;

                m_aEventSinkHelpers.Add(MouseDownSinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matching reads the MouseDown field only, so a method also added for MouseUp through a
        /// different delegate type stays subscribed there.
        /// </summary>
        public void remove_MouseDown(_IQTControlEvents_MouseDownEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int helperCounter = 0; helperCounter < helperCount; ++helperCounter)
                    {
                        _IQTControlEvents_SinkHelper MouseDownSinkHelper = (_IQTControlEvents_SinkHelper)m_aEventSinkHelpers[helperCounter];

                        if (MouseDownSinkHelper.m_MouseDownDelegate != null && MouseDownSinkHelper.m_MouseDownDelegate.Equals(eventDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperCounter);
                            m_ConnectionPoint.Unadvise(MouseDownSinkHelper.m_dwCookie);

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
        /// The cookie is stored on the sink rather than in the provider, so remove_MouseUp can
        /// unadvise exactly the sink it found.
        /// </summary>
        public void add_MouseUp(_IQTControlEvents_MouseUpEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _IQTControlEvents_SinkHelper MouseUpSinkHelper = new _IQTControlEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(MouseUpSinkHelper, out cookie);
                MouseUpSinkHelper.m_dwCookie = cookie;
                MouseUpSinkHelper.m_MouseUpDelegate = eventDelegate;

                m_aEventSinkHelpers.Add(MouseUpSinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The search runs from index 0, so when the same handler was added twice, the
        /// earliest-added matching sink is the one unadvised.
        /// </summary>
        public void remove_MouseUp(_IQTControlEvents_MouseUpEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int helperCounter = 0; helperCounter < helperCount; ++helperCounter)
                    {
                        _IQTControlEvents_SinkHelper MouseUpSinkHelper = (_IQTControlEvents_SinkHelper)m_aEventSinkHelpers[helperCounter];

                        if (MouseUpSinkHelper.m_MouseUpDelegate != null && MouseUpSinkHelper.m_MouseUpDelegate.Equals(eventDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperCounter);
                            m_ConnectionPoint.Unadvise(MouseUpSinkHelper.m_dwCookie);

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
        /// The lock is held for the whole method, so Init and Advise are not run by two threads at
        /// once; a slow Advise blocks every other add_ and remove_ on this provider.
        /// </summary>
        public void add_MouseMove(_IQTControlEvents_MouseMoveEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _IQTControlEvents_SinkHelper MouseMoveSinkHelper = new _IQTControlEvents_SinkHelper();
                int cookie = 0;

                m_ConnectionPoint.Advise(MouseMoveSinkHelper, out cookie);
                MouseMoveSinkHelper.m_dwCookie = cookie;
                MouseMoveSinkHelper.m_MouseMoveDelegate = eventDelegate;

                m_aEventSinkHelpers.Add(MouseMoveSinkHelper);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The sink method reads its delegate field without this lock, and removal does not clear
        /// that field, so a MouseMove callback already in progress on another thread can still
        /// reach the handler.
        /// </summary>
        public void remove_MouseMove(_IQTControlEvents_MouseMoveEventHandler eventDelegate)
        {
            global::System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;

                    for (int helperCounter = 0; helperCounter < helperCount; ++helperCounter)
                    {
                        _IQTControlEvents_SinkHelper MouseMoveSinkHelper = (_IQTControlEvents_SinkHelper)m_aEventSinkHelpers[helperCounter];

                        if (MouseMoveSinkHelper.m_MouseMoveDelegate != null && MouseMoveSinkHelper.m_MouseMoveDelegate.Equals(eventDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(helperCounter);
                            m_ConnectionPoint.Unadvise(MouseMoveSinkHelper.m_dwCookie);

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
        /// Only casts and stores the container. An object that does not implement
        /// IConnectionPointContainer fails here with InvalidCastException, while the connection
        /// point lookup waits for the first add_.
        /// </summary>
        public _IQTControlEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        /// <summary>
        /// Looks up a non-public instance method named Finalize by reflection and invokes it
        /// directly, then calls GC.SuppressFinalize so the runtime does not run the finalizer again
        /// later. Dispose does not take the lock used by add_ and remove_.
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
