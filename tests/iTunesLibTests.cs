/*
 * Checks the player and conversion-status event providers against ComServer. Handlers added
 * through Events append strings to calls, events are fired with Fire, and the asserts compare
 * calls in firing order. The same check runs again after remove_ and Dispose. A new instance per
 * xUnit test keeps calls separate between tests.
 */
using System;
using System.Collections.Generic;
using iTunesLib;
using Stubs;
using Xunit;

public class iTunesLibTests
{
    private readonly List<string> calls = new List<string>();

    /// <summary>
    /// Fires all ten player events in the order the interface declares them, each with its own
    /// argument, so every handler's entry can be told apart.
    /// </summary>
    private void FireAllPlayerEvents(ComServer player)
    {
        player.Fire<_IiTunesEvents>(s => s.OnDatabaseChangedEvent("deleted", "changed"));
        player.Fire<_IiTunesEvents>(s => s.OnPlayerPlayEvent("track 1"));
        player.Fire<_IiTunesEvents>(s => s.OnPlayerStopEvent("track 2"));
        player.Fire<_IiTunesEvents>(s => s.OnPlayerPlayingTrackChangedEvent("track 3"));
        player.Fire<_IiTunesEvents>(s => s.OnUserInterfaceEnabledEvent());
        player.Fire<_IiTunesEvents>(s => s.OnCOMCallsDisabledEvent(ITCOMDisabledReason.ITCOMDisabledReasonDialog));
        player.Fire<_IiTunesEvents>(s => s.OnCOMCallsEnabledEvent());
        player.Fire<_IiTunesEvents>(s => s.OnQuittingEvent());
        player.Fire<_IiTunesEvents>(s => s.OnAboutToPromptUserToQuitEvent());
        player.Fire<_IiTunesEvents>(s => s.OnSoundVolumeChangedEvent(42));
    }

    [Fact]
    public void PlayerEventsReachTheirHandlersUntilRemovedOrDisposed()
    {
        ComServer player = new ComServer();
        _IiTunesEvents_Event events = player.Events<_IiTunesEvents_Event>();
        // Kept so that remove_ can later be given the same delegate.
        _IiTunesEvents_OnPlayerPlayEventEventHandler play = t => calls.Add("play " + t);
        events.add_OnDatabaseChangedEvent((d, c) => calls.Add("database " + d + " " + c));
        events.add_OnPlayerPlayEvent(play);
        events.add_OnPlayerStopEvent(t => calls.Add("stop " + t));
        events.add_OnPlayerPlayingTrackChangedEvent(t => calls.Add("track changed " + t));
        events.add_OnUserInterfaceEnabledEvent(() => calls.Add("interface enabled"));
        events.add_OnCOMCallsDisabledEvent(r => calls.Add("calls disabled " + r));
        events.add_OnCOMCallsEnabledEvent(() => calls.Add("calls enabled"));
        events.add_OnQuittingEvent(() => calls.Add("quitting"));
        events.add_OnAboutToPromptUserToQuitEvent(() => calls.Add("about to prompt"));
        events.add_OnSoundVolumeChangedEvent(v => calls.Add("volume " + v));

        FireAllPlayerEvents(player);
        // The enum argument prints by name through string concatenation, giving
        // ITCOMDisabledReasonDialog.
        Assert.Equal(new[] { "database deleted changed", "play track 1", "stop track 2", "track changed track 3",
            "interface enabled", "calls disabled ITCOMDisabledReasonDialog", "calls enabled", "quitting",
            "about to prompt", "volume 42" }, calls);

        calls.Clear();
        events.remove_OnPlayerPlayEvent(play);
        FireAllPlayerEvents(player);
        // Ten events fire and only OnPlayerPlayEvent lost its handler, so nine entries remain.
        Assert.Equal(9, calls.Count);
        Assert.DoesNotContain("play track 1", calls);

        calls.Clear();
        ((IDisposable)events).Dispose();
        // Dispose unadvises the nine remaining sinks, so no event reaches a handler.
        FireAllPlayerEvents(player);
        Assert.Empty(calls);
    }

    [Fact]
    public void ConversionStatusEventsReachTheirHandlersUntilDisposed()
    {
        ComServer status = new ComServer();
        _IITConvertOperationStatusEvents_Event events = status.Events<_IITConvertOperationStatusEvents_Event>();
        _IITConvertOperationStatusEvents_OnConvertOperationCompleteEventEventHandler complete = () => calls.Add("complete");
        events.add_OnConvertOperationStatusChangedEvent((name, done, total) => calls.Add(name + " " + done + "/" + total));
        events.add_OnConvertOperationCompleteEvent(complete);

        status.Fire<_IITConvertOperationStatusEvents>(s => s.OnConvertOperationStatusChangedEvent("Song.aiff", 3, 10));
        status.Fire<_IITConvertOperationStatusEvents>(s => s.OnConvertOperationCompleteEvent());
        Assert.Equal(new[] { "Song.aiff 3/10", "complete" }, calls);

        // One handler is removed first and Dispose drops the other. Neither runs in the second
        // round, so calls keeps its two entries.
        events.remove_OnConvertOperationCompleteEvent(complete);
        ((IDisposable)events).Dispose();
        status.Fire<_IITConvertOperationStatusEvents>(s => s.OnConvertOperationStatusChangedEvent("Song.aiff", 10, 10));
        status.Fire<_IITConvertOperationStatusEvents>(s => s.OnConvertOperationCompleteEvent());
        Assert.Equal(2, calls.Count);
    }

    [Fact]
    public void EachAddAdvisesOneSinkAndEachRemoveDropsOneMatchingSink()
    {
        ComServer player = new ComServer();
        _IiTunesEvents_Event events = player.Events<_IiTunesEvents_Event>();
        _IiTunesEvents_OnQuittingEventEventHandler quitting = () => calls.Add("quitting");
        // Removing before any add is a no-op and does not throw.
        events.remove_OnQuittingEvent(quitting);
        events.add_OnQuittingEvent(quitting);
        // The second add of the same delegate advises a second sink, so one firing runs it twice.
        events.add_OnQuittingEvent(quitting);

        // This lambda has the same body but is a different delegate, so nothing is removed.
        events.remove_OnQuittingEvent(() => calls.Add("quitting"));
        player.Fire<_IiTunesEvents>(s => s.OnQuittingEvent());
        Assert.Equal(new[] { "quitting", "quitting" }, calls);

        calls.Clear();
        // Removes one of the two sinks, after which the event runs the handler once.
        events.remove_OnQuittingEvent(quitting);
        player.Fire<_IiTunesEvents>(s => s.OnQuittingEvent());
        Assert.Equal(new[] { "quitting" }, calls);
        ((IDisposable)events).Dispose();
    }
}
