/*
 * Exercises each piece once from Main. It builds a pipe device, saves its registry name and reads
 * it back, and starts the sound applet. Then, for each of four event interfaces, it creates a
 * ComServer, gets the provider through Events, adds handlers and fires events with Fire, printing
 * what each handler received. Every handler reports through Show, which bumps the shared received
 * counter. ShowNoneAfter zeroes that counter and fires again after a remove_ or Dispose, so the
 * printed count shows whether any sink was left.
 */
using System;
using System.Diagnostics;
using iTunesLib;
using Microsoft.Win32;
using QTOControlLib;
using QTOLibrary;
using RenreNia;
using Stubs;

// Runs each job once on made-up input, with the stand-ins in stubs/, and prints what came back.
class Program
{
    /// <summary>
    /// Counts handler calls since ShowNoneAfter last reset it; every handler here shares it.
    /// </summary>
    static int received;

    static void Show(string call)
    {
        received++;
        Console.WriteLine("  received " + call);
    }

    /// <summary>
    /// Serves both the control's and the object's QTEvent, whose delegates have the same signature.
    /// Setting cancel writes through the ref to the variable the firing lambda passed, so the flag
    /// printed afterwards reads True.
    /// </summary>
    static void QTEvent(int eventClass, int eventId, int phase, QTEventObject eventObject, ref bool cancel)
    {
        Show("QTEvent " + eventClass + " " + eventId + " " + phase + ", setting the flag");
        cancel = true;
    }

    /// <summary>
    /// Meant to print 0, because fire runs only after the handlers it targets were removed or their
    /// provider disposed.
    /// </summary>
    static void ShowNoneAfter(string what, Action fire)
    {
        received = 0;
        fire();
        Console.WriteLine("  calls after {0}: {1}", what, received);
    }

