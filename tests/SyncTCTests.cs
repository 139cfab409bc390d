/*
 * Runs the UDP timecode sync nodes, the LTC display and the automation editor frame by frame in
 * one process. The UDP tests use a random port range per test and run the sending and receiving
 * nodes in the same loop with 20 ms sleeps. They start sending only from frame 40, then on every
 * tenth frame, and stop when the value arrives or the frame limit is reached. Nodes are disposed
 * in finally, so their sockets are released even when the loop throws. The settings test also
 * reads the receiver's flags back from the XML file it saved.
 */
using System;
using System.IO;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Windows.Forms;
using _Tilda_Core_.VL.Tilda;
using _Tilda_SyncTC_.Main;
using _Tilda_SyncTC_.VVVV;
using VL.Core;
using Xunit;

// UDP timecode sync and the automation editor (_Tilda_SyncTC_, _Tilda_Automation_).
// All UDP goes to 127.0.0.1 only, never to the patch's default broadcast address.
public class SyncTCTests
{
    const string Target = "127.0.0.1";
    static readonly Random random = new Random();

    static NodeContext Ctx(uint id) => NodeContext.Default.CreateSubContext(id);

    /// <summary>
    /// Random.Next(4000) returns 0 to 3999, so ports run from 24000 to 27999; tests that need more
    /// channels take the next one or two ports, up to 28001.
    /// </summary>
    static int FreePort() => 24000 + random.Next(4000);

    [Fact]
    public void TwoInstancesExchangeAnIntegerOverUdp()
    {
        var port = FreePort();
        // Each OnNext on this subject is a value for the sending instance to transmit.
        var values = new Subject<int>();
        // An observable that never emits, used for the inputs that must stay silent.
        var none = Observable.Never<int>();
        var sender = UDPSendReceiveInteger_UctuZwePTmcOL353Kgr2sI.Create(Ctx(10));
        var receiver = UDPSendReceiveInteger_UctuZwePTmcOL353Kgr2sI.Create(Ctx(11));
        var received = false;
        int result = 0;
        try
        {
            for (var frame = 0; frame < 200 && !received; frame++)
            {
                // The two instances differ only in the first and sixth arguments and in which
                // observable carries values; both use the same target and port.
                sender = sender.Update(true, Target, port, values, none, false, out _, out _);
                receiver = receiver.Update(false, Target, port, none, none, true, out result, out var onData);
                // With 20 ms sleeps, frame 40 comes after about 800 ms, and the value is then sent
                // again on frames 50, 60 and so on.
                if (frame >= 40 && frame % 10 == 0) // after the sender's half-second start delay
                    values.OnNext(4321);
                // Both the data flag and the value 4321 are required, and the |= keeps the result
                // true once it is set, which ends the loop.
                received |= onData && result == 4321;
                Thread.Sleep(20);
            }
        }
        finally
        {
            ((IDisposable)sender).Dispose();
            ((IDisposable)receiver).Dispose();
        }
        Assert.True(received, "no datagram with 4321 arrived, last result " + result);
    }

    [Fact]
    public void ATimecodeSetOnOneTimelineIsAppliedOnTheOtherAndTheSettingsAreSaved()
    {
        // A fresh GUID in the directory name keeps the settings files of different runs apart.
        var dir = Path.Combine(Path.GetTempPath(), "tilda-synctc-" + Guid.NewGuid());
        Directory.CreateDirectory(dir);
        var fileA = new VL.Lib.IO.Path(Path.Combine(dir, "a.xml"));
        var fileB = new VL.Lib.IO.Path(Path.Combine(dir, "b.xml"));
        // The play, timecode and deck channels use three consecutive ports, for example 25000,
        // 25001 and 25002.
        int portPlay = FreePort(), portTC = portPlay + 1, portDeck = portPlay + 2;

        var a = SyncTCOnUserInteraction_TZRsT6qOHarPLqMqK9a76U.Create(Ctx(20));
        var b = SyncTCOnUserInteraction_TZRsT6qOHarPLqMqK9a76U.Create(Ctx(21));
        a.TCSettings.SetSending(true);   // A only sends, B only receives: both bind the same ports here
        b.TCSettings.SetReceiving(true);
        var factory = new VLFactory(); // the program's factory, with SyncTC's serializer registered
        // The registration lets the Deserialize call at the end read SyncTCSettings_C back from
        // B's file.
        _Tilda_SyncTC_.Main._Operations_.RegisterServices(factory);
        var timelineA = TildaTimeline_C.__Create__(Ctx(22));
        var timelineB = TildaTimeline_C.__Create__(Ctx(23));
        var applied = false;
        // Keeps the plugin that B reported on its last frame for the lookup after the loop.
        SyncTCSettings_C pluginB = null;
        try
        {
            for (var frame = 0; frame < 200 && !applied; frame++)
            {
                a = a.Update(timelineA, Target, portPlay, portTC, fileA, portDeck, 0, out _, out _, out _);
                b = b.Update(timelineB, Target, portPlay, portTC, fileB, portDeck, 0, out _, out pluginB, out _);
                if (frame >= 40 && frame % 10 == 0) // after the senders' half-second start delay
                    timelineA.SetTC(1234, true);
                timelineB.GetTC(out var tc);
                applied = tc == 1234;
                Thread.Sleep(20);
            }
        }
        finally
        {
            // Both nodes are disposed before the assertions, so their ports are released even if a
            // check fails.
            a.Dispose();
            b.Dispose();
        }
        Assert.True(applied);

        // The editor finds B's settings among its plugins (GetSyncTCPlugin) with Receiving on.
        _Tilda_GUI_.VL.Tilda.GetSyncTCPlugin_HUppiHR45QZOTjDEHiQ2n1.Create(Ctx(24)).Update(new object[] { "other plugin", pluginB }, out var found, out var isFound);
        // The lookup list puts a plain string before pluginB, so success means the entry that is
        // not a plugin was passed over.
        Assert.True(isFound);
        found.Split(out _, out var receivingFound);
        Assert.True(receivingFound);

        // B's flags went to its settings file through SyncTCSettingsSerializer_C and read back equal.
        var loaded = VL.Core.Serialization.Deserialize<SyncTCSettings_C>(factory, System.Xml.Linq.XDocument.Load(fileB).Root);
        // Split gives the sending flag and then the receiving flag; B was set to receive only.
        loaded.Split(out var sending, out var receiving);
        Assert.False(sending);
        Assert.True(receiving);
    }

