using System;
using System.IO;
using System.Linq;
using System.Threading;
using _Tilda_Core_.VL.Tilda;
using _Tilda_Sync_.VVVV.Tilda;
using StackExchange.Redis;
using VL.Core;
using Xenko.Core.Mathematics;
using Xunit;

// Redis sync (_Tilda_Sync_) on TClient, two timelines on the redis-server at 127.0.0.1:6379.
[Collection("Redis")]
public class SyncTests
{
    const string Host = "127.0.0.1";

    static NodeContext Ctx(uint id) => NodeContext.Default.CreateSubContext(id);

    /// <summary>
    /// A fresh GUID in the name gives each call, and so each Side, its own settings file.
    /// </summary>
    static VL.Lib.IO.Path TempFile(string name) =>
        new VL.Lib.IO.Path(Path.Combine(Path.GetTempPath(), "tilda-sync-" + Guid.NewGuid() + "-" + name));

    // One TimelineSync node with its timeline, run frame by frame like the editor does.
    sealed class Side : IDisposable
    {
        /// <summary>
        /// Update returns the node, so Frame stores the result back into this field.
        /// </summary>
        public TimelineSync Node = TimelineSync.Create(Ctx(50));
        public readonly TildaTimeline_C Timeline = TildaTimeline_C.__Create__(Ctx(51));
        public readonly VL.Lib.IO.Path File = TempFile("settings.xml");
        public VL.Lib.Collections.Spread<string> Status;
        public bool Connected;
        public SyncRedis_C Plugin;
        /// <summary>
        /// The default Redis port; the failure test sets a port where nothing listens.
        /// </summary>
        public int Port = 6379;
        /// <summary>
        /// Passed on every frame; the two-side tests set it on the source side and clear it on the
        /// side that pulls on connect.
        /// </summary>
        public bool PushOnConnect;

        /// <summary>
        /// All flags default to false, so Frame() with no arguments is an idle frame; a flag passed
        /// as true applies to that one call only.
        /// </summary>
        public void Frame(bool connect = false, bool push = false, bool pull = false, bool disconnect = false, bool save = false)
        {
            Node = Node.Update(Timeline, Host, Port, connect, push, pull, disconnect, save, File, PushOnConnect, out Status, out Connected, out Plugin);
            Thread.Sleep(20);
        }

        public void Dispose() => ((IDisposable)Node).Dispose();
    }

    /// <summary>
    /// Calls frame until the condition holds or frames calls have run, then checks the condition
    /// once more so a result reached on the last frame still counts; with the default 300 and
    /// Side's 20 ms sleep this is at least 6 s.
    /// </summary>
    static bool Until(Func<bool> condition, Action frame, int frames = 300)
    {
        for (var i = 0; i < frames && !condition(); i++)
            frame();
        return condition();
    }

    /// <summary>
    /// Same argument order as the Forms tests: name, start, duration 40, no fades, an empty link
    /// and category Default.
    /// </summary>
    static IClip_I Clip(uint id, string name, int start) =>
        _Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R.Create_(Ctx(id), name, 0, start, 40, 0, 0, "", "Default", 0, 40);

    static string[] Names(TildaTimeline_C timeline)
    {
        timeline.GetClips(out var clips, out _);
        // Names are sorted, so comparisons do not depend on the order in which the timeline stores
        // its clips.
        return clips.Values.Select(c => { c.GetName(out var n); return n; }).OrderBy(n => n).ToArray();
    }

    static void Connect(Side side)
    {
        // The node gets one frame without the connect flag before the frame that sets it.
        side.Frame();
        side.Frame(connect: true);
        // On failure, the message lists the status lines joined by |, or nothing if no status has
        // been reported yet.
        Assert.True(Until(() => side.Connected, () => side.Frame()), "not connected: " + string.Join("|", side.Status ?? VL.Lib.Collections.Spread<string>.Empty));
        // Five idle frames after connecting let work started by the connect finish before the test
        // goes on.
        for (var i = 0; i < 5; i++)
            side.Frame();
    }