    static void Main()
    {
        // For true and 26, the tests expect a stereo remote-network device with WaveId 126, one
        // pair and IsPipeDevice set.
        DeviceInfo device = DSound.GetPipeDevice(true, 26);
        Console.WriteLine("Streamer device: Id {0}, WaveId {1}, Name {2}, Speakers {3}, NumberOfPair {4}, FormFactor {5}, IsPipeDevice {6}",
            device.Id, device.WaveId, device.Name, device.Speakers, device.NumberOfPair, device.FormFactor, device.IsPipeDevice);

        // The tests show the name is written only for pipe devices. It goes in as value Name under
        // a LocalMachine key ending in the Id in braced "B" format, which the next line reads
        // back.
        device.SaveToRegistry("Kitchen speakers");
        RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Galravio Controls\Devices\Audio\" + device.Id.ToString("B"));
        Console.WriteLine("Device name read back from the registry: {0}", key.GetValue("Name"));

        // The tests show null when the applet cannot be started from the current directory.
        // Otherwise WaitForExit holds Main until the applet closes.
        Process applet = DSound.LaunchSoundControlPanelApplet();
        Console.WriteLine("Sound control panel applet started: {0}", applet != null);
        if (applet != null)
        {
            applet.WaitForExit();
        }

        Console.WriteLine("Player events:");
        ComServer player = new ComServer();
        // Events returns one provider per event interface type for this server, creating it on the
        // first call.
        _IiTunesEvents_Event playerEvents = player.Events<_IiTunesEvents_Event>();
        // Kept in a variable because remove_ needs the same delegate; a second lambda with the
        // same body would not match.
        _IiTunesEvents_OnPlayerPlayEventEventHandler play = track => Show("play " + track);
        playerEvents.add_OnPlayerPlayEvent(play);
        playerEvents.add_OnDatabaseChangedEvent((deleted, changed) => Show("database changed " + deleted + ", " + changed));
        playerEvents.add_OnCOMCallsDisabledEvent(reason => Show("COM calls disabled " + reason));
        playerEvents.add_OnSoundVolumeChangedEvent(volume => Show("volume " + volume));
        // Held as an Action so the same four events can be fired again after Dispose.
        Action firePlayer = () =>
        {
            player.Fire<_IiTunesEvents>(s => s.OnPlayerPlayEvent("Track 7"));
            player.Fire<_IiTunesEvents>(s => s.OnDatabaseChangedEvent("no deletions", "playlist 3"));
            player.Fire<_IiTunesEvents>(s => s.OnCOMCallsDisabledEvent(ITCOMDisabledReason.ITCOMDisabledReasonDialog));
            player.Fire<_IiTunesEvents>(s => s.OnSoundVolumeChangedEvent(65));
        };
        firePlayer();
        playerEvents.remove_OnPlayerPlayEvent(play);
        // Only the removed event is fired, so the three handlers still advised add nothing to the
        // count.
        ShowNoneAfter("removing play", () => player.Fire<_IiTunesEvents>(s => s.OnPlayerPlayEvent("Track 8")));
        ((IDisposable)playerEvents).Dispose();
        // Dispose unadvises every sink still on the connection point, so none of the four events
        // reaches a handler.
        ShowNoneAfter("Dispose", firePlayer);

        Console.WriteLine("Conversion status events:");
        ComServer conversion = new ComServer();
        _IITConvertOperationStatusEvents_Event statusEvents = conversion.Events<_IITConvertOperationStatusEvents_Event>();
        statusEvents.add_OnConvertOperationStatusChangedEvent((name, done, total) => Show("status " + name + " " + done + "/" + total));
        statusEvents.add_OnConvertOperationCompleteEvent(() => Show("complete"));
        Action fireConversion = () =>
        {
            conversion.Fire<_IITConvertOperationStatusEvents>(s => s.OnConvertOperationStatusChangedEvent("Song.aiff", 4, 12));
            conversion.Fire<_IITConvertOperationStatusEvents>(s => s.OnConvertOperationCompleteEvent());
        };
        fireConversion();
        ((IDisposable)statusEvents).Dispose();
        ShowNoneAfter("Dispose", fireConversion);

        Console.WriteLine("Control events:");
        ComServer control = new ComServer();
        _IQTControlEvents_Event controlEvents = control.Events<_IQTControlEvents_Event>();
        controlEvents.add_QTEvent(QTEvent);
        controlEvents.add_SizeChanged((width, height) => Show("size changed " + width + "x" + height));
        controlEvents.add_StatusUpdate((statusCode, statusType, text) => Show("status " + statusCode + " " + statusType + " " + text));
        controlEvents.add_MouseDown((button, shift, x, y) => Show("mouse down " + button + " at " + x + "," + y));
        // The lambda captures this local and passes the captured variable itself by ref, so
        // QTEvent's write shows on the line that prints the flag.
        bool controlFlag = false;
        control.Fire<_IQTControlEvents>(s => s.QTEvent(1, 2, 3, new QTEventObject(), ref controlFlag));
        control.Fire<_IQTControlEvents>(s => s.SizeChanged(640, 480));
        control.Fire<_IQTControlEvents>(s => s.StatusUpdate(0, 1, "playing"));
        control.Fire<_IQTControlEvents>(s => s.MouseDown(1, 0, 30, 40));
        Console.WriteLine("  flag back at the control: {0}", controlFlag);
        ((IDisposable)controlEvents).Dispose();

        Console.WriteLine("Object events:");
        ComServer movie = new ComServer();
        _IQTObjectEvents_Event objectEvents = movie.Events<_IQTObjectEvents_Event>();
        objectEvents.add_QTEvent(QTEvent);
        objectEvents.add_Error(error => Show("error " + error));
        bool objectFlag = false;
        movie.Fire<_IQTObjectEvents>(s => s.QTEvent(5, 6, 7, new QTEventObject(), ref objectFlag));
        movie.Fire<_IQTObjectEvents>(s => s.Error(-2010));
        Console.WriteLine("  flag back at the object: {0}", objectFlag);
        ((IDisposable)objectEvents).Dispose();
    }
}
