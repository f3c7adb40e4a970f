/*
 * Connects .NET delegates to a COM event source with two events: a status change carrying a string
 * and two ints, and a parameterless completion. _IITConvertOperationStatusEvents_Event declares an
 * add/remove pair for each event, and _IITConvertOperationStatusEvents_EventProvider implements
 * the pairs over the source's IConnectionPointContainer. Each add finds the connection point on
 * first use, advises a new _IITConvertOperationStatusEvents_SinkHelper carrying that one handler,
 * and keeps it with its cookie in a list guarded by a lock on the provider. The source calls every
 * advised sink, and each sink forwards only to its own delegate. Removing the last sink releases
 * the connection point.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace iTunesLib {
    /// <summary>
    /// Interface _IITConvertOperationStatusEvents_Event
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_IITConvertOperationStatusEvents), typeof(_IITConvertOperationStatusEvents_EventProvider))]
    public interface _IITConvertOperationStatusEvents_Event {
        /// <summary>
        /// Accessors the runtime uses for += and -= on the two events, through the provider named
        /// in ComEventInterface.
        /// </summary>
        void add_OnConvertOperationStatusChangedEvent([In] _IITConvertOperationStatusEvents_OnConvertOperationStatusChangedEventEventHandler obj0);
        /// <summary>
        /// Removal finds the handler by delegate equality, and a handler that was never added is
        /// ignored.
        /// </summary>
        void remove_OnConvertOperationStatusChangedEvent([In] _IITConvertOperationStatusEvents_OnConvertOperationStatusChangedEventEventHandler obj0);
        void add_OnConvertOperationCompleteEvent([In] _IITConvertOperationStatusEvents_OnConvertOperationCompleteEventEventHandler obj0);
        void remove_OnConvertOperationCompleteEvent([In] _IITConvertOperationStatusEvents_OnConvertOperationCompleteEventEventHandler obj0);
    }

    /// <summary>
    /// Interface _IITConvertOperationStatusEvents
    /// </summary>
    public delegate void _IITConvertOperationStatusEvents_OnConvertOperationStatusChangedEventEventHandler([In] string param0, [In] int param1, [In] int param2);

    /// <summary>
    /// Interface _IITConvertOperationStatusEvents
    /// </summary>
    public delegate void _IITConvertOperationStatusEvents_OnConvertOperationCompleteEventEventHandler();

    /// <summary>
    /// Interface _IITConvertOperationStatusEvents
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IITConvertOperationStatusEvents_SinkHelper : _IITConvertOperationStatusEvents {
        /// <summary>
        /// Cookie from Advise, returned to Unadvise on removal; it is 0 until set.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The provider sets only one of these two fields on each sink, so a sink reacts to one
        /// event and ignores the other.
        /// </summary>
        public _IITConvertOperationStatusEvents_OnConvertOperationStatusChangedEventEventHandler m_OnConvertOperationStatusChangedEventDelegate;
        public _IITConvertOperationStatusEvents_OnConvertOperationCompleteEventEventHandler m_OnConvertOperationCompleteEventDelegate;

        /// <summary>
        /// Constructor
        /// </summary>
        internal _IITConvertOperationStatusEvents_SinkHelper() {
            // Starts empty. The provider assigns the cookie and one delegate after Advise returns,
            // so an event that arrives sooner meets the null check and is dropped.
            m_dwCookie = 0;
            m_OnConvertOperationStatusChangedEventDelegate = null;
            m_OnConvertOperationCompleteEventDelegate = null;
            return;
        }

        /// <summary>
        /// Interface _IITConvertOperationStatusEvents
        /// </summary>
        /// <param name="param0">[In] string param0</param>
        /// <param name="param1">[In] int param1</param>
        /// <param name="param2">[In] int param2</param>
        public void OnConvertOperationStatusChangedEvent([In] string param0, [In] int param1, [In] int param2) {
            // Null when this sink was created for the completion event, or when its handler is not
            // yet assigned.
            if (m_OnConvertOperationStatusChangedEventDelegate == null) {
                return;
            }
            // The string and both ints reach the handler unchanged; nothing here checks their
            // values or how they relate to each other.
            m_OnConvertOperationStatusChangedEventDelegate(param0, param1, param2);
            return;
        }

        /// <summary>
        /// Interface _IITConvertOperationStatusEvents
        /// </summary>
        public void OnConvertOperationCompleteEvent() {
            // Returns unless this sink was added through add_OnConvertOperationCompleteEvent.
            if (m_OnConvertOperationCompleteEventDelegate == null) {
                return;
            }
            // Every completion handler has its own sink, so each runs once per notification.
            m_OnConvertOperationCompleteEventDelegate();
            return;
        }
    }

    /// <summary>
    /// Interface _IITConvertOperationStatusEvents
    /// </summary>
    internal sealed partial class _IITConvertOperationStatusEvents_EventProvider : _IITConvertOperationStatusEvents_Event, IDisposable {
        /// <summary>
        /// The event source as cast in the constructor, reused by Init whenever the connection
        /// point must be found again.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Advised sinks in the order added. It is null before the first add and after the last
        /// remove, exactly when m_ConnectionPoint is null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means Init must run before the next Advise.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="param0">object param0</param>
        public _IITConvertOperationStatusEvents_EventProvider(object param0) {
            // Only casts; the connection point is looked up on the first add. A source without
            // IConnectionPointContainer fails this cast.
            m_ConnectionPointContainer = (IConnectionPointContainer)param0;
            return;
        }

        /// <summary>
        /// Finds the connection point for the status events interface and starts an empty sink
        /// list. It runs under the lock whenever m_ConnectionPoint is null.
        /// </summary>
        private void Init() {
            IConnectionPoint connectionPoint = null;
            // Identifier bytes of the events interface; FindConnectionPoint looks up the point by
            // this value.
            Guid eventsInterfaceId = new Guid(new byte[] { 5, 167, 71, 92, 138, 142, 161, 69, 158, 237, 113, 201, 147, 240, 191, 96 });
            // A throw here leaves m_ConnectionPoint null, so a later add retries Init.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
            return;
        }

        /// <summary>
        /// Interface _IITConvertOperationStatusEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IITConvertOperationStatusEvents_OnConvertOperationStatusChangedEventEventHandler param0</param>
        public void add_OnConvertOperationStatusChangedEvent([In] _IITConvertOperationStatusEvents_OnConvertOperationStatusChangedEventEventHandler param0) {
            // Locks on the provider so the connection point and the list change together across
            // threads.
            Monitor.Enter(this);
            try {
                // Lazy setup: the first add, or the first after the last remove, runs Init.
                if (this.m_ConnectionPoint == null) {
                    Init();
                }
                _IITConvertOperationStatusEvents_SinkHelper sinkHelper = new _IITConvertOperationStatusEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the sink is not kept, and the finally block still releases the
                // lock.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the status-changed field is set on this sink.
                sinkHelper.m_OnConvertOperationStatusChangedEventDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IITConvertOperationStatusEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IITConvertOperationStatusEvents_OnConvertOperationStatusChangedEventEventHandler param0</param>
        public void remove_OnConvertOperationStatusChangedEvent([In] _IITConvertOperationStatusEvents_OnConvertOperationStatusChangedEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                // A null list means nothing is registered, and the call does nothing.
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++) {
                        _IITConvertOperationStatusEvents_SinkHelper sinkHelper = (_IITConvertOperationStatusEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Delegate equality on the status-changed field; completion sinks have
                        // null here and are skipped.
                        if (sinkHelper.m_OnConvertOperationStatusChangedEventDelegate != null && sinkHelper.m_OnConvertOperationStatusChangedEventDelegate.Equals(param0)) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count is the size before removal. A count of 1 means the list is now
                            // empty, so the point is released and both fields are reset; with 2
                            // sinks it stays.
                            if (count <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Removes only the first match, so duplicate adds need matching
                            // removes.
                            break;
                        }
                    }
                }
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IITConvertOperationStatusEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IITConvertOperationStatusEvents_OnConvertOperationCompleteEventEventHandler param0</param>
        public void add_OnConvertOperationCompleteEvent([In] _IITConvertOperationStatusEvents_OnConvertOperationCompleteEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                // Same lazy Init as the status-changed add.
                if (this.m_ConnectionPoint == null) {
                    Init();
                }
                _IITConvertOperationStatusEvents_SinkHelper sinkHelper = new _IITConvertOperationStatusEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the completion field is set.
                sinkHelper.m_OnConvertOperationCompleteEventDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IITConvertOperationStatusEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IITConvertOperationStatusEvents_OnConvertOperationCompleteEventEventHandler param0</param>
        public void remove_OnConvertOperationCompleteEvent([In] _IITConvertOperationStatusEvents_OnConvertOperationCompleteEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++) {
                        _IITConvertOperationStatusEvents_SinkHelper sinkHelper = (_IITConvertOperationStatusEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Matches only sinks holding an equal completion handler.
                        if (sinkHelper.m_OnConvertOperationCompleteEventDelegate != null && sinkHelper.m_OnConvertOperationCompleteEventDelegate.Equals(param0)) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Releases the shared point only when no sinks of either event remain.
                            if (count <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // One sink removed per call.
                            break;
                        }
                    }
                }
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Calls Finalize directly, then GC.SuppressFinalize so the garbage collector does not
        /// queue the finalizer for this object again.
        /// </summary>
        public void Dispose() {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