    [Fact]
    public void TimelineSyncConnectsSavesItsSettingsAndTheDatabaseAndDisconnects()
    {
        // The program's factory has 001's serializers (the initializer registers them).
        _Tilda_Sync_.VVVV.Tilda._Operations_.RegisterServices(new VLFactory());
        using (var side = new Side { PushOnConnect = true })
        {
            Connect(side);
            // The last status line is the latest one, and it must report the local server.
            Assert.StartsWith("Connected to the 127.0.0.1:6379", side.Status.Last());
            Assert.True(File.Exists(side.File));
            Assert.Contains("PullPushOnConnect", File.ReadAllText(side.File)); // written through SyncRedisSerializer_C
            // The first value of the plugin's Split is its push-on-connect flag, which must match
            // what Side passed.
            side.Plugin.Split(out var pushOnConnect, out _, out _);
            Assert.True(pushOnConnect);

            using (var admin = ConnectionMultiplexer.Connect(Host + ":6379,allowAdmin=true"))
            {
                var server = admin.GetServer(Host, 6379);
                // Records the server's last save time before the save flag is sent.
                var before = server.LastSave();
                Thread.Sleep(1100); // LASTSAVE counts whole seconds
                // The save flag is set for one frame; the loop then waits up to 200 frames for
                // LASTSAVE to move past the earlier value.
                side.Frame(save: true);
                Assert.True(Until(() => server.LastSave() > before, () => side.Frame(), 200));
            }

            side.Frame(disconnect: true);
            // Disconnecting must clear the connected flag within 50 frames.
            Assert.True(Until(() => !side.Connected, () => side.Frame(), 50));
        }
    }

    [Fact]
    public void AConnectToAPortWhereNothingListensReportsTheFailure()
    {
        using (var side = new Side { Port = 6391, PushOnConnect = true })
        {
            side.Frame();
            side.Frame(connect: true);
            // Waits up to 600 frames, at least 12 s, for any status line, because the failure is
            // reported only after the attempt ends.
            Assert.True(Until(() => side.Status != null && side.Status.Count > 0, () => side.Frame(), 600));
            Assert.False(side.Connected);
            Assert.DoesNotContain("Connected to the", side.Status.Last());
            // The status line carries the exception type name rather than a success text.
            Assert.Contains("RedisConnectionException", side.Status.Last());
        }
    }

    [Fact]
    public void APushedTimelineIsPulledWithItsClipsAndCategories()
    {
        using (var a = new Side { PushOnConnect = true })
        using (var b = new Side { PushOnConnect = false })
        {
            Connect(a);
            a.Timeline.SetName("Pushed");
            a.Timeline.AddClip(Clip(60, "One", 0));
            a.Timeline.AddClip(Clip(61, "Two", 100));
            a.Timeline.AddCategory(TildaCategory_R.Create(Ctx(62), "Lights", new Color4(1, 0, 0, 1)));
            // The push flag is sent once, after the clips and the category have been added.
            a.Frame(push: true);
            for (var i = 0; i < 5; i++) a.Frame();

            // B connects only after A has pushed, so B's pull on connect finds the pushed
            // timeline.
            Connect(b);              // pulls on connect
            // A keeps running too while B is waited on.
            Assert.True(Until(() => Names(b.Timeline).Length == 2, () => { a.Frame(); b.Frame(); }));
            Assert.Equal(new[] { "One", "Two" }, Names(b.Timeline));
            b.Timeline.GetCategories(out var categories);
            Assert.Contains("Lights", categories.Keys);
            Assert.Equal("Pushed", b.Timeline.Name);
        }
    }

