// The editor window (_Tilda_GUI_), driven through the Editor node with a timeline of four
// clips on two tracks. Mouse and keyboard reach it as the renderer window's WinForms events, which
// the window stand-in turns into notifications. Needs a display (run under xvfb-run).
using System;
using System.Collections.Immutable;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VL.Core;
using VL.Lib.Collections;
using Xenko.Core.Mathematics;
using Xunit;
using _Tilda_Core_.VL.Tilda;
using _Tilda_GUI_.VL.Tilda;

public class EditorTests : IDisposable
{
    /// <summary>Window pixels per editor unit (the Editor's Scale input).</summary>
    const float Scale = 100f;
    /// <summary>
    /// Root context; each clip, category, timeline and node here gets its own numbered sub-context
    /// from it.
    /// </summary>
    readonly NodeContext ctx = new NodeContext(new uint[0], false);
    readonly TildaTimeline_C timeline;
    /// <summary>
    /// Tests keep the GUIDs, not the clip objects, and look clips up again through Clip, so they
    /// read what the timeline holds after an edit.
    /// </summary>
    readonly Guid intro, verse, lightA;
    /// <summary>
    /// Reassigned by every Step, because Update returns the editor instance to use on the next
    /// frame.
    /// </summary>
    Editor_TSttkfeJHQSN5gkEF54G9o editor;
    /// <summary>
    /// Written by the latest Step; At, GetState, GetSelectedClips and GetView read it, so they
    /// describe the last frame stepped and are unusable before the first Step.
    /// </summary>
    Editor_R editorOut;
    /// <summary>
    /// Passed to the editor on every frame; empty unless a test puts a plugin in it before
    /// stepping.
    /// </summary>
    Spread<ITildaPlugin_I> plugins = Spread<ITildaPlugin_I>.Empty;

    public EditorTests()
    {
        // The pixel tests rely on these colours: Red is pure red and Blue pure blue, so a channel
        // check tells the categories apart.
        var cats = ImmutableDictionary<string, TildaCategory_R>.Empty
            .Add("Red", TildaCategory_R.Create(ctx.CreateSubContext(90), "Red", new Color4(1f, 0f, 0f, 1f)))
            .Add("Blue", TildaCategory_R.Create(ctx.CreateSubContext(91), "Blue", new Color4(0f, 0f, 1f, 1f)));
        var clips = ImmutableDictionary<Guid, IClip_I>.Empty;
        // Each call adds one control clip and returns the GUID the clip reports, not the
        // Guid.Empty passed in; the sub-context number 100 + clips.Count grows with every added
        // clip.
        Guid Add(string name, int track, int start, int duration, string category)
        {
            IClip_I clip = ControlClip_R.Create_(ctx.CreateSubContext((uint)(100 + clips.Count)), Guid.Empty, name, track, start, duration, 20, 20, "", category, 0, duration);
            clip.GetGUID(out var guid);
            // The immutable dictionary is reassigned, so the timeline below, built after all
            // calls, sees all three clips.
            clips = clips.Add(guid, clip);
            return guid;
        }
        // Track 0 holds Intro over frames 0..120 and Verse over 200..320 with an empty gap
        // between; track 1 holds Light A over 60..210.
        intro = Add("Intro", 0, 0, 120, "Red");
        verse = Add("Verse", 0, 200, 120, "Red");
        lightA = Add("Light A", 1, 60, 150, "Blue");
        timeline = TildaTimeline_C.Create(ctx.CreateSubContext(1), Guid.NewGuid(), "Test", 400, 0, clips, Spread<IClip_I>.Empty, cats, 60, "");
        editor = Editor_TSttkfeJHQSN5gkEF54G9o.Create(ctx.CreateSubContext(2));
        // Ten frames let the editor lay out and draw once before any test reads editorOut or the
        // bitmap.
        Step(10);
    }

    /// <summary>
    /// Only the editor is disposed here; the sync and automation nodes some tests create are
    /// disposed in those tests' finally blocks.
    /// </summary>
    public void Dispose() => CompilationHelper.SafeDispose(editor);

    /// <summary>
    /// Every frame advances the timeline, then the editor, then pumps the WinForms message queue so
    /// raised events and window updates are handled before the next frame.
    /// </summary>
    void Step(int frames = 1)
    {
        for (var i = 0; i < frames; i++)
        {
            timeline.Update(0);
            // The two labels name tracks 0 and 1; Scale tells the editor how many window pixels
            // one of its units spans.
            editor = editor.Update(timeline, _VL_Skia_.Graphics.Skia.Layer.Advanced._Operations_.CreateDefault(), Scale,
                Spread.Create(new[] { "Track A", "Track B" }), true, true, plugins, out _, out editorOut);
            Application.DoEvents();
        }
    }

