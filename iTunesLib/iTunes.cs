/*
 * Connects .NET delegates to a COM event source for ten notifications, from database changes to
 * volume changes. _IiTunesEvents_Event declares an add/remove pair per event, and
 * _IiTunesEvents_EventProvider implements the pairs over the source's IConnectionPointContainer.
 * The first add finds the connection point in Init. Every add then advises a new
 * _IiTunesEvents_SinkHelper that holds just that one handler, and keeps it with its cookie in a
 * shared list under a lock on the provider. The source calls each advised sink, and the sink
 * forwards only to the delegate field set on it. Removing the last sink releases the connection
 * point, so a later add starts again from Init.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace iTunesLib {
    /// <summary>
    /// Interface _IiTunesEvents_Event
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComEventInterface(typeof(_IiTunesEvents), typeof(_IiTunesEvents_EventProvider))]
    public interface _IiTunesEvents_Event {
        /// <summary>
        /// Each add/remove pair below is the accessor for one notification. The ComEventInterface
        /// attribute names _IiTunesEvents_EventProvider, so the runtime routes += and -= on the COM
        /// object's events to that provider's matching methods.
        /// </summary>
        void add_OnDatabaseChangedEvent([In] _IiTunesEvents_OnDatabaseChangedEventEventHandler obj0);
        /// <summary>
        /// Removal finds the handler by delegate equality, so the caller must pass a delegate equal
        /// to the one it added; a handler that was never added is ignored.
        /// </summary>
        void remove_OnDatabaseChangedEvent([In] _IiTunesEvents_OnDatabaseChangedEventEventHandler obj0);
        /// <summary>
        /// Play and stop handlers each receive one untyped object from the source, passed through
        /// as is.
        /// </summary>
        void add_OnPlayerPlayEvent([In] _IiTunesEvents_OnPlayerPlayEventEventHandler obj0);
        void remove_OnPlayerPlayEvent([In] _IiTunesEvents_OnPlayerPlayEventEventHandler obj0);
        void add_OnPlayerStopEvent([In] _IiTunesEvents_OnPlayerStopEventEventHandler obj0);
        void remove_OnPlayerStopEvent([In] _IiTunesEvents_OnPlayerStopEventEventHandler obj0);
        /// <summary>
        /// The track-changed handler also gets a single untyped object, and nothing in this code
        /// inspects or converts it.
        /// </summary>
        void add_OnPlayerPlayingTrackChangedEvent([In] _IiTunesEvents_OnPlayerPlayingTrackChangedEventEventHandler obj0);
        void remove_OnPlayerPlayingTrackChangedEvent([In] _IiTunesEvents_OnPlayerPlayingTrackChangedEventEventHandler obj0);
        /// <summary>
        /// The user-interface-enabled, COM-calls-enabled, quitting and about-to-prompt handlers
        /// take no arguments, so their sinks pass nothing through.
        /// </summary>
        void add_OnUserInterfaceEnabledEvent([In] _IiTunesEvents_OnUserInterfaceEnabledEventEventHandler obj0);
        void remove_OnUserInterfaceEnabledEvent([In] _IiTunesEvents_OnUserInterfaceEnabledEventEventHandler obj0);
        /// <summary>
        /// The COM-calls-disabled handler is the only one here that receives an ITCOMDisabledReason
        /// value.
        /// </summary>
        void add_OnCOMCallsDisabledEvent([In] _IiTunesEvents_OnCOMCallsDisabledEventEventHandler obj0);
        void remove_OnCOMCallsDisabledEvent([In] _IiTunesEvents_OnCOMCallsDisabledEventEventHandler obj0);
        void add_OnCOMCallsEnabledEvent([In] _IiTunesEvents_OnCOMCallsEnabledEventEventHandler obj0);
        void remove_OnCOMCallsEnabledEvent([In] _IiTunesEvents_OnCOMCallsEnabledEventEventHandler obj0);
        void add_OnQuittingEvent([In] _IiTunesEvents_OnQuittingEventEventHandler obj0);
        void remove_OnQuittingEvent([In] _IiTunesEvents_OnQuittingEventEventHandler obj0);
        void add_OnAboutToPromptUserToQuitEvent([In] _IiTunesEvents_OnAboutToPromptUserToQuitEventEventHandler obj0);
        void remove_OnAboutToPromptUserToQuitEvent([In] _IiTunesEvents_OnAboutToPromptUserToQuitEventEventHandler obj0);
        /// <summary>
        /// The volume handler receives a plain int that the sink forwards unchanged.
        /// </summary>
        void add_OnSoundVolumeChangedEvent([In] _IiTunesEvents_OnSoundVolumeChangedEventEventHandler obj0);
        void remove_OnSoundVolumeChangedEvent([In] _IiTunesEvents_OnSoundVolumeChangedEventEventHandler obj0);
    }

    /// <summary>
    /// Interface _IiTunesEvents
    /// </summary>
    public delegate void _IiTunesEvents_OnDatabaseChangedEventEventHandler([In] object param0, [In] object param1);

    /// <summary>
    /// Interface _IiTunesEvents
    /// </summary>
    public delegate void _IiTunesEvents_OnPlayerPlayEventEventHandler([In] object param0);

    /// <summary>
    /// Interface _IiTunesEvents
    /// </summary>
    public delegate void _IiTunesEvents_OnPlayerStopEventEventHandler([In] object param0);

    /// <summary>
    /// Interface _IiTunesEvents
    /// </summary>
    public delegate void _IiTunesEvents_OnPlayerPlayingTrackChangedEventEventHandler([In] object param0);

    /// <summary>
    /// Interface _IiTunesEvents
    /// </summary>
    public delegate void _IiTunesEvents_OnUserInterfaceEnabledEventEventHandler();

    /// <summary>
    /// Interface _IiTunesEvents
    /// </summary>
    public delegate void _IiTunesEvents_OnCOMCallsDisabledEventEventHandler([In] ITCOMDisabledReason param0);

    /// <summary>
    /// Interface _IiTunesEvents
    /// </summary>
    public delegate void _IiTunesEvents_OnCOMCallsEnabledEventEventHandler();

    /// <summary>
    /// Interface _IiTunesEvents
    /// </summary>
    public delegate void _IiTunesEvents_OnQuittingEventEventHandler();

    /// <summary>
    /// Interface _IiTunesEvents
    /// </summary>
    public delegate void _IiTunesEvents_OnAboutToPromptUserToQuitEventEventHandler();

    /// <summary>
    /// Interface _IiTunesEvents
    /// </summary>
    public delegate void _IiTunesEvents_OnSoundVolumeChangedEventEventHandler([In] int param0);

    /// <summary>
    /// Interface _IiTunesEvents
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IiTunesEvents_SinkHelper : _IiTunesEvents {
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise when the provider registered this sink; the
        /// provider hands it back to Unadvise on removal. It stays 0 until it is set after Advise
        /// returns.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// There is one field per event, but the provider sets exactly one of them on each sink it
        /// creates. The other nine stay null, so this sink ignores those events even though the
        /// source calls it for every event of the interface.
        /// </summary>
        public _IiTunesEvents_OnDatabaseChangedEventEventHandler m_OnDatabaseChangedEventDelegate;
        public _IiTunesEvents_OnPlayerPlayEventEventHandler m_OnPlayerPlayEventDelegate;
        public _IiTunesEvents_OnPlayerStopEventEventHandler m_OnPlayerStopEventDelegate;
        public _IiTunesEvents_OnPlayerPlayingTrackChangedEventEventHandler m_OnPlayerPlayingTrackChangedEventDelegate;
        public _IiTunesEvents_OnUserInterfaceEnabledEventEventHandler m_OnUserInterfaceEnabledEventDelegate;
        public _IiTunesEvents_OnCOMCallsDisabledEventEventHandler m_OnCOMCallsDisabledEventDelegate;
        public _IiTunesEvents_OnCOMCallsEnabledEventEventHandler m_OnCOMCallsEnabledEventDelegate;
        public _IiTunesEvents_OnQuittingEventEventHandler m_OnQuittingEventDelegate;
        public _IiTunesEvents_OnAboutToPromptUserToQuitEventEventHandler m_OnAboutToPromptUserToQuitEventDelegate;
        public _IiTunesEvents_OnSoundVolumeChangedEventEventHandler m_OnSoundVolumeChangedEventDelegate;

        /// <summary>
        /// Constructor
        /// </summary>
        internal _IiTunesEvents_SinkHelper() {
            // Starts with no cookie and no handler. The provider fills in both only after Advise
            // returns, so an event that arrives between Advise and that assignment meets a null
            // field and is dropped.
            m_dwCookie = 0;
            m_OnDatabaseChangedEventDelegate = null;
            m_OnPlayerPlayEventDelegate = null;
            m_OnPlayerStopEventDelegate = null;
            m_OnPlayerPlayingTrackChangedEventDelegate = null;
            m_OnUserInterfaceEnabledEventDelegate = null;
            m_OnCOMCallsDisabledEventDelegate = null;
            m_OnCOMCallsEnabledEventDelegate = null;
            m_OnQuittingEventDelegate = null;
            m_OnAboutToPromptUserToQuitEventDelegate = null;
            m_OnSoundVolumeChangedEventDelegate = null;
            return;
        }

        /// <summary>
        /// Interface _IiTunesEvents
        /// </summary>
        /// <param name="param0">[In] object param0</param>
        /// <param name="param1">[In] object param1</param>
        public void OnDatabaseChangedEvent([In] object param0, [In] object param1) {
            // A null field means this sink was created for a different event's handler, or its
            // handler has not been assigned yet; either way the call returns having done nothing.
            if (m_OnDatabaseChangedEventDelegate == null) {
                return;
            }
            // Both objects go to the handler exactly as the source sent them, and an exception
            // from the handler is not caught here.
            m_OnDatabaseChangedEventDelegate(param0, param1);
            return;
        }

        /// <summary>
        /// Interface _IiTunesEvents
        /// </summary>
        /// <param name="param0">[In] object param0</param>
        public void OnPlayerPlayEvent([In] object param0) {
            // Same guard as every sink method: only a sink created by add_OnPlayerPlayEvent has
            // this field set.
            if (m_OnPlayerPlayEventDelegate == null) {
                return;
            }
            // Forwards the single untyped argument unchanged.
            m_OnPlayerPlayEventDelegate(param0);
            return;
        }

        /// <summary>
        /// Interface _IiTunesEvents
        /// </summary>
        /// <param name="param0">[In] object param0</param>
        public void OnPlayerStopEvent([In] object param0) {
            // Skips sinks registered for other events, so the stop notification reaches only sinks
            // built by add_OnPlayerStopEvent.
            if (m_OnPlayerStopEventDelegate == null) {
                return;
            }
            m_OnPlayerStopEventDelegate(param0);
            return;
        }

        /// <summary>
        /// Interface _IiTunesEvents
        /// </summary>
        /// <param name="param0">[In] object param0</param>
        public void OnPlayerPlayingTrackChangedEvent([In] object param0) {
            // When several track-changed handlers were added, each has its own sink and the source
            // calls each one, so every handler runs once per notification.
            if (m_OnPlayerPlayingTrackChangedEventDelegate == null) {
                return;
            }
            m_OnPlayerPlayingTrackChangedEventDelegate(param0);
            return;
        }

        /// <summary>
        /// Interface _IiTunesEvents
        /// </summary>
        public void OnUserInterfaceEnabledEvent() {
            // No arguments cross the boundary for this event, so the only work is the null check
            // and the call.
            if (m_OnUserInterfaceEnabledEventDelegate == null) {
                return;
            }
            m_OnUserInterfaceEnabledEventDelegate();
            return;
        }

        /// <summary>
        /// Interface _IiTunesEvents
        /// </summary>
        /// <param name="param0">[In] ITCOMDisabledReason param0</param>
        public void OnCOMCallsDisabledEvent([In] ITCOMDisabledReason param0) {
            // Returns when this sink was created for a different event.
            if (m_OnCOMCallsDisabledEventDelegate == null) {
                return;
            }
            // Passes the ITCOMDisabledReason value straight through without interpreting it.
            m_OnCOMCallsDisabledEventDelegate(param0);
            return;
        }

        /// <summary>
        /// Interface _IiTunesEvents
        /// </summary>
        public void OnCOMCallsEnabledEvent() {
            // Parameterless notification, handled only by sinks whose COM-calls-enabled field was
            // set.
            if (m_OnCOMCallsEnabledEventDelegate == null) {
                return;
            }
            m_OnCOMCallsEnabledEventDelegate();
            return;
        }

        /// <summary>
        /// Interface _IiTunesEvents
        /// </summary>
        public void OnQuittingEvent() {
            // Only sinks added through add_OnQuittingEvent get past this check.
            if (m_OnQuittingEventDelegate == null) {
                return;
            }
            m_OnQuittingEventDelegate();
            return;
        }

        /// <summary>
        /// Interface _IiTunesEvents
        /// </summary>
        public void OnAboutToPromptUserToQuitEvent() {
            // Same pattern for the about-to-prompt notification: null means this is not this
            // sink's event.
            if (m_OnAboutToPromptUserToQuitEventDelegate == null) {
                return;
            }
            m_OnAboutToPromptUserToQuitEventDelegate();
            return;
        }

        /// <summary>
        /// Interface _IiTunesEvents
        /// </summary>
        /// <param name="param0">[In] int param0</param>
        public void OnSoundVolumeChangedEvent([In] int param0) {
            // Ignored unless this sink holds a volume handler.
            if (m_OnSoundVolumeChangedEventDelegate == null) {
                return;
            }
            // The int from the source is handed over unchanged; no range check is made here.
            m_OnSoundVolumeChangedEventDelegate(param0);
            return;
        }
    }

    /// <summary>
    /// Interface _IiTunesEvents
    /// </summary>
    internal sealed partial class _IiTunesEvents_EventProvider : _IiTunesEvents_Event, IDisposable {
        /// <summary>
        /// The event source as cast in the constructor. It is kept for the life of the provider and
        /// used by Init each time the connection point must be found again.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Every sink currently advised, in the order added. It is null before the first add and
        /// again after the last remove, and m_ConnectionPoint is null in exactly those same states.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Connection point for the events interface. Null also signals that Init must run before
        /// the next Advise.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="param0">object param0</param>
        public _IiTunesEvents_EventProvider(object param0) {
            // Only casts the source; no connection point is looked up until a handler is first
            // added. A source that does not implement IConnectionPointContainer fails this cast.
            m_ConnectionPointContainer = (IConnectionPointContainer)param0;
            return;
        }

        /// <summary>
        /// Finds the connection point for the events interface and starts an empty sink list. It is
        /// called only from the add methods, under the lock, when m_ConnectionPoint is null.
        /// </summary>
        private void Init() {
            IConnectionPoint connectionPoint = null;
            // Sixteen bytes forming the identifier of the events interface this provider serves;
            // FindConnectionPoint looks the point up by this value.
            Guid eventsInterfaceId = new Guid(new byte[] { 120, 235, 70, 88, 126, 49, 111, 75, 176, 195, 17, 238, 140, 143, 238, 242 });
            // If this call throws, m_ConnectionPoint stays null and the list is not replaced. The
            // exception leaves the add method after the finally block releases the lock, so the
            // next add tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            // A fresh list each time, because the last remove set the old one to null along with
            // the connection point.
            this.m_aEventSinkHelpers = new ArrayList();
            return;
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnDatabaseChangedEventEventHandler param0</param>
        public void add_OnDatabaseChangedEvent([In] _IiTunesEvents_OnDatabaseChangedEventEventHandler param0) {
            // Locks on the provider itself, so adds and removes from different threads see
            // m_ConnectionPoint and the list change together.
            Monitor.Enter(this);
            try {
                // Lazy setup: the first add, or the first add after the last handler was removed,
                // runs Init.
                if (this.m_ConnectionPoint == null) {
                    Init();
                }
                // One sink per handler, even when the same delegate is added twice. Two adds give
                // two sinks, two cookies and two calls to the handler per notification.
                _IiTunesEvents_SinkHelper sinkHelper = new _IiTunesEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the sink with the source. If it throws, the sink never enters
                // the list and nothing else changes.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // Stored so the matching remove can pass this cookie to Unadvise.
                sinkHelper.m_dwCookie = cookie;
                // Only the database-changed field is set, which is what makes this sink ignore the
                // other nine events.
                sinkHelper.m_OnDatabaseChangedEventDelegate = param0;
                // Tracked so a remove can find the sink again by its delegate.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            } finally {
                // Runs even when Init or Advise throws, so the lock is not left held.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnDatabaseChangedEventEventHandler param0</param>
        public void remove_OnDatabaseChangedEvent([In] _IiTunesEvents_OnDatabaseChangedEventEventHandler param0) {
            // Takes the same lock as the add methods.
            Monitor.Enter(this);
            try {
                // A null list means no handler is registered at all, and the call then does
                // nothing.
                if (this.m_aEventSinkHelpers != null) {
                    // The count is taken before any removal. The loop breaks right after removing,
                    // so the shrunken list is never indexed with the old count.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++) {
                        _IiTunesEvents_SinkHelper sinkHelper = (_IiTunesEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Delegate Equals compares target and method, so a separately created but
                        // equal delegate still matches. Sinks for other events have a null field
                        // here and are skipped.
                        if (sinkHelper.m_OnDatabaseChangedEventDelegate != null && sinkHelper.m_OnDatabaseChangedEventDelegate.Equals(param0)) {
                            // The sink leaves the list before Unadvise runs, so if Unadvise
                            // throws, the sink is already gone from the list.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count is the size before removal. With one sink, count is 1 and the
                            // list is now empty, so the connection point is released and both
                            // fields are reset, and the next add calls Init. With three sinks,
                            // count is 3 and the point stays.
                            if (count <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Removes only the first match, so a handler added twice needs two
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
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnPlayerPlayEventEventHandler param0</param>
        public void add_OnPlayerPlayEvent([In] _IiTunesEvents_OnPlayerPlayEventEventHandler param0) {
            // Same sequence as the database-changed add: lock, lazy Init, then a new sink advised
            // for this one handler.
            Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint == null) {
                    // Shares the single connection point and sink list with every other event's
                    // handlers.
                    Init();
                }
                _IiTunesEvents_SinkHelper sinkHelper = new _IiTunesEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the play field is set on this sink.
                sinkHelper.m_OnPlayerPlayEventDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnPlayerPlayEventEventHandler param0</param>
        public void remove_OnPlayerPlayEvent([In] _IiTunesEvents_OnPlayerPlayEventEventHandler param0) {
            // Mirrors the database-changed remove, matching on the play field instead.
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++) {
                        _IiTunesEvents_SinkHelper sinkHelper = (_IiTunesEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Sinks holding other events' handlers have null here and never match.
                        if (sinkHelper.m_OnPlayerPlayEventDelegate != null && sinkHelper.m_OnPlayerPlayEventDelegate.Equals(param0)) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Releases the point only when this was the last sink of any event,
                            // not just the last play handler.
                            if (count <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnPlayerStopEventEventHandler param0</param>
        public void add_OnPlayerStopEvent([In] _IiTunesEvents_OnPlayerStopEventEventHandler param0) {
            // Same lock and lazy setup as the other add methods.
            Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint == null) {
                    Init();
                }
                _IiTunesEvents_SinkHelper sinkHelper = new _IiTunesEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the stop field is set, so this sink reacts to the stop notification alone.
                sinkHelper.m_OnPlayerStopEventDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnPlayerStopEventEventHandler param0</param>
        public void remove_OnPlayerStopEvent([In] _IiTunesEvents_OnPlayerStopEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++) {
                        _IiTunesEvents_SinkHelper sinkHelper = (_IiTunesEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Matches only sinks created for a stop handler.
                        if (sinkHelper.m_OnPlayerStopEventDelegate != null && sinkHelper.m_OnPlayerStopEventDelegate.Equals(param0)) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // As in the other removes, a count of 1 before removal means no sinks
                            // remain for any event.
                            if (count <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnPlayerPlayingTrackChangedEventEventHandler param0</param>
        public void add_OnPlayerPlayingTrackChangedEvent([In] _IiTunesEvents_OnPlayerPlayingTrackChangedEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                // Runs Init only if no connection point is held yet.
                if (this.m_ConnectionPoint == null) {
                    Init();
                }
                _IiTunesEvents_SinkHelper sinkHelper = new _IiTunesEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the track-changed field is set on this sink.
                sinkHelper.m_OnPlayerPlayingTrackChangedEventDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnPlayerPlayingTrackChangedEventEventHandler param0</param>
        public void remove_OnPlayerPlayingTrackChangedEvent([In] _IiTunesEvents_OnPlayerPlayingTrackChangedEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++) {
                        _IiTunesEvents_SinkHelper sinkHelper = (_IiTunesEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Equality match on the track-changed field; the first equal delegate
                        // wins.
                        if (sinkHelper.m_OnPlayerPlayingTrackChangedEventDelegate != null && sinkHelper.m_OnPlayerPlayingTrackChangedEventDelegate.Equals(param0)) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Tears down the shared connection point only when no sinks remain.
                            if (count <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnUserInterfaceEnabledEventEventHandler param0</param>
        public void add_OnUserInterfaceEnabledEvent([In] _IiTunesEvents_OnUserInterfaceEnabledEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                // Lock first, so Init and Advise cannot interleave with a concurrent remove.
                if (this.m_ConnectionPoint == null) {
                    Init();
                }
                _IiTunesEvents_SinkHelper sinkHelper = new _IiTunesEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the user-interface-enabled field is set.
                sinkHelper.m_OnUserInterfaceEnabledEventDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnUserInterfaceEnabledEventEventHandler param0</param>
        public void remove_OnUserInterfaceEnabledEvent([In] _IiTunesEvents_OnUserInterfaceEnabledEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++) {
                        _IiTunesEvents_SinkHelper sinkHelper = (_IiTunesEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Matches only sinks whose user-interface-enabled field holds an equal
                        // delegate.
                        if (sinkHelper.m_OnUserInterfaceEnabledEventDelegate != null && sinkHelper.m_OnUserInterfaceEnabledEventDelegate.Equals(param0)) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnCOMCallsDisabledEventEventHandler param0</param>
        public void add_OnCOMCallsDisabledEvent([In] _IiTunesEvents_OnCOMCallsDisabledEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                // Lazy setup shared with every other add.
                if (this.m_ConnectionPoint == null) {
                    Init();
                }
                _IiTunesEvents_SinkHelper sinkHelper = new _IiTunesEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the COM-calls-disabled field is set.
                sinkHelper.m_OnCOMCallsDisabledEventDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnCOMCallsDisabledEventEventHandler param0</param>
        public void remove_OnCOMCallsDisabledEvent([In] _IiTunesEvents_OnCOMCallsDisabledEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++) {
                        _IiTunesEvents_SinkHelper sinkHelper = (_IiTunesEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Matches only sinks holding an equal COM-calls-disabled handler.
                        if (sinkHelper.m_OnCOMCallsDisabledEventDelegate != null && sinkHelper.m_OnCOMCallsDisabledEventDelegate.Equals(param0)) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Last sink of any kind gone: release the point and reset both fields.
                            if (count <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnCOMCallsEnabledEventEventHandler param0</param>
        public void add_OnCOMCallsEnabledEvent([In] _IiTunesEvents_OnCOMCallsEnabledEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                // Same lazy Init as the other add methods.
                if (this.m_ConnectionPoint == null) {
                    Init();
                }
                _IiTunesEvents_SinkHelper sinkHelper = new _IiTunesEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the COM-calls-enabled field is set.
                sinkHelper.m_OnCOMCallsEnabledEventDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnCOMCallsEnabledEventEventHandler param0</param>
        public void remove_OnCOMCallsEnabledEvent([In] _IiTunesEvents_OnCOMCallsEnabledEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++) {
                        _IiTunesEvents_SinkHelper sinkHelper = (_IiTunesEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Equality match on the COM-calls-enabled field.
                        if (sinkHelper.m_OnCOMCallsEnabledEventDelegate != null && sinkHelper.m_OnCOMCallsEnabledEventDelegate.Equals(param0)) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops at the first match, leaving any duplicate registration in
                            // place.
                            break;
                        }
                    }
                }
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnQuittingEventEventHandler param0</param>
        public void add_OnQuittingEvent([In] _IiTunesEvents_OnQuittingEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                // Runs Init when no connection point is held.
                if (this.m_ConnectionPoint == null) {
                    Init();
                }
                _IiTunesEvents_SinkHelper sinkHelper = new _IiTunesEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the quitting field is set.
                sinkHelper.m_OnQuittingEventDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnQuittingEventEventHandler param0</param>
        public void remove_OnQuittingEvent([In] _IiTunesEvents_OnQuittingEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++) {
                        _IiTunesEvents_SinkHelper sinkHelper = (_IiTunesEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Matches only sinks holding an equal quitting handler.
                        if (sinkHelper.m_OnQuittingEventDelegate != null && sinkHelper.m_OnQuittingEventDelegate.Equals(param0)) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Release happens only when the removed sink was the last one in the
                            // shared list.
                            if (count <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnAboutToPromptUserToQuitEventEventHandler param0</param>
        public void add_OnAboutToPromptUserToQuitEvent([In] _IiTunesEvents_OnAboutToPromptUserToQuitEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                // Same lazy setup as the other add methods.
                if (this.m_ConnectionPoint == null) {
                    Init();
                }
                _IiTunesEvents_SinkHelper sinkHelper = new _IiTunesEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the about-to-prompt field is set.
                sinkHelper.m_OnAboutToPromptUserToQuitEventDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnAboutToPromptUserToQuitEventEventHandler param0</param>
        public void remove_OnAboutToPromptUserToQuitEvent([In] _IiTunesEvents_OnAboutToPromptUserToQuitEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++) {
                        _IiTunesEvents_SinkHelper sinkHelper = (_IiTunesEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Equality match on the about-to-prompt field.
                        if (sinkHelper.m_OnAboutToPromptUserToQuitEventDelegate != null && sinkHelper.m_OnAboutToPromptUserToQuitEventDelegate.Equals(param0)) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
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
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnSoundVolumeChangedEventEventHandler param0</param>
        public void add_OnSoundVolumeChangedEvent([In] _IiTunesEvents_OnSoundVolumeChangedEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                // Runs Init if the point was never found or was released by the last remove.
                if (this.m_ConnectionPoint == null) {
                    Init();
                }
                _IiTunesEvents_SinkHelper sinkHelper = new _IiTunesEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the volume field is set.
                sinkHelper.m_OnSoundVolumeChangedEventDelegate = param0;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            } finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Interface _IiTunesEvents_Event
        /// </summary>
        /// <param name="param0">[In] _IiTunesEvents_OnSoundVolumeChangedEventEventHandler param0</param>
        public void remove_OnSoundVolumeChangedEvent([In] _IiTunesEvents_OnSoundVolumeChangedEventEventHandler param0) {
            Monitor.Enter(this);
            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++) {
                        _IiTunesEvents_SinkHelper sinkHelper = (_IiTunesEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Matches only sinks holding an equal volume handler.
                        if (sinkHelper.m_OnSoundVolumeChangedEventDelegate != null && sinkHelper.m_OnSoundVolumeChangedEventDelegate.Equals(param0)) {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Releases the shared point only when no sinks of any event remain.
                            if (count <= 1) {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops at the first match.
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