    [Fact]
    public void ClipsAddedChangedAndRemovedOnOneTimelineFollowOnTheOther()
    {
        using (var a = new Side { PushOnConnect = true })
        using (var b = new Side { PushOnConnect = false })
        {
            // A timeline hands out its add/update/remove/category observables only after the first
            // such event; Streams subscribes to them from the next frame on. One event of each kind
            // before connecting makes the later ones reach Streams (MockNotifications does the add
            // and remove part when the connection is set).
            var seed = Clip(72, "Seed", 500);
            // The add, set and remove calls chain on the returned timeline, giving one event of
            // each clip kind before connecting.
            a.Timeline.AddClip(seed).SetClip(seed).RemoveClip(seed);
            a.Timeline.AddCategory(TildaCategory_R.Create(Ctx(73), "Seed", new Color4(0, 0, 1, 1)));
            Connect(a);
            for (var i = 0; i < 5; i++) a.Frame();
            Connect(b);
            Action both = () => { a.Frame(); b.Frame(); };
            // Ten joint frames let both sides finish connecting before live changes start.
            for (var i = 0; i < 10; i++) both();

            var clip = Clip(70, "Live", 10);
            clip.GetGUID(out var guid);
            a.Timeline.AddClip(clip);
            Assert.True(Until(() => Names(b.Timeline).Contains("Live"), both), "added clip did not arrive");

            a.Timeline.SetClip(clip.SetName("Changed"));
            Assert.True(Until(() => Names(b.Timeline).Contains("Changed"), both), "changed clip did not arrive");

            a.Timeline.RemoveClip(clip);
            // The check is by GUID because the clip's name has already changed.
            Assert.True(Until(() => { b.Timeline.GetClip(guid, out _, out var exists); return !exists; }, both), "removed clip is still there");

            a.Timeline.AddCategory(TildaCategory_R.Create(Ctx(71), "Sound", new Color4(0, 1, 0, 1)));
            Assert.True(Until(() => { b.Timeline.GetCategories(out var c); return c.ContainsKey("Sound"); }, both), "category did not arrive");
        }
    }

    [Fact]
    public void AClipWithABackslashInItsNameReachesTheOtherTimelineUnchanged()
    {
        using (var a = new Side { PushOnConnect = true })
        using (var b = new Side { PushOnConnect = false })
        {
            var seed = Clip(172, "Seed", 500);
            a.Timeline.AddClip(seed).SetClip(seed).RemoveClip(seed);
            a.Timeline.AddCategory(TildaCategory_R.Create(Ctx(173), "Seed", new Color4(0, 0, 1, 1)));
            Connect(a);
            for (var i = 0; i < 5; i++) a.Frame();
            Connect(b);
            Action both = () => { a.Frame(); b.Frame(); };
            for (var i = 0; i < 10; i++) both();
            // The verbatim string keeps each backslash as a single character.
            a.Timeline.AddClip(Clip(170, @"C:\clips\Live", 10));
            // The wait accepts any name ending in Live, so a name with a changed prefix still ends
            // the loop and the exact check below reports it.
            Assert.True(Until(() => Names(b.Timeline).Any(n => n.EndsWith("Live")), both), "added clip did not arrive");
            Assert.Contains(@"C:\clips\Live", Names(b.Timeline));
        }
    }