    global::VL.Skia.SkiaRenderer Window
    {
        // The renderer window the editor keeps in its slot; mouse events go to its GLControl, key
        // events to the form itself.
        get { editor.__slot_JBk1hgu23rXP9YOmgNgTJ2.GetForm(out var form); return form; }
    }

    /// <summary>
    /// Calls the control's non-public On* handler whose single parameter matches the runtime type
    /// of args, as if WinForms had dispatched the event; a handler that is not found leaves
    /// GetMethod returning null and the Invoke fails with a NullReferenceException.
    /// </summary>
    static void Raise(Control control, string method, EventArgs args) =>
        control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });

    /// <summary>
    /// Coordinates are truncated to whole pixels, so (260.7, 40.2) arrives as (260, 40); the click
    /// count is 1 and the wheel delta 0.
    /// </summary>
    void Mouse(string method, MouseButtons button, PointF at) =>
        Raise(Window.GLControl, method, new MouseEventArgs(button, 1, (int)at.X, (int)at.Y, 0));

    void Key(string method, Keys key) => Raise(Window, method, new KeyEventArgs(key));

    /// <summary>
    /// Keys go down in the given order and up in reverse, one frame apart, with two held frames
    /// between, so Press(ControlKey, Z) is Ctrl+Z with Ctrl down first and up last.
    /// </summary>
    void Press(params Keys[] keys)
    {
        foreach (var key in keys) { Key("OnKeyDown", key); Step(); }
        Step(2);
        foreach (var key in Enumerable.Reverse(keys)) { Key("OnKeyUp", key); Step(); }
        Step(2);
    }

    /// <summary>
    /// Gives null when the timeline holds no clip with that GUID, which the delete test checks.
    /// </summary>
    IClip_I Clip(Guid guid)
    {
        timeline.GetClip(guid, out var clip, out var found);
        return found ? clip : null;
    }

    /// <summary>Where a frame on a track is drawn, in window pixels (the timeline panel starts at the window's origin).</summary>
    PointF At(float frame, int track)
    {
        editorOut.TCToDrawingX(frame, out var x);
        editorOut.TrackIndexToDrawingY(track, out var y, out _, out _);
        // The editor answers in its own units; multiplying by Scale gives pixels, so an x of 2.6
        // units lands at pixel 260.
        return new PointF(x * Scale, y * Scale);
    }

    PointF Middle(Guid guid)
    {
        Clip(guid).Split(out _, out _, out var track, out var start, out var duration, out _, out _, out _, out _, out _, out _);
        // Float division keeps the half frame: Verse (start 200, duration 120) gives frame 260 on
        // track 0.
        return At(start + duration / 2f, track);
    }

    int Start(Guid guid)
    {
        Clip(guid).Split(out _, out _, out _, out var start, out _, out _, out _, out _, out _, out _, out _);
        return start;
    }

    /// <summary>
    /// Reads the renderer's non-public bitmap field on each access; pixel checks sample it after
    /// the frames they stepped.
    /// </summary>
    Bitmap Picture => (Bitmap)typeof(global::VL.Skia.SkiaRenderer).GetField("bitmap", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Window);

    [Fact]
    public void Show_DrawsClipsInTheirCategoryColourOnTheirTracks()
    {
        var picture = Picture;
        var red = Middle(intro);
        var blue = Middle(lightA);
        Color Pixel(PointF p) => picture.GetPixel((int)p.X, (int)p.Y);
        // The thresholds leave room for shading: a red clip needs R above 150 with B below 100,
        // and the blue check mirrors it.
        Assert.True(Pixel(red).R > 150 && Pixel(red).B < 100, $"Intro at {red} is {Pixel(red)}");
        Assert.True(Pixel(blue).B > 150 && Pixel(blue).R < 100, $"Light A at {blue} is {Pixel(blue)}");
        // Window y grows downward, so a larger y for track 1 means it is drawn below track 0.
        Assert.True(blue.Y > red.Y, "the second track lies below the first");
        // Between Intro (ends at 120) and Verse (starts at 200) the first track is empty.
        var gap = Pixel(At(160, 0));
        Assert.False(gap.R > 150 && gap.B < 100, $"gap is {gap}");
    }

    [Fact]
    public void Show_MenuBarDrawsThePlugins()
    {
        // The Redis sync plugin (SyncRedis_C from TimelineSync, not connected) draws its status dot
        // at x 4 and half the bar's height (0.25 / 2) in editor units, in the not-connected orange.
        var dot = new Point((int)(4f * Scale), (int)(0.125f * Scale));
        // A pixel counts as the status orange only with high red, middling green and little blue.
        bool Orange(Color c) => c.R > 200 && c.G > 40 && c.G < 120 && c.B < 60;
        // Before any plugin is passed in, the dot's pixel must not be orange, so the later
        // assertion proves the plugin drew it.
        Assert.False(Orange(Picture.GetPixel(dot.X, dot.Y)));
        var sync = _Tilda_Sync_.VVVV.Tilda.TimelineSync.Create(ctx.CreateSubContext(3));
        try
        {
            // The update's last output is the plugin object handed to the editor; three frames let
            // the editor draw the plugin's part of the menu bar.
            sync = sync.Update(timeline, "127.0.0.1", 6379, false, false, false, false, false, VL.Lib.IO.Path.Default, false, out _, out _, out var plugin);
            plugins = Spread.Create<ITildaPlugin_I>(plugin);
            Step(3);
            Assert.True(Orange(Picture.GetPixel(dot.X, dot.Y)), $"menu bar at {dot} is {Picture.GetPixel(dot.X, dot.Y)}");
        }
        finally { CompilationHelper.SafeDispose(sync); }
    }

    [Fact]
    public void Mouse_DraggingAClipMovesIt()
    {
        var from = Middle(verse);
        // The pointer first moves over the clip with no button held, so the press lands on a clip
        // the editor already has under the mouse.
        Mouse("OnMouseMove", MouseButtons.None, from); Step(3);
        Mouse("OnMouseDown", MouseButtons.Left, from); Step(3);
        editorOut.GetState(out var state);
        Assert.Equal("Editing", state);
        // The 40-frame offset is measured between two drawn frames, so it holds at any zoom or
        // scroll; Verse should move from 200 to about 240.
        var to = new PointF(from.X + (At(40, 0).X - At(0, 0).X), from.Y);
        // Four intermediate moves, two frames each, make the drag reach the editor as a sequence
        // rather than one jump.
        for (var i = 1; i <= 4; i++) { Mouse("OnMouseMove", MouseButtons.Left, new PointF(from.X + (to.X - from.X) * i / 4, from.Y)); Step(2); }
        Mouse("OnMouseUp", MouseButtons.Left, to); Step(3);
        // Ten frames of tolerance either side of 240; Intro staying at 0 shows that only the
        // pressed clip moved.
        Assert.InRange(Start(verse), 230, 250);
        Assert.Equal(0, Start(intro));
    }

    [Fact]
    public void Mouse_AltDraggingAClipDownMovesItToTheNextTrack()
    {
        var from = Middle(verse);
        Mouse("OnMouseMove", MouseButtons.None, from); Step(3);
        // Keys.Menu is the Alt key; it stays held from before the press until after the release.
        Key("OnKeyDown", Keys.Menu); Step(2);
        Mouse("OnMouseDown", MouseButtons.Left, from); Step(3);
        // The x stays put and only y moves to track 1's row, so start and duration must be
        // unchanged.
        var to = new PointF(from.X, At(0, 1).Y);
        for (var i = 1; i <= 4; i++) { Mouse("OnMouseMove", MouseButtons.Left, new PointF(from.X, from.Y + (to.Y - from.Y) * i / 4)); Step(2); }
        Mouse("OnMouseUp", MouseButtons.Left, to); Step(3);
        Key("OnKeyUp", Keys.Menu); Step(2);
        Clip(verse).Split(out _, out _, out var track, out var start, out var duration, out _, out _, out _, out _, out _, out _);
        Assert.Equal((1, 200, 120), (track, start, duration));
    }

    [Fact]
    public void Keyboard_DeleteRemovesTheSelectedClipAndUndoBringsItBack()
    {
        var at = Middle(intro);
        Mouse("OnMouseMove", MouseButtons.None, at); Step(3);
        Mouse("OnMouseDown", MouseButtons.Left, at); Step(3);
        // A press and release without moving selects the clip, which is checked before deleting.
        Mouse("OnMouseUp", MouseButtons.Left, at); Step(3);
        editorOut.GetSelectedClips(out var selected);
        Assert.Equal(new[] { intro }, selected.ToArray());
        // Delete must remove only the selected Intro; Verse stays, and Ctrl+Z then brings Intro
        // back.
        Press(Keys.Delete);
        Assert.Null(Clip(intro));
        Assert.NotNull(Clip(verse));
        Press(Keys.ControlKey, Keys.Z);
        Assert.NotNull(Clip(intro));
    }

    [Fact]
    public void Keyboard_PasteWithNoClipsOnTheClipboardLeavesTheTimecode()
    {
        // The clipboard holds plain text that is not clips, so pasting must leave the timecode at
        // 300.
        Clipboard.SetText("no clips");
        timeline.SetTC(300, false); Step(3);
        Press(Keys.ControlKey, Keys.V);
        timeline.GetTC(out var tc);
        Assert.Equal(300, tc);
    }

    [Fact]
    public void Keyboard_EnterOnTheUnchangedClockTextKeepsANegativeTimecode()
    {
        // -130 frames at 60 fps shows as "-00:02:10"; the timecode field sits at the window's top left.
        timeline.SetTC(-130, false); Step(3);
        // Pixel (40, 15), inside the timecode field at the window's top left.
        var field = new PointF(40, 15);
        Mouse("OnMouseMove", MouseButtons.None, field); Step(3);
        Mouse("OnMouseDown", MouseButtons.Left, field); Step(3);
        Mouse("OnMouseUp", MouseButtons.Left, field); Step(3);
        editorOut.GetState(out var state);
        Assert.Equal("EditTC", state);
        // Enter commits the field without any edit, so the text shown for -130 must parse back to
        // -130.
        Press(Keys.Return);
        timeline.GetTC(out var tc);
        Assert.Equal(-130, tc);
    }

    [Fact]
    public void Mouse_PressOnTheSkalaScrubsThePlayhead()
    {
        // The skala band lies above the first track (between the first track's top and the window top).
        var top = At(0, 0).Y - (At(0, 1).Y - At(0, 0).Y);
        var on = new PointF(At(240, 0).X, top - 5);
        Mouse("OnMouseMove", MouseButtons.None, on); Step(3);
        Mouse("OnMouseDown", MouseButtons.Left, on); Step(3);
        editorOut.GetState(out var state);
        Assert.Equal("DraggingPH", state);
        // Dragging to frame 300's x while the button is held must bring the timecode within five
        // frames of 300.
        Mouse("OnMouseMove", MouseButtons.Left, new PointF(At(300, 0).X, on.Y)); Step(3);
        timeline.GetTC(out var tc);
        Assert.InRange(tc, 295, 305);
        Mouse("OnMouseUp", MouseButtons.Left, new PointF(At(300, 0).X, on.Y)); Step(3);
        editorOut.GetState(out state);
        // After the release the state must no longer be DraggingPH.
        Assert.NotEqual("DraggingPH", state);
    }

    [Fact]
    public void Keyboard_MiddleClickOpensTheClipEditorAndEscapeLeavesIt()
    {
        var at = Middle(lightA);
        Mouse("OnMouseMove", MouseButtons.None, at); Step(3);
        // A middle press and release on Light A, not a left click, opens the clip editor.
        Mouse("OnMouseDown", MouseButtons.Middle, at); Step(3);
        Mouse("OnMouseUp", MouseButtons.Middle, at); Step(3);
        editorOut.GetState(out var state);
        Assert.Equal("ClipEditor", state);
        Press(Keys.Escape);
        editorOut.GetState(out state);
        Assert.NotEqual("ClipEditor", state);
    }

    [Fact]
    public void Mouse_DoubleClickInTheLowerHalfOfATrackCreatesTheClipOnThatTrack()
    {
        editorOut.TrackIndexToDrawingY(1, out var middle, out var bottom, out _);
        // Halfway between track 1's middle and bottom, at frame 340 where track 1 is empty because
        // Light A ends at 210.
        var at = new PointF(At(340, 1).X, (middle + bottom) / 2 * Scale);
        Mouse("OnMouseMove", MouseButtons.None, at); Step(3);
        // Two press-release pairs one frame apart make the double click.
        for (var i = 0; i < 2; i++) { Mouse("OnMouseDown", MouseButtons.Left, at); Step(); Mouse("OnMouseUp", MouseButtons.Left, at); Step(); }
        Step(3);
        timeline.GetClips(out var clips, out _);
        // Single throws unless exactly one clip other than the three made in the constructor
        // exists.
        var created = clips.Values.Single(c => { c.GetGUID(out var g); return g != intro && g != verse && g != lightA; });
        created.Split(out _, out _, out var track, out _, out _, out _, out _, out _, out _, out _, out _);
        Assert.Equal(1, track);
    }

    [Fact]
    public void Keyboard_RightReachesTheEditorAndMovesTheTimecodeOneFrame()
    {
        // As the message loop does: a key the GL control's pre-processing takes as a dialog key is not dispatched.
        timeline.GetTC(out var before);
        // A key message for Right addressed to the GL control's handle, offered to its
        // pre-processing first.
        var down = Message.Create(Window.GLControl.Handle, 0x100, (IntPtr)Keys.Right, IntPtr.Zero);
        // OnKeyDown is raised only if pre-processing leaves the message unprocessed, so a control
        // that swallows Right fails the assertion below.
        if (Window.GLControl.PreProcessControlMessage(ref down) != PreProcessControlState.MessageProcessed)
            Key("OnKeyDown", Keys.Right);
        Step(3);
        Key("OnKeyUp", Keys.Right); Step(3);
        timeline.GetTC(out var tc);
        // One press of Right must advance the timecode by exactly one frame.
        Assert.Equal(before + 1, tc);
    }

    [Fact]
    public void Keyboard_CtrlIOpensTheInspectorAtItsWidthInEditorUnits()
    {
        // The inspector is 3.5 editor units wide: Scale pixels per unit on the window, the timeline after it.
        bool Grey(Color c) => c.R > 200 && c.G > 200 && c.B > 200;
        // 3.4 units lies just inside the 3.5-unit inspector, at track 0's height.
        var inside = new Point((int)(3.4f * Scale), (int)At(0, 0).Y);
        Assert.False(Grey(Picture.GetPixel(inside.X, inside.Y)));
        Press(Keys.ControlKey, Keys.I);
        Assert.True(Grey(Picture.GetPixel(inside.X, inside.Y)), $"inspector at {inside} is {Picture.GetPixel(inside.X, inside.Y)}");
        // 3.6 units, just past the inspector's edge, must stay non-grey.
        Assert.False(Grey(Picture.GetPixel((int)(3.6f * Scale), (int)At(0, 0).Y)));
    }

    [Fact]
    public void Automation_DoubleClickPutsTheKnotUnderTheMouse()
    {
        // The Automation node (005 _Tilda_Automation_) edits its knots in its own Normalized-space renderer.
        var automation = _Tilda_Automation_.VVVV.Tilda.Automation_TSttkfeJHQSN5gkEF54G9o.Create(ctx.CreateSubContext(4));
        try
        {
            // The automation node has its own renderer window, so events go to that window's
            // GLControl, not the editor's.
            automation.__slot_RJKsnhQTLdKNoRSTX22Hjz.GetForm(out var window);
            void Frame(string method, MouseButtons button)
            {
                // Every event lands at pixel (150, 100), and each is followed by two automation
                // updates with the message queue pumped.
                Raise(window.GLControl, method, new MouseEventArgs(button, 1, 150, 100, 0));
                for (var i = 0; i < 2; i++) { automation = automation.Update(); Application.DoEvents(); }
            }
            Frame("OnMouseMove", MouseButtons.None);
            // Two press-release pairs at the same pixel make the double click that adds a knot
            // there.
            for (var i = 0; i < 2; i++) { Frame("OnMouseDown", MouseButtons.Left); Frame("OnMouseUp", MouseButtons.Left); }
            Frame("OnMouseMove", MouseButtons.None);
            var picture = (Bitmap)typeof(global::VL.Skia.SkiaRenderer).GetField("bitmap", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
            // The new knot must be drawn at the clicked pixel, which needs its red channel above
            // 200.
            Assert.True(picture.GetPixel(150, 100).R > 200, $"the knot at (150, 100) is {picture.GetPixel(150, 100)}");
        }
        finally { CompilationHelper.SafeDispose(automation); }
    }

    [Fact]
    public void Keyboard_HoldingTabPinsTheViewToThePlayhead()
    {
        // The timecode is set without stepping; holding Tab for three frames must scroll the view
        // to it.
        timeline.SetTC(300, false);
        Key("OnKeyDown", Keys.Tab); Step(3);
        // The first out is the view offset and the fifth the zoom.
        editorOut.GetView(out var offset, out _, out _, out _, out var zoom, out _, out _, out _);
        Key("OnKeyUp", Keys.Tab); Step();
        // The expected offset puts frame 300 at 3 units: with zoom 0.01 the offset must be 0,
        // since 0 + 300 × 0.01 = 3.
        Assert.Equal(3f - 300 * zoom, offset, 3);
    }

    [Fact]
    public void Mouse_RightDraggingFarLeftPansTheViewToLaterTimes()
    {
        // Frame 160 on track 0 lies in the gap between Intro and Verse, so the right press hits no
        // clip.
        var from = At(160, 0);
        Mouse("OnMouseMove", MouseButtons.None, from); Step(3);
        Mouse("OnMouseDown", MouseButtons.Right, from); Step(3);
        // The mouse moves 1500 editor units left in four steps, far more than the window is wide.
        for (var i = 1; i <= 4; i++) { Mouse("OnMouseMove", MouseButtons.Right, new PointF(from.X - 1500 * Scale * i / 4, from.Y)); Step(2); }
        Mouse("OnMouseUp", MouseButtons.Right, new PointF(from.X - 1500 * Scale, from.Y)); Step(3);
        editorOut.GetView(out var offset, out _, out _, out _, out _, out _, out _, out _);
        // A pan of that size must leave the offset below -1400.
        Assert.True(offset < -1400, $"offset {offset}");
    }

    [Fact]
    public void Show_DrawsAnAudioClipsWaveformFromItsFileBeforeTheMouseFirstMoves()
    {
        // 2 s of a mono 16-bit 22.05 kHz sine, loud in its first second (frames 0-59), quiet in its second.
        var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tilda-audio-" + Guid.NewGuid() + ".wav");
        // 44100 samples at 22050 Hz make 2 s; amplitude 0.9 for the first 22050 samples and 0.1
        // after, a 441 Hz sine throughout.
        using (var writer = new NAudio.Wave.WaveFileWriter(path, new NAudio.Wave.WaveFormat(22050, 16, 1)))
            for (var i = 0; i < 44100; i++)
                writer.WriteSample((i < 22050 ? 0.9f : 0.1f) * (float)Math.Sin(2 * Math.PI * 441 * i / 22050.0));
        try
        {
            // Height reads track 2, so the created audio clip is expected there.
            _Tilda_AudioClip_.VL.Tilda.CreateAudioClip_FD09Zl8XEEQNm1aKpyEAwX.Create(ctx).Update(timeline, "Audio", 0, 2, 120, "Red");
            timeline.GetClips(out var clips, out _);
            // Single fails unless exactly one audio clip was created.
            IClip_I clip = clips.Values.OfType<_Tilda_AudioClip_.VL.Tilda.AudioClip_R>().Single();
            // The clip gets the wav path and is stored back into the timeline; the three frames
            // that follow raise no mouse event.
            timeline.SetClip(clip.SetVariable(path));
            Step(3);
            // No mouse event reaches the window. The gray waveform multiplied onto the red clip: its height in a column of the track.
            int Height(float frame)
            {
                // The second and third outs give the track's bottom and top; the loop scans that
                // band of one pixel column.
                editorOut.TrackIndexToDrawingY(2, out _, out var bottom, out var top);
                var x = (int)At(frame, 2).X;
                return Enumerable.Range((int)(top * Scale), (int)((bottom - top) * Scale)).Count(y =>
                {
                    var c = Picture.GetPixel(x, y);
                    // Only mid-range red with little green counts, the red clip darkened by the
                    // grey waveform.
                    return c.R > 100 && c.R < 200 && c.G < 60;
                });
            }
            Assert.True(Height(100) > 0, "the quiet second draws a line");
            // Frame 40 lies in the loud first second and frame 100 in the quiet second, so the
            // loud column must be over 10 px taller.
            Assert.True(Height(40) > Height(100) + 10, $"loud {Height(40)} px, quiet {Height(100)} px");
        }
        finally { System.IO.File.Delete(path); }
    }

    [Fact]
    public void Envelope_DoubleClicksAddKnotsWhereClickedAndADragMovesOne()
    {
        // Hold E and double click an empty track: a new envelope clip; a middle click opens it for editing.
        void Click(PointF p, MouseButtons button, int times = 1)
        {
            // Apart from the previous clicks by more than the double click's 0.2 s.
            System.Threading.Thread.Sleep(300);
            // The pointer first moves to the spot, then the button is pressed and released the
            // given number of times, two frames apart.
            Mouse("OnMouseMove", MouseButtons.None, p); Step(3);
            for (var i = 0; i < times; i++) { Mouse("OnMouseDown", button, p); Step(2); Mouse("OnMouseUp", button, p); Step(2); }
            Step(3);
        }
        // Frame 340 on track 3 is empty, so the double click with E held creates the envelope clip
        // there.
        var start = At(340, 3);
        Key("OnKeyDown", Keys.E); Step(2);
        Click(start, MouseButtons.Left, 2);
        Key("OnKeyUp", Keys.E); Step(2);
        timeline.GetClips(out var clips, out _);
        ((IClip_I)clips.Values.OfType<_Tilda_EnvelopeClip_.VL.Tilda.EnvelopeClip_R>().Single()).GetGUID(out var envelope);
        // The middle click 5 px right of the clip start opens the envelope for editing.
        Click(new PointF(start.X + 5, start.Y), MouseButtons.Middle);
        Vector2[] Knots()
        {
            ((_Tilda_EnvelopeClip_.VL.Tilda.EnvelopeClip_R)Clip(envelope)).GetSpline(out var spline);
            return spline.Knots.Select(k => k.Position).ToArray();
        }
        // Knots the new clip already has; the three double clicks must add exactly three.
        var before = Knots().Length;
        // Knots are (frames from the clip start, height above the lane's centre in envelope heights of 3.5 lanes).
        var frame = At(1, 3).X - At(0, 3).X;
        var height = 3.5f * (At(0, 4).Y - At(0, 3).Y);
        // Each pair is pixels right of and above the clip start; three double clicks add three
        // knots.
        foreach (var (x, y) in new[] { (20, 30), (40, 60), (60, 15) })
            Click(new PointF(start.X + x, start.Y - y), MouseButtons.Left, 2);
        // Knots at height zero are left out and the rest are scaled back to pixels, so they
        // compare with the clicked offsets.
        Vector2[] Added() => Knots().Where(k => k.Y != 0).Select(k => new Vector2(k.X * frame, k.Y * height)).ToArray();
        Assert.Equal(before + 3, Knots().Length);
        // Near lets each coordinate differ by one pixel.
        Assert.Equal(new[] { new Vector2(20, 30), new Vector2(40, 60), new Vector2(60, 15) }, Added(), new Near());
        // Dragging the second knot down by 30 pixels moves it with the mouse.
        Mouse("OnMouseMove", MouseButtons.None, new PointF(start.X + 40, start.Y - 60)); Step(3);
        Mouse("OnMouseDown", MouseButtons.Left, new PointF(start.X + 40, start.Y - 60)); Step(3);
        // Three moves of 10 px each bring the knot from 60 to 30 px above the start.
        for (var i = 1; i <= 3; i++) { Mouse("OnMouseMove", MouseButtons.Left, new PointF(start.X + 40, start.Y - 60 + 10 * i)); Step(2); }
        Mouse("OnMouseUp", MouseButtons.Left, new PointF(start.X + 40, start.Y - 30)); Step(3);
        // Index 1 is the second non-zero knot, the one dragged, now 30 px above the start at the
        // same x.
        Assert.Equal(new Vector2(40, 30), Added()[1], new Near());
    }

    [Fact]
    public void Envelope_EditorLabelsItsRangeInSmallText()
    {
        // Hold E and double click an empty track: a new envelope clip; a middle click opens it for editing.
        var start = At(340, 3);
        // The same click sequence as the previous test, with the 300 ms pause that keeps clicks
        // apart as double clicks.
        void Click(PointF p, MouseButtons button, int times = 1)
        {
            System.Threading.Thread.Sleep(300);
            Mouse("OnMouseMove", MouseButtons.None, p); Step(3);
            for (var i = 0; i < times; i++) { Mouse("OnMouseDown", button, p); Step(2); Mouse("OnMouseUp", button, p); Step(2); }
            Step(3);
        }
        Key("OnKeyDown", Keys.E); Step(2);
        Click(start, MouseButtons.Left, 2);
        Key("OnKeyUp", Keys.E); Step(2);
        // Counts pixels of the whole bitmap with brightness above 0.95.
        int White() { var p = Picture; return Enumerable.Range(0, p.Width * p.Height).Count(i => p.GetPixel(i % p.Width, i / p.Width).GetBrightness() > 0.95f); }
        // Counted before the envelope editor opens, so the difference is what opening it draws.
        var before = White();
        Click(new PointF(start.X + 5, start.Y), MouseButtons.Middle);
        // The "+1" and "-1" labels at the ends of the envelope's range, not glyphs hundreds of pixels high.
        Assert.InRange(White() - before, 1, 3000);
    }

    /// <summary>Pixel positions within a pixel (mouse events take whole pixels).</summary>
    class Near : System.Collections.Generic.IEqualityComparer<Vector2>
    {
        /// <summary>
        /// True when each coordinate differs by at most one.
        /// </summary>
        public bool Equals(Vector2 a, Vector2 b) => Math.Abs(a.X - b.X) <= 1 && Math.Abs(a.Y - b.Y) <= 1;
        /// <summary>
        /// A constant hash sends every pair to Equals, because a tolerance has no hash that equal
        /// vectors would share.
        /// </summary>
        public int GetHashCode(Vector2 v) => 0;
    }

    [Fact]
    public void Inspector_NextKeyframeButtonMovesTheTimecodeToTheSelectedClipsNextKeyframe()
    {
        // On track 1 from 250 for 100 frames, with keyframes at its frames 20 and 60.
        IClip_I clip = _Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R.Create_(ctx.CreateSubContext(5), "Keys", 1, 250, 100, 0, 0, "", "Blue", 0, 100)
            .AddKeyframe(20, 0, 0, Spread.Create(0f)).AddKeyframe(60, 0, 0, Spread.Create(1f));
        // Timecode 280 is frame 30 of the clip, between its keyframes; the next keyframe lies at
        // 250 + 60 = 310.
        timeline.AddClip(clip).SetTC(280, false);
        clip.GetGUID(out var keys);
        Step(3);
        void Click(PointF at)
        {
            Mouse("OnMouseMove", MouseButtons.None, at); Step(3);
            Mouse("OnMouseDown", MouseButtons.Left, at); Step(3);
            Mouse("OnMouseUp", MouseButtons.Left, at); Step(3);
        }
        Click(Middle(keys));
        Press(Keys.ControlKey, Keys.I);
        // The clip's row in the inspector (editor units from the window's top left): its name 1 wide, then 0.2
        // apart the button pairs -C +C, < >, -K +K, each button 0.15 wide with its label text outside the pair:
        // < spans x 2.12..2.27, > 2.28..2.43.
        Click(new PointF(2.35f * Scale, 0.07f * Scale));
        timeline.GetTC(out var tc);
        // The timecode must jump to the next keyframe, and the selection must still be only this
        // clip.
        Assert.Equal(310, tc);
        editorOut.GetSelectedClips(out var selected);
        Assert.Equal(new[] { keys }, selected.ToArray());
    }

    [Fact]
    public void Mouse_PressingAClipTheFrameAfterReachingItAndDraggingItAcrossAnotherMovesOnlyIt()
    {
        var from = Middle(verse);
        // One frame between reaching the clip and pressing it, not the three the other drag tests
        // wait.
        Mouse("OnMouseMove", MouseButtons.None, from); Step();
        Mouse("OnMouseDown", MouseButtons.Left, from); Step(3);
        // The drag covers the distance from frame 260 to frame 60, 200 frames left, so Verse
        // should go from 200 to about 0, across Intro.
        var to = At(60, 0);
        for (var i = 1; i <= 4; i++) { Mouse("OnMouseMove", MouseButtons.Left, new PointF(from.X + (to.X - from.X) * i / 4, from.Y)); Step(2); }
        Mouse("OnMouseUp", MouseButtons.Left, to); Step(3);
        // Ten frames of tolerance around 0; Intro staying at 0 shows the drag moved only Verse.
        Assert.InRange(Start(verse), -10, 10);
        Assert.Equal(0, Start(intro));
        editorOut.GetSelectedClips(out var selected);
        Assert.Equal(new[] { verse }, selected.ToArray());
    }

    /// <summary>Selects a keyframes clip (keyframe at its frame 20, the timecode there) and opens the inspector.</summary>
    Guid OpenInspector(int capacity)
    {
        // Capacity sets the values per keyframe; new float[capacity] makes them all zero, so
        // capacity 2 gives [0, 0].
        IClip_I clip = _Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R.Create_(ctx.CreateSubContext(5), "Keys", 1, 250, 100, 0, 0, "", "Blue", 0, 100)
            .SetCapacity(capacity).AddKeyframe(20, 0, 0, Spread.Create(new float[capacity]));
        // Timecode 270 is the clip's frame 20, where the keyframe lies.
        timeline.AddClip(clip).SetTC(270, false);
        clip.GetGUID(out var keys);
        Step(3);
        // Calls the class-level Click below; the earlier tests' local Click functions hide it only
        // inside those tests.
        Click(Middle(keys));
        Press(Keys.ControlKey, Keys.I);
        return keys;
    }

    /// <summary>
    /// Move, press and release at one point, three frames each, for a plain single click.
    /// </summary>
    void Click(PointF at)
    {
        Mouse("OnMouseMove", MouseButtons.None, at); Step(3);
        Mouse("OnMouseDown", MouseButtons.Left, at); Step(3);
        Mouse("OnMouseUp", MouseButtons.Left, at); Step(3);
    }

    [Fact]
    public void Inspector_CapacityButtonsShowTheirLabelsBesideThem()
    {
        // Capacity 0 still shows the -C and +C buttons.
        OpenInspector(0);
        // -C's text lies left of its button (x 1.20..1.35, the button 1.34..1.49): light text on the row.
        var picture = Picture;
        // 14 columns from pixel 120 and 15 rows from the top cover units 1.20..1.33 of the first
        // row, where -C's label lies.
        var light = Enumerable.Range(120, 14).SelectMany(x => Enumerable.Range(0, 15).Select(y => picture.GetPixel(x, y))).Count(c => c.R > 180);
        Assert.True(light > 0, "no text where -C's label goes");
    }

    [Fact]
    public void Inspector_ClickOnTheFirstValueSliderSetsTheFirstValue()
    {
        var keys = OpenInspector(2);
        // Below the button row (0.15 and 0.03 apart) each value's label box (0.39) over its slider (0.5), the
        // rows 0.38 into each other: the first slider spans y 0.57..1.07, x 0..1.35 (3.5 / 2.59).
        Click(new PointF(0.675f * Scale, 0.75f * Scale));
        ((_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R)Clip(keys)).GetKeyframes(out var keyframes);
        keyframes.Single().Split(out _, out _, out _, out var values);
        // A click at the slider's middle must give 0.5 to the first value and leave the second at
        // 0.
        Assert.Equal(0.5f, values[0], 2);
        Assert.Equal(0f, values[1], 2);
    }
}