    [Fact]
    public void TheLtcDisplayShowsTheTimecodeItIsGiven()
    {
        var node = LTCDisplay_CTgh7FNks61LoCTc4frUyI.Create(Ctx(30));
        // The timecode text must come out unchanged as the plugin's LTC property.
        node.Update("01:02:03:04", out var plugin);
        Assert.Equal("01:02:03:04", plugin.LTC);
        ((ITildaPlugin_I)plugin).Draw(out var layer);
        Assert.NotNull(layer);
    }

    [Fact]
    public void TheAutomationEditorRunsInItsOwnSkiaWindow()
    {
        var automation = _Tilda_Automation_.VVVV.Tilda.Automation_TSttkfeJHQSN5gkEF54G9o.Create(Ctx(40));
        try
        {
            // Five updates with DoEvents after each give the automation node time to create and
            // show its window.
            for (var frame = 0; frame < 5; frame++)
            {
                automation = automation.Update();
                Application.DoEvents();
                Thread.Sleep(20);
            }
            automation.__slot_RJKsnhQTLdKNoRSTX22Hjz.GetForm(out var window);
            Assert.NotNull(window);
            Assert.True(window.Visible);
        }
        finally
        {
            ((IDisposable)automation).Dispose();
        }
    }

    [Fact]
    public void PlayPressedOnceInOneEditorPlaysTheOtherTimeline()
    {
        // Only two ports are drawn; the update calls below pass portPlay again in the argument
        // where the settings test passed portDeck.
        int portPlay = FreePort(), portTC = portPlay + 1;
        var a = SyncTCOnUserInteraction_TZRsT6qOHarPLqMqK9a76U.Create(Ctx(50));
        var b = SyncTCOnUserInteraction_TZRsT6qOHarPLqMqK9a76U.Create(Ctx(51));
        a.TCSettings.SetSending(true);
        b.TCSettings.SetReceiving(true);
        var dir = Path.Combine(Path.GetTempPath(), "tilda-synctc-" + Guid.NewGuid());
        Directory.CreateDirectory(dir);
        var timelineA = TildaTimeline_C.__Create__(Ctx(52));
        var timelineB = TildaTimeline_C.__Create__(Ctx(53));
        var editor = _Tilda_GUI_.VL.Tilda.Editor_R.Create(Ctx(54));
        var playState = 0;
        try
        {
            // 150 frames at 20 ms each allow about 3 s for B to start playing.
            for (var frame = 0; frame < 150 && playState != 1; frame++)
            {
                // A new Path to the same file is built every frame; pluginA is needed below to
                // pass the editor to A.
                a = a.Update(timelineA, Target, portPlay, portTC, new VL.Lib.IO.Path(Path.Combine(dir, "a.xml")), portPlay, 0, out _, out var pluginA, out _);
                b = b.Update(timelineB, Target, portPlay, portTC, new VL.Lib.IO.Path(Path.Combine(dir, "b.xml")), portPlay, 0, out _, out _, out _);
                if (frame == 40) // space, once, after the senders' half-second start delay
                    editor = editor.SetPlayState(1);
                ((ITildaPlugin_I)pluginA).SetEditorReference(editor); // as the editor hands itself to its plugins each frame
                // The loop ends as soon as B's timeline reports play state 1.
                timelineB.GetPlayState(out playState);
                Thread.Sleep(20);
            }
        }
        finally
        {
            a.Dispose();
            b.Dispose();
        }
        Assert.Equal(1, playState);
    }
}