    // Clicks the plugin's button in row `index` (0 Connect, 1 Disconnect, 2 Pull, 3 Push) through its
    // layer, as the editor window does with its mouse: the plugin's widgets sit at OuterOffset +
    // ElementOffset (scaling 1) in the layer.
    static void Click(SyncRedis_C plugin, VL.Skia.ILayer layer, int index)
    {
        // The button rows are stored in the order Connect, Disconnect, Pull, Push.
        var row = plugin.__splicer__21149[index].Bounds;
        // Targets the centre of a square at the row's left end; for a row at (0, 20) with height
        // 16, that is (8, 28) before the offsets are added.
        var at = new Vector2(row.X + row.Height / 2, row.Y + row.Height / 2) + SyncRedis_C.OuterOffset + SyncRedis_C.ElementOffset;
        // The caller has no canvas because the click only sends notifications and does not render.
        var caller = new VL.Skia.CallerInfo(null, new SkiaSharp.SKRect(0, 0, 800, 600), SkiaSharp.SKMatrix.Identity);
        // Move, down and up are sent in this order, as one left click on the same point.
        foreach (var kind in new[] { VL.Lib.IO.Notifications.MouseNotificationKind.MouseMove, VL.Lib.IO.Notifications.MouseNotificationKind.MouseDown, VL.Lib.IO.Notifications.MouseNotificationKind.MouseUp })
            layer.Notify(new VL.Lib.IO.Notifications.MouseNotification(kind, at, new Vector2(800, 600), System.Windows.Forms.MouseButtons.Left, 0, null), caller);
    }

    [Fact]
    public void TheSyncRedisMenuIsDrawnAndItsButtonsConnectAndDisconnectTimelineSync()
    {
        using (var side = new Side { PushOnConnect = true })
        using (var surface = SkiaSharp.SKSurface.Create(new SkiaSharp.SKImageInfo(800, 600)))
        {
            // The editor publishes its drawing model (menu-bar metrics) before the plugins draw.
            VL.Lib.Experimental.StaticPatches<_Tilda_GUI_.VL.Tilda.EditorDrawingModel_C>.Singleton = _Tilda_GUI_.VL.Tilda.EditorDrawingModel_C.Create(Ctx(90)).Update();
            VL.Skia.ILayer layer = null;
            // Each frame updates the node, redraws the plugin into layer and renders it onto the
            // 800 by 600 offscreen surface, so Click always uses the latest layer.
            Action frame = () =>
            {
                side.Frame();
                ((ITildaPlugin_I)side.Plugin).Draw(out layer); // the editor's menu bar draws its plugins
                layer.Render(new VL.Skia.CallerInfo(surface.Canvas, new SkiaSharp.SKRect(0, 0, 800, 600), SkiaSharp.SKMatrix.Identity));
            };
            // Three frames run before the plugin's rows are counted.
            for (var i = 0; i < 3; i++) frame();
            Assert.Equal(4, side.Plugin.__splicer__21149.Count); // Connect, Disconnect, Pull, Push
            // Nothing may connect before the Connect button is clicked.
            Assert.False(side.Connected);

            Click(side.Plugin, layer, 0);
            Assert.True(Until(() => side.Connected, frame), "the Connect button did not connect");

            Click(side.Plugin, layer, 1);
            // Disconnecting gets 100 frames.
            Assert.True(Until(() => !side.Connected, frame, 100), "the Disconnect button did not disconnect");
        }
    }

    [Fact]
    public void AudioEnvelopeAndKeyframesClipsSurviveTheClipSerializer()
    {
        var factory = new VLFactory();
        // The serializers for the clip types are registered on this factory only, and every round
        // trip below uses it.
        _Tilda_Sync_.VVVV.Tilda._Operations_.RegisterServices(factory);
        // The audio clip's file path is set after creation, so the check at the end also covers a
        // value set that way.
        var audio = _Tilda_AudioClip_.VL.Tilda.AudioClip_R.Create_(Ctx(80), "Song", 1, 20, 300, 5, 6, "song.wav", "Music", 7, 400)
            .SetFilepath(new VL.Lib.IO.Path("/media/song.wav"));
        var envelope = _Tilda_EnvelopeClip_.VL.Tilda.EnvelopeClip_R.Create_(Ctx(81), "Fade", 2, 30, 60, 1, 2, "dim", "Lights", 0, 60);
        var keyframes = _Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R.Create_(Ctx(82), "Move", 3, 40, 80, 3, 4, "pos", "Motion", 2, 90);

        foreach (var clip in new IClip_I[] { audio, envelope, keyframes })
        {
            // The clip is serialized as IClip_I, so the concrete type must be restored from the
            // XML; the GetType check confirms that.
            var xml = VL.Core.Serialization.Serialize<IClip_I>(factory, clip);
            var back = VL.Core.Serialization.Deserialize<IClip_I>(factory, xml);

            Assert.NotNull(back);
            Assert.Equal(clip.GetType(), back.GetType());
            Assert.Equal(Fields(clip), Fields(back));
        }
        // A separate round trip for the file path, because Fields does not include it.
        var audioBack = (_Tilda_AudioClip_.VL.Tilda.AudioClip_R)VL.Core.Serialization.Deserialize<IClip_I>(factory, VL.Core.Serialization.Serialize<IClip_I>(factory, audio));
        audioBack.GetFilepath(out var path);
        Assert.Equal("/media/song.wav", (string)path);
    }

