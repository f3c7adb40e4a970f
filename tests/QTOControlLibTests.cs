/*
 * Checks the QTO control and object event providers against ComServer. Handlers are added through
 * Events and events are fired with Fire, with each handler appending a string to calls. The
 * asserts compare calls in firing order, before and after remove_ and Dispose. xUnit builds a new
 * instance for each test, so calls starts empty every time.
 */
using System;
using System.Collections.Generic;
using QTOControlLib;
using QTOLibrary;
using Stubs;
using Xunit;

public class QTOControlLibTests
{
    private readonly List<string> calls = new List<string>();

    /// <summary>
    /// Fires all seven control events in interface order. It returns the flag that a QTEvent
    /// handler may have set through ref.
    /// </summary>
    private bool FireAllControlEvents(ComServer control)
    {
        bool cancel = false;
        control.Fire<_IQTControlEvents>(s => s.QTEvent(1, 2, 3, new QTEventObject(), ref cancel));
        control.Fire<_IQTControlEvents>(s => s.SizeChanged(640, 480));
        control.Fire<_IQTControlEvents>(s => s.Error(7, -50));
        control.Fire<_IQTControlEvents>(s => s.StatusUpdate(4, 5, "loading"));
        control.Fire<_IQTControlEvents>(s => s.MouseDown(1, 0, 10, 20));
        control.Fire<_IQTControlEvents>(s => s.MouseUp(1, 0, 11, 21));
        control.Fire<_IQTControlEvents>(s => s.MouseMove(0, 0, 12, 22));
        return cancel;
    }

    [Fact]
    public void ControlEventsReachTheirHandlersAndHandTheFlagBack()
    {
        ComServer control = new ComServer();
        _IQTControlEvents_Event events = control.Events<_IQTControlEvents_Event>();
        _IQTControlEvents_MouseMoveEventHandler mouseMove = (b, s, x, y) => calls.Add("move " + x + "," + y);
        // Parameter types are spelled out because the lambda has a ref parameter. It records a, b
        // and c with no separators and sets cancel, so 1, 2, 3 gives "qt 123True".
        events.add_QTEvent((int a, int b, int c, QTEventObject o, ref bool cancel) => { calls.Add("qt " + a + b + c + (o != null)); cancel = true; });
        events.add_SizeChanged((w, h) => calls.Add("size " + w + "x" + h));
        events.add_Error((a, e) => calls.Add("error " + a + " " + e));
        events.add_StatusUpdate((a, s, text) => calls.Add("status " + a + " " + s + " " + text));
        // b and s are joined without a space, so button 1 and shift 0 give "down 10 10,20".
        events.add_MouseDown((b, s, x, y) => calls.Add("down " + b + s + " " + x + "," + y));
        events.add_MouseUp((b, s, x, y) => calls.Add("up " + b + s + " " + x + "," + y));
        events.add_MouseMove(mouseMove);

        Assert.True(FireAllControlEvents(control));
        Assert.Equal(new[] { "qt 123True", "size 640x480", "error 7 -50", "status 4 5 loading",
            "down 10 10,20", "up 10 11,21", "move 12,22" }, calls);

        calls.Clear();
        events.remove_MouseMove(mouseMove);
        FireAllControlEvents(control);
        // Six of the seven events still reach a handler; only MouseMove lost its sink.
        Assert.Equal(6, calls.Count);
        Assert.DoesNotContain("move 12,22", calls);

        calls.Clear();
        ((IDisposable)events).Dispose();
        // With every sink unadvised, no handler sets the flag, so it stays false and calls stays
        // empty.
        Assert.False(FireAllControlEvents(control));
        Assert.Empty(calls);
    }

    [Fact]
    public void ObjectEventsReachTheirHandlersAndHandTheFlagBack()
    {
        ComServer movie = new ComServer();
        _IQTObjectEvents_Event events = movie.Events<_IQTObjectEvents_Event>();
        _IQTObjectEvents_ErrorEventHandler error = e => calls.Add("error " + e);
        events.add_QTEvent((int a, int b, int c, QTEventObject o, ref bool cancel) => { calls.Add("qt " + a + b + c); cancel = true; });
        events.add_Error(error);

        bool flag = false;
        movie.Fire<_IQTObjectEvents>(s => s.QTEvent(4, 5, 6, new QTEventObject(), ref flag));
        movie.Fire<_IQTObjectEvents>(s => s.Error(-43));
        Assert.True(flag);
        Assert.Equal(new[] { "qt 456", "error -43" }, calls);

        events.remove_Error(error);
        ((IDisposable)events).Dispose();
        flag = false;
        movie.Fire<_IQTObjectEvents>(s => s.QTEvent(4, 5, 6, new QTEventObject(), ref flag));
        movie.Fire<_IQTObjectEvents>(s => s.Error(-43));
        Assert.False(flag);
        // Neither handler runs after Dispose, so flag stays false and the two entries from the
        // first round are all that remain.
        Assert.Equal(2, calls.Count);
    }

    [Fact]
    public void EachAddAdvisesOneSinkAndEachRemoveDropsOneMatchingSink()
    {
        ComServer movie = new ComServer();
        _IQTObjectEvents_Event events = movie.Events<_IQTObjectEvents_Event>();
        _IQTObjectEvents_ErrorEventHandler error = e => calls.Add("error " + e);
        // Removing a delegate that was never added does nothing.
        events.remove_Error(error);
        events.add_Error(error);
        // Adding the same delegate twice advises two sinks, so one Error reaches it twice.
        events.add_Error(error);
        // A new lambda with the same body is a different delegate, so this removes nothing.
        events.remove_Error(e => calls.Add("error " + e));
        movie.Fire<_IQTObjectEvents>(s => s.Error(1));
        Assert.Equal(new[] { "error 1", "error 1" }, calls);

        calls.Clear();
        // Removes one of the two sinks, leaving one call per event.
        events.remove_Error(error);
        movie.Fire<_IQTObjectEvents>(s => s.Error(2));
        Assert.Equal(new[] { "error 2" }, calls);
        ((IDisposable)events).Dispose();
    }
}
