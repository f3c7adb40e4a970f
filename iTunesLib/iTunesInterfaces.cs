#pragma warning disable 0465
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace iTunesLib {
    /// <summary>
    /// Why the player stopped taking COM calls, as OnCOMCallsDisabledEvent passes it
    /// </summary>
    public enum ITCOMDisabledReason {
        ITCOMDisabledReasonOther = 0,
        ITCOMDisabledReasonDialog = 1,
        ITCOMDisabledReasonQuitting = 2,
    }

    /// <summary>
    /// Interface _IiTunesEvents: the player's outgoing interface. The player finds its sinks by
    /// this Guid.
    /// </summary>
    [Guid("5846EB78-317E-4B6F-B0C3-11EE8C8FEEF2")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IiTunesEvents {
        void OnDatabaseChangedEvent([In] object param0, [In] object param1);
        void OnPlayerPlayEvent([In] object param0);
        void OnPlayerStopEvent([In] object param0);
        void OnPlayerPlayingTrackChangedEvent([In] object param0);
        void OnUserInterfaceEnabledEvent();
        void OnCOMCallsDisabledEvent([In] ITCOMDisabledReason param0);
        void OnCOMCallsEnabledEvent();
        void OnQuittingEvent();
        void OnAboutToPromptUserToQuitEvent();
        void OnSoundVolumeChangedEvent([In] int param0);
    }

    /// <summary>
    /// Interface _IITConvertOperationStatusEvents: the conversion-status object's outgoing
    /// interface. The object finds its sinks by this Guid.
    /// </summary>
    [Guid("5C47A705-8E8A-45A1-9EED-71C993F0BF60")]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IITConvertOperationStatusEvents {
        void OnConvertOperationStatusChangedEvent([In] string param0, [In] int param1, [In] int param2);
        void OnConvertOperationCompleteEvent();
    }

    internal sealed partial class _IiTunesEvents_EventProvider {
        /// <summary>
        /// Called by Dispose. Under the provider lock, every listed helper is unadvised and the
        /// connection point released. No exception leaves it.
        /// </summary>
        private void Finalize() {
            Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint != null) {
                    foreach (_IiTunesEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers) {
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            } catch (Exception) {
            } finally {
                Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _IITConvertOperationStatusEvents_EventProvider {
        /// <summary>
        /// Called by Dispose. Under the provider lock, every listed helper is unadvised and the
        /// connection point released. No exception leaves it.
        /// </summary>
        private void Finalize() {
            Monitor.Enter(this);
            try {
                if (this.m_ConnectionPoint != null) {
                    foreach (_IITConvertOperationStatusEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers) {
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            } catch (Exception) {
            } finally {
                Monitor.Exit(this);
            }
        }
    }
}