    [Fact]
    public void APushSeenByASecondClientFindsTheWholeTimelineWhenTheNotificationArrives()
    {
        var timeline = TildaTimeline_C.__Create__(Ctx(100));
        timeline.SetName("Whole");
        for (uint i = 0; i < 20; i++)
            timeline.AddClip(Clip(101 + i, "Clip" + i, (int)i * 50));
        var sender = new Tilda.Sync.TClient();
        var receiver = new Tilda.Sync.TClient();
        // The sender's connection enables admin commands; its first upload flushes the database.
        sender.Connect(out _, Host + ":6379,allowAdmin=true");
        receiver.Connect(out _, Host + ":6379");
        // The receiver subscribes before anything is pushed, so it gets the notification for the
        // push below.
        receiver.Subscribe(out _);
        // The receiver reads the server's timeline the moment the push notification arrives.
        var pulled = System.Threading.Tasks.Task.Run(() =>
        {
            // Pull is polled in a tight loop for at most 10 s, and the timeline is read right
            // after Pull first returns true.
            var until = DateTime.Now.AddSeconds(10);
            while (!receiver.Pull() && DateTime.Now < until) { }
            return receiver.GetTimeline();
        });
        var upload = Tilda.UploadTimelineToServerInstantly.Create(Ctx(130));
        upload.Update(timeline, sender, true);  // flushes the database
        upload.Update(timeline, sender, false); // sends the timeline and notifies
        // The 15 s wait is longer than the receiver's 10 s deadline, so a timed-out task has
        // finished by the time the wait ends.
        Assert.True(pulled.Wait(15000));
        Assert.Equal("Whole", pulled.Result["Name"]);
        // All twenty keyframes clips must already be on the server when the notification is
        // handled.
        Assert.Equal(20, pulled.Result.Values.Count(v => v.Contains("KeyframesClip")));
        sender.Disconnect();
        receiver.Disconnect();
    }

    [Fact]
    public void TheFirstClipAddedAfterConnectingReachesTheOtherTimeline()
    {
        using (var a = new Side { PushOnConnect = true })
        using (var b = new Side { PushOnConnect = false })
        {
            // No clip or category events happen before connecting here, unlike the seeded tests
            // above.
            Connect(a);
            Connect(b);
            Action both = () => { a.Frame(); b.Frame(); };
            for (var i = 0; i < 10; i++) both();

            a.Timeline.AddClip(Clip(140, "First", 10));
            Assert.True(Until(() => Names(b.Timeline).Contains("First"), both), "the first added clip did not arrive");
        }
    }

    /// <summary>
    /// Joins the eleven values from Split with |, so a round trip must keep every one of them, the
    /// GUID included, for the two strings to be equal.
    /// </summary>
    static string Fields(IClip_I clip)
    {
        clip.Split(out var name, out var guid, out var y, out var start, out var duration, out var fadeIn, out var fadeOut, out var variable, out var category, out var inPoint, out var sourceDuration);
        return string.Join("|", name, guid, y, start, duration, fadeIn, fadeOut, variable, category, inPoint, sourceDuration);
    }
}
