/*
 * Drives the Tilda timeline node and the query, playback and control nodes through their Update
 * calls on timelines built in code. Clips are made with NodeContext.Default, and timelines through
 * __Create__, stamped with a static clock that rises on every update. The Tilda node runs one
 * frame at a time, given an Editor_R whose devices report a chosen set of held keys, which is how
 * Ctrl+S, Ctrl+L and other chords reach it. File tests write into a shared temp folder and poll
 * with WaitFor, since a save may finish after the frame that starts it. Factory runs the assembly
 * initializer so node names and serializers resolve.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using _Tilda_Core_.VL.Tilda;
using _Tilda_vvvv_.VVVV.Tilda;
using VL.Core;
using VL.Lib.Collections;
using Xunit;

// The VVVV.Tilda nodes a user patches.
// One collection: both classes initialize the same factory, which must not run twice at once.
[Collection("Tilda timeline")]
public class NodesTests
{
    /// <summary>
    /// A control clip on track 0 with Guid.Empty; category, fades and variable default to
    /// "Default", 0 and an empty string.
    /// </summary>
    static IClip_I Clip(string name, int start, int duration, string category = "Default", int fadeIn = 0, int fadeOut = 0, string variable = "") =>
        ControlClip_R.Create_(NodeContext.Default, Guid.Empty, name, 0, start, duration, fadeIn, fadeOut, variable, category, 0, duration);

    /// <summary>
    /// Static and shared by all tests; incremented before each timeline update, so the value passed
    /// is larger every time, starting above 1000.
    /// </summary>
    static int clock = 1000;

    /// <summary>A new timeline holding the clips, its time code at tc (clips and active clips refreshed).</summary>
    static TildaTimeline_C Timeline(int tc, params IClip_I[] clips)
    {
        // Clips are added first, then the timeline is updated, its timecode set and updated again,
        // so both the clip set and the active clips match tc.
        var t = TildaTimeline_C.__Create__(NodeContext.Default);
        foreach (var c in clips)
            t.AddClip(c);
        return t.Update(++clock).SetTC(tc, false).Update(++clock);
    }

    static string Name(IClip_I clip) { clip.GetName(out var name); return name; }

    /// <summary>
    /// Runs the initializer on VLFactory.Current every call and returns that factory, so
    /// serializing and type lookups find the registered types.
    /// </summary>
    static IVLFactory Factory()
    {
        var factory = VLFactory.Current;
        VL.Core.CompilerServices.AssemblyInitializer<_Tilda_vvvv_.Otb5JmblH0JPwH2dgD0qnLInitializer>.Default.Init(factory);
        return factory;
    }

    /// <summary>
    /// Devices_R carries the given keys as its held set; Editor(ControlKey, S) makes the Tilda node
    /// see Ctrl+S on the frame it is passed.
    /// </summary>
    static _Tilda_GUI_.VL.Tilda.Editor_R Editor(params Keys[] keys) =>
        _Tilda_GUI_.VL.Tilda.Editor_R.Create(NodeContext.Default).SetDevices(new _Tilda_GUI_.VL.Tilda.Devices_R(NodeContext.Default, VLObject.NewIdentity(), null, null, ImmutableHashSet.Create(keys)));

    /// <summary>
    /// 50 frames long on track 0, with no keyframes.
    /// </summary>
    static IClip_I KeyframesClip(string name, int start) =>
        _Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R.Create_(NodeContext.Default, name, 0, start, 50, 0, 0, "", "", 0, 50);

    static bool WaitFor(Func<bool> condition)
    {
        // Up to 100 checks 50 ms apart, about 5 s; the final check decides, so a condition met on
        // the last wait still passes.
        for (var i = 0; i < 100 && !condition(); i++)
            Thread.Sleep(50);
        return condition();
    }

    /// <summary>
    /// Created once when the class's statics initialize; CreateDirectory returns the folder if it
    /// already exists, and files written here are not removed.
    /// </summary>
    static readonly string Folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tilda-tests")).FullName;

    /// <summary>Reads a file while the node may be writing it.</summary>
    static string Read(string file)
    {
        // Sharing ReadWrite and Delete lets the open succeed while another handle writes or
        // deletes the file.
        using (var stream = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite | System.IO.FileShare.Delete))
        using (var reader = new System.IO.StreamReader(stream))
            return reader.ReadToEnd();
    }

    /// <summary>
    /// A fresh GUID in the name keeps files from different tests apart in the shared folder.
    /// </summary>
    static string NewFile() => System.IO.Path.Combine(Folder, "tilda-" + Guid.NewGuid() + ".xml");

    /// <summary>One frame of a new Tilda node on the file; closes (and names) the "Load XML" error dialogs it shows.</summary>
    static TildaTimeline_C FrameClosingLoadDialogs(string file, out List<string> dialogs)
    {
        // The lambda cannot capture the out parameter, so it fills the same list through the local
        // shown.
        var shown = dialogs = new List<string>();
        // A Windows Forms timer ticks on this thread's message loop, so it can close the dialog
        // while the frame is still showing it.
        var closer = new System.Windows.Forms.Timer { Interval = 200 };
        closer.Tick += (s, e) =>
        {
            // ToArray copies the matching forms first, since closing one changes
            // Application.OpenForms during the loop.
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Load XML").ToArray())
            {
                shown.Add(form.Text);
                form.Close();
            }
        };
        closer.Start();
        var opened = Frame(TildaNode.Create(NodeContext.Default), file);
        // Stopped once the frame returns, so no later dialog is closed by this timer.
        closer.Stop();
        return opened;
    }

    static TildaTimeline_C Frame(TildaNode node, string file, bool load = false, bool save = false, string xml = "", bool setXml = false, bool @new = false, _Tilda_GUI_.VL.Tilda.Editor_R editor = null)
    {
        // The node is named "Show" and given the path; without an editor argument none of its keys
        // are held.
        node.Update("Show", new VL.Lib.IO.Path(file), load, save, xml, setXml, 0, @new, 50, editor ?? Editor(), out var timeline, out _);
        return timeline;
    }

    /// <summary>
    /// Sorted, so tests compare names without caring about dictionary order.
    /// </summary>
    static string[] ClipNames(TildaTimeline_C t) { t.GetClips(out var clips, out _); return clips.Values.Select(Name).OrderBy(n => n).ToArray(); }

    /// <summary>A timeline file holding the clips, as the Tilda node saves it.</summary>
    static string SavedFile(params IClip_I[] clips)
    {
        var t = TildaTimeline_C.__Create__(NodeContext.Default);
        foreach (var c in clips)
            t.AddClip(c);
        var file = NewFile();
        // Calling Factory first registers the serializers; the result is saved as the file the
        // Tilda node then opens.
        Serialization.Serialize(Factory(), t).Save(file);
        return file;
    }

    [Fact]
    public void TildaOpensItsFileMakesNewSavesWithCtrlSAndLoadsWithCtrlL()
    {
        var file = SavedFile(KeyframesClip("A", 10));
        var node = TildaNode.Create(NodeContext.Default);
        // The first frame loads the file, so clip A is there without any load key.
        var opened = Frame(node, file);
        Assert.Equal(new[] { "A" }, ClipNames(opened));
        // new: true replaces the timeline with an empty one; clip B is added to that new instance.
        var fresh = Frame(node, file, @new: true);
        Assert.Empty(ClipNames(fresh));
        fresh.AddClip(KeyframesClip("B", 20));
        Frame(node, file, editor: Editor(Keys.ControlKey, Keys.S));
        // Ctrl+S is held on one frame; the save is polled for, since the file may be written after
        // the frame returns.
        Assert.True(WaitFor(() => Read(file).Contains("<Name>B</Name>")));
        var reloaded = Frame(node, file, editor: Editor(Keys.ControlKey, Keys.L));
        // Ctrl+L gives a new timeline instance read from the file, holding only B.
        Assert.NotSame(fresh, reloaded);
        Assert.Equal(new[] { "B" }, ClipNames(reloaded));
        // The second Split out is the timeline's name, which comes from the node's "Show"
        // argument.
        opened.Split(out _, out var name, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _);
        Assert.Equal("Show", name);
    }

    [Fact]
    public void TildaTakesATimelineFromXmlAndKeepsItsTimelineWhenTheXmlIsBroken()
    {
        var xml = System.IO.File.ReadAllText(SavedFile(KeyframesClip("X", 0)));
        var file = SavedFile();
        var node = TildaNode.Create(NodeContext.Default);
        Frame(node, file);
        // setXml: true replaces the timeline with one parsed from the XML text, holding clip X.
        var fromXml = Frame(node, file, xml: xml, setXml: true);
        var kept = Frame(node, file, xml: "<broken", setXml: true);
        Assert.Equal(new[] { "X" }, ClipNames(fromXml));
        // Unparsable XML leaves the node's output the very same instance it gave before.
        Assert.Same(fromXml, kept);
    }

    [Fact]
    public void TildaShowsTheErrorAndStartsANewTimelineWhenItsFileFailsToParse()
    {
        var file = NewFile();
        // The file exists but is not XML, so loading fails on the first frame.
        System.IO.File.WriteAllText(file, "not xml");
        var opened = FrameClosingLoadDialogs(file, out var dialogs);
        // Exactly one "Load XML" dialog appears, and the node still outputs an empty timeline.
        Assert.Equal(new[] { "Load XML" }, dialogs);
        Assert.Empty(ClipNames(opened));
    }

    [Fact]
    public void TildaAutosavesClipChangesIntoTheTempFolderBesideTheFile()
    {
        var file = SavedFile();
        // Autosaves are looked for in a temp folder beside the file, named after the file with a
        // suffix after an underscore.
        var temp = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(file), "temp");
        bool Autosaved() => System.IO.Directory.Exists(temp) && System.IO.Directory.GetFiles(temp, System.IO.Path.GetFileNameWithoutExtension(file) + "_*.xml").Length > 0;
        var node = TildaNode.Create(NodeContext.Default);
        var t = Frame(node, file);
        var changes = 0;
        // Up to 40 frames 100 ms apart, about 4 s, stopping once an autosave exists; a clip is
        // added on frames 1, 9, 17, 25 and 33.
        for (var i = 0; i < 40 && !Autosaved(); i++)
        {
            if (i % 8 == 1)
                t.AddClip(KeyframesClip("A" + i, i));
            // Update is called directly so its changed output can be counted.
            node.Update("Show", new VL.Lib.IO.Path(file), false, false, "", false, 0, false, 50, Editor(), out t, out var changed);
            if (changed) changes++;
            Thread.Sleep(100);
        }
        Assert.True(changes > 0);
        Assert.True(WaitFor(Autosaved));
    }

    /// <summary>
    /// 100 frames from start, keyframe 0 holding [0, 10] and keyframe 100 holding [1, 20], so
    /// halfway the values are [0.5, 15].
    /// </summary>
    static _Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R Ramp(string name, int start) =>
        _Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R.Create_(NodeContext.Default, name, 0, start, 100, 0, 0, "", "", 0, 100)
            .AddKeyframe(0, 0, 0, new[] { 0f, 10f }.ToSpread()).AddKeyframe(100, 0, 0, new[] { 1f, 20f }.ToSpread());

    [Fact]
    public void GetEnvelopeSamplesTheEnvelopeClipsAtTheTimecode()
    {
        // All three points of each knot coincide, so the segment between two knots is a straight
        // line: from (0, 0) to (100, 1) it reaches 0.5 at x 50.
        var knot = new Func<float, float, _VL_Bezier_Cubic_.Math.Advanced.BezierKnot_R<Xenko.Core.Mathematics.Vector2>>((x, y) =>
            new _VL_Bezier_Cubic_.Math.Advanced.BezierKnot_R<Xenko.Core.Mathematics.Vector2>(NodeContext.Default, new Xenko.Core.Mathematics.Vector2(x, y), new Xenko.Core.Mathematics.Vector2(x, y), new Xenko.Core.Mathematics.Vector2(x, y), 2));
        var envelope = _Tilda_EnvelopeClip_.VL.Tilda.EnvelopeClip_R.Create_(NodeContext.Default, "E", 0, 100, 100, 0, 0, "", "", 0, 100);
        envelope = envelope.SetSpline(new _VL_Bezier_Cubic_.Math.Experimental.BezierSpline_R<Xenko.Core.Mathematics.Vector2>(NodeContext.Default, new[] { knot(0, 0), knot(100, 1) }.ToSpread()));
        // Timecode 150 is 50 frames into the envelope at 100; the control clip C covers the same
        // frames.
        var t = Timeline(150, envelope, Clip("C", 100, 100));
        var node = GetEnvelope_TIpk7JsEmOQPsGLGywO93W.Create(NodeContext.Default);
        // Both clips are passed, yet Single expects one value, the envelope's 0.5.
        node.Update(t, new IClip_I[] { envelope, Clip("C", 100, 100) }, 100, false, out var values);
        Assert.Equal(0.5f, values.Single(), 3);
    }

    [Fact]
    public void GetKeyframeClipValueLerpsBetweenTheKeyframesAroundTheTimecode()
    {
        var clip = Ramp("K", 100);
        var t = Timeline(150, clip);
        var node = GetKeyframeClipValue_VdzVLGHayaNN6BYMcG0uah.Create(NodeContext.Default);
        // At 150 the clip is halfway between its keyframes, so lerp is 0.5 and the values are
        // [0.5, 15].
        node.Update(t, false, clip, Spread<float>.Empty, out _, out var values, out var previous, out var next, out var lerp);
        Assert.Equal(new[] { 0f, 10f }, previous);
        Assert.Equal(new[] { 1f, 20f }, next);
        Assert.Equal(0.5, lerp, 2);
        // Each value equals previous + (next - previous) × lerp.
        Assert.Equal(new[] { lerp, 10f + 10f * lerp }, values);
    }

    [Fact]
    public void GetSetKeyframeReadsAndSetsTheKeyframeAtTheTimecode()
    {
        var clip = Ramp("K", 100);
        var t = Timeline(150, clip);
        var node = GetSetKeyframe_Cc2QwPER5KaNbOfTlGuIgF.Create(NodeContext.Default);
        // The write flag is false, so this update only reads: the value matches lerp and 150 is
        // not on a keyframe.
        node.Update(t, new IClip_I[] { clip }.ToSpread(), false, Spread<Spread<float>>.Empty, false, 2, false, false, false, false, out _, out var values, out var previous, out var next, out var lerp, out var log, out var onKeyframe, out var active);
        Assert.Equal(lerp[0], values[0][0]);
        Assert.False(onKeyframe);
        // 200 is the clip's frame 100, where its second keyframe lies.
        t.SetTC(200, false).Update(++clock);
        // The write flag is now true with the new values [5, 6].
        node.Update(t, new IClip_I[] { clip }.ToSpread(), false, new[] { new[] { 5f, 6f }.ToSpread() }.ToSpread(), true, 2, false, false, false, false, out _, out _, out _, out _, out _, out log, out onKeyframe, out active);
        t.GetClips(out var clips, out _);
        ((_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R)clips.Values.Single()).GetKeyframes(out var frames);
        frames[1].Split(out var frame, out _, out _, out var written);
        // The node reports the write, is on a keyframe and marks the clip active; keyframe 1 keeps
        // frame 100 and now holds [5, 6].
        Assert.Equal(("Write Successful", true, 1), (log, onKeyframe, active.Single()));
        Assert.Equal(100, frame);
        Assert.Equal(new[] { 5f, 6f }, written);
    }

    static string FramesFolder(int count)
    {
        var folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Folder, "frames-" + Guid.NewGuid())).FullName;
        for (var i = 0; i < count; i++)
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, $"f{i:000}.png"), "");
        return folder;
    }

    static _Tilda_VideoClip_.VL.Tilda.VideoClip_R VideoClip(string folder, int start, int duration) =>
        _Tilda_VideoClip_.VL.Tilda.VideoClip_R.Create_(NodeContext.Default, "V", 0, start, duration, 0, 0, folder, "", 0, duration).SetSearchPattern("*.png");

    [Fact]
    public void StackClipsPlaybackFindsTheFramesOfTheVideoClipsAndResolvesTheCurrentOne()
    {
        // Five frames, a clip from 100 for 50 frames and timecode 102, so the current frame number
        // is 102 - 100 = 2.
        var clip = VideoClip(FramesFolder(5), 100, 50);
        var t = Timeline(102, clip);
        var node = StackClipsPlayback_QPowdld5t1SQM2pI6ICNWM.Create(NodeContext.Default);
        // The control clip C is passed too, yet every output holds one entry, for the video clip.
        node.Update(t, new IClip_I[] { clip, Clip("C", 100, 50) }.ToSpread(), 102, 0, "", false, false, false, out var fade, out var inDirectory, out var formatFiles, out var frames, out var patterns, out var frameNumber, out var invert, out var blend);
        Assert.Equal(new[] { 1f }, fade);
        Assert.Equal(new[] { 5 }, inDirectory);
        Assert.Equal(new[] { "*.png" }, patterns);
        Assert.Equal("f000.png", System.IO.Path.GetFileName(formatFiles.Single()));
        Assert.Equal(new[] { 2 }, frameNumber);
    }

    [Fact]
    public void StackClipsPlaybackLoadsTheFramesOfAClipThatTakesAnotherClipsPlace()
    {
        var a = VideoClip(FramesFolder(3), 100, 50);
        var b = VideoClip(FramesFolder(5), 120, 50);
        var t = Timeline(125, a, b);
        var node = StackClipsPlayback_QPowdld5t1SQM2pI6ICNWM.Create(NodeContext.Default);
        // At 125 both clips are running; a has 3 frames and b 5.
        node.Update(t, new IClip_I[] { a, b }.ToSpread(), 125, 0, "", false, false, false, out _, out var both, out _, out _, out _, out _, out _, out _);
        // The second update gets only a, and the frame count must follow it down to [3].
        node.Update(t, new IClip_I[] { a }.ToSpread(), 125, 0, "", false, false, false, out _, out var onlyA, out _, out _, out _, out _, out _, out _);
        Assert.Equal(new[] { 5, 3 }, both);
        Assert.Equal(new[] { 3 }, onlyA);
    }

    [Fact]
    public void ResolveFramesPicksTheFrameOfEachClipAtTheTimecode()
    {
        var folder = FramesFolder(5);
        // The file list is read once and passed in, so this node does no folder search of its own.
        var files = new VL.Lib.IO.Path(folder).GetFiles("*.png", false, false);
        var clip = VideoClip(folder, 100, 50);
        var t = Timeline(102, clip);
        var node = ResolveFrames_VspwU2O3SXLMpnWchB3XFf.Create(NodeContext.Default);
        node.Update(t, new[] { clip }.ToSpread(), new[] { 100 }.ToSpread(), new[] { 150 }.ToSpread(), new[] { files }.ToSpread(), 102, 0, "", false, false, false, out var fade, out var count, out var formatFiles, out var frames, out var frameNumber, out var invert, out var blend);
        // Two frames later, at 104, the frame number becomes 4.
        node.Update(t, new[] { clip }.ToSpread(), new[] { 100 }.ToSpread(), new[] { 150 }.ToSpread(), new[] { files }.ToSpread(), 104, 0, "", false, false, false, out _, out _, out _, out _, out var later, out _, out _);
        Assert.Equal(new[] { 1f }, fade);
        Assert.Equal(new[] { 5 }, count);
        Assert.Equal(new[] { 2 }, frameNumber);
        Assert.Equal(new[] { 4 }, later);
        Assert.Equal(0, invert);
    }

    [Fact]
    public void TheInitializersRegisterEveryNodeAndTheSerializersWithTheFactory()
    {
        var factory = Factory();
        // Each name must resolve to the node type, and the serializers must be registered for the
        // timeline and clip interfaces.
        Assert.Equal(typeof(TildaNode), factory.GetTypeByName("VVVV.Tilda.Tilda"));
        Assert.Equal(typeof(CalculateFade_R73rirqxAnZNbcXocL06ny), factory.GetTypeByName("VVVV.Tilda.CalculateFade"));
        Assert.Equal(typeof(IntervalTree_NQ0LR8Ejbi2QQ196fE1P6Q), factory.GetTypeByName("VL.Tilda.IntervalTree"));
        Assert.IsType<TildaTimelineSerializer_C>(factory.GetSerializer(typeof(TildaTimeline_C)));
        Assert.IsType<_Tilda_Sync_.VL.Tilda.ClipSerializer_C>(factory.GetSerializer(typeof(IClip_I)));
    }

    [Fact]
    public void CalculateFadeRampsInHoldsAndRampsOutToTheEndValue()
    {
        var fade = CalculateFade_R73rirqxAnZNbcXocL06ny.Create(NodeContext.Default);
        // The expected values fit a clip from 100 lasting 200 with a 20-frame fade in and 50-frame
        // fade out: 110 is halfway up, 200 holds at 1, 275 is halfway down over 250..300, and 90
        // and 310 give 0.
        var values = new[] { 90, 110, 200, 275, 310 }.Select(tc => { fade.Update(tc, 100, 200, 20, 50, 0f, out var f); return f; });
        Assert.Equal(new[] { 0f, 0.5f, 1f, 0.5f, 0f }, values);
    }

    [Fact]
    public void GetClipsByCategoryGivesTimesAndFadesOfTheCategorysClips()
    {
        // Two Red clips, A over 100..200 with a 20-frame fade in and variable "a", and C over
        // 300..310; at 110 only A runs.
        var t = Timeline(110, Clip("A", 100, 100, "Red", 20, 0, "a"), Clip("B", 100, 100, "Blue"), Clip("C", 300, 10, "Red"));
        var node = GetClipsByCategory_HPRMFHL9oWxNLiS8gXncd9.Create(NodeContext.Default);
        node.Update(t, "Red", false, 0f, out _, out var clips, out var names, out var active, out var normalized, out var seconds, out var starts, out var durations, out var fadeIns, out var fades, out var categories, out var variables, out _, out _);
        Assert.Equal(new[] { "A", "C" }, names);
        Assert.Equal(new[] { true, false }, active);
        // A is 10 of its 100 frames in, 0.1 normalized and 10/50 in seconds; its fade is halfway
        // up the 20-frame fade in.
        Assert.Equal(0.1f, normalized[0], 4);
        Assert.Equal(10f / 50f, seconds[0], 4);
        Assert.Equal(0.5f, fades[0], 4);
        Assert.Equal(new[] { 100, 300 }, starts);
        Assert.Equal("a", variables[0]);
        // With the flag set, only active clips are given, leaving A.
        node.Update(t, "Red", true, 0f, out _, out _, out var activeNames, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _);
        Assert.Equal(new[] { "A" }, activeNames);
    }

    [Fact]
    public void GetClipsByNameGivesTheNamedClipsWithTheirTimesAndFades()
    {
        // At 125 the first A is 25 of 50 frames in with a 50-frame fade in, so both its normalized
        // position and fade are 0.5; the second A has not started.
        var t = Timeline(125, Clip("A", 100, 50, fadeIn: 50, variable: "v"), Clip("B", 100, 50), Clip("A", 200, 50));
        var node = GetClipsByName_S798NweVgmeQZWxBebxR2g.Create(NodeContext.Default);
        node.Update(t, "A", false, 0f, out _, out var clips, out var active, out var normalized, out var seconds, out var fades, out var variables);
        Assert.Equal(2, clips.Count);
        Assert.Equal(new[] { true, false }, active);
        Assert.Equal(new[] { 0.5f, 0f }, normalized);
        Assert.Equal(25f / 50f, seconds[0], 4);
        Assert.Equal(0.5f, fades[0], 4);
        Assert.Equal(new[] { "v", "" }, variables);
    }

    [Fact]
    public void GetClipsByRegexMatchesClipNamesByPattern()
    {
        var t = Timeline(105, Clip("Intro1", 100, 10), Clip("Intro2", 200, 10), Clip("Outro", 100, 10));
        var node = GetClipsByRegex_CWO3aSu9N3IMQ2gqw90Iuw.Create(NodeContext.Default);
        // "^Intro" matches Intro1 and Intro2 but not Outro; at 105 Intro1 is halfway through its
        // 10 frames.
        node.Update(t, false, "^Intro", 0f, out _, out var clips, out var names, out var active, out var normalized, out _, out _, out _, out _, out _);
        Assert.Equal(new[] { "Intro1", "Intro2" }, names);
        Assert.Equal(new[] { true, false }, active);
        Assert.Equal(0.5f, normalized[0], 4);
    }

    [Fact]
    public void GoToClipSetsTheTimecodeToTheNamedClipPlusTheOffset()
    {
        var t = Timeline(0, Clip("Intro", 120, 10), Clip("Intro", 300, 10), Clip("Outro", 500, 10));
        var node = GoToClip.Create(NodeContext.Default);
        // The first Intro starts at 120, so offset -10 gives frame 110, and the timecode moves
        // there; found is 2, the count of clips named Intro.
        node.Update(t, -10, "Intro", true, out var frame, out var found);
        t.GetTC(out var tc);
        Assert.Equal((110, 2, 110), (frame, found, tc));
        // An unknown name gives frame 0 and found 0.
        node.Update(t, 5, "Missing", false, out var missingFrame, out var missingFound);
        Assert.Equal((0, 0), (missingFrame, missingFound));
    }

    [Fact]
    public void TimeControllerPlaysStopsTogglesAndSetsTheTimecode()
    {
        var t = Timeline(0);
        var node = TimeController_PZxflH9HdWLM01CXrHCVWj.Create(NodeContext.Default);
        var states = new List<int>();
        int State() { t.GetPlayState(out var s); return s; }
        // Play, stop, toggle, toggle give playing, stopped, playing, stopped as states 1, 0, 1, 0.
        node.Update(t, true, false, false, 0, false); states.Add(State());
        node.Update(t, false, true, false, 0, false); states.Add(State());
        node.Update(t, false, false, true, 0, false); states.Add(State());
        node.Update(t, false, false, true, 0, false); states.Add(State());
        // The last two inputs set the timecode to 77.
        node.Update(t, false, false, false, 77, true);
        t.GetTC(out var tc);
        Assert.Equal(new[] { 1, 0, 1, 0 }, states);
        Assert.Equal(77, tc);
    }

    [Fact]
    public void TimeControllerJumpsOverForwardClipsAndStopsAtStopClips()
    {
        // Timecode 110 lies inside the Forward clip F over 100..150.
        var t = Timeline(110, Clip("F", 100, 50, "Forward"), Clip("S", 200, 10, "Stop"));
        var node = TimeController_PZxflH9HdWLM01CXrHCVWj.Create(NodeContext.Default);
        node.Update(t, true, false, false, 0, false);
        // The update after play jumps to 150, F's end.
        node.Update(t, false, false, false, 0, false);
        t.GetTC(out var afterForward);
        t.SetTC(205, false);
        // 205 lies in the Stop clip S over 200..210, so playback stops.
        node.Update(t, false, false, false, 0, false);
        t.GetPlayState(out var afterStop);
        Assert.Equal(150, afterForward);
        Assert.Equal(0, afterStop);
    }

    [Fact]
    public void TimeControllerStopsAgainAtTheSecondStopClip()
    {
        var t = Timeline(95, Clip("S1", 100, 10, "Stop"), Clip("S2", 200, 10, "Stop"));
        var node = TimeController_PZxflH9HdWLM01CXrHCVWj.Create(NodeContext.Default);
        int State() { t.GetPlayState(out var s); return s; }
        // Started at 95, before S1; the timecode is then moved into S1 at 105.
        node.Update(t, true, false, false, 0, false);
        t.SetTC(105, false);
        node.Update(t, false, false, false, 0, false);
        var atFirst = State();
        // Playing again inside S1 must not stop at S1 a second time, but S2 at 205 stops it.
        node.Update(t, true, false, false, 0, false);
        var playingOn = State();
        node.Update(t, false, false, false, 0, false);
        var stillPlaying = State();
        t.SetTC(205, false);
        node.Update(t, false, false, false, 0, false);
        Assert.Equal((0, 1, 1, 0), (atFirst, playingOn, stillPlaying, State()));
    }

    [Fact]
    public void GetForwardClipsGivesTheRemainingFramesOfTheForwardClipAtTheTimecode()
    {
        var node = GetForwardClips_BBC8VRUqXP8PSzIugwl4gh.Create(NodeContext.Default);
        // At 120 in F over 100..150 the node gives one clip, 30 frames left and end 150; D, in
        // category Default, is not counted.
        node.Update(Timeline(120, Clip("F", 100, 50, "Forward"), Clip("D", 100, 50)), out var count, out var remaining, out var end);
        Assert.Equal((1, 30, 150), (count, remaining, end));
        // On F's first frame, 100, F already counts.
        node.Update(Timeline(100, Clip("F", 100, 50, "Forward")), out var onStart, out _, out _);
        Assert.Equal(1, onStart);
    }

    [Fact]
    public void ChangeCategoryForSelectedClipsChangesTheClipsInsideTheRange()
    {
        // Category Red changes to Green inside frames 0..200; the last flag triggers it.
        var t = Timeline(7, Clip("In", 10, 50, "Red"), Clip("Edge", 0, 50, "Red"), Clip("Blue", 20, 10, "Blue"));
        var node = ChangeCategoryForSelectedClips_CFNsZ40Om4KORGH1W3yizn.Create(NodeContext.Default);
        node.Update(t, "Red", 0, 200, "Green", true, out var count, out var tc);
        t.GetClips(out var clips, out _);
        // Only In changes; Edge, starting at frame 0, stays Red, Blue is another category, and the
        // timecode stays 7.
        Assert.Equal((1, 7), (count, tc));
        Assert.Equal(new[] { "Blue:Blue", "Edge:Red", "In:Green" }, clips.Values.Select(c => { c.GetCategory(out var k); return Name(c) + ":" + k; }).OrderBy(s => s));
    }

    [Fact]
    public void SetVariableWritesTheVariableOfTheFlaggedClips()
    {
        var a = Clip("A", 0, 10);
        var b = Clip("B", 20, 10);
        var t = Timeline(0, a, b);
        var node = SetVariable_RSfuAGZxZr5NhX76iV91BG.Create(NodeContext.Default);
        // The flags are true for A and false for B: A gets "x" and its result entry is the changed
        // clip, while B's entry is null and B keeps its empty variable.
        node.Update(t, new[] { a, b }.ToSpread(), new[] { "x", "y" }.ToSpread(), new[] { true, false }.ToSpread(), out var result);
        t.GetClips(out var clips, out _);
        string Variable(IClip_I c) { c.Split(out _, out _, out _, out _, out _, out _, out _, out var v, out _, out _, out _); return v; }
        Assert.Equal("x", Variable(result[0]));
        Assert.Null(result[1]);
        Assert.Equal(new[] { "A:x", "B:" }, clips.Values.Select(c => Name(c) + ":" + Variable(c)).OrderBy(s => s));
    }

    [Fact]
    public void StopOnStopClipKeepsTheClipsOfTheCategory()
    {
        var node = StopOnStopClip_Eos0tIuUbqqPr6uDFD6TF8.Create(NodeContext.Default);
        // The result keeps only the clips in the named category, in input order.
        node.Update(new[] { Clip("A", 0, 1, "Stop"), Clip("B", 0, 1), Clip("C", 0, 1, "Stop") }, "Stop", out var stops);
        Assert.Equal(new[] { "A", "C" }, stops.Select(Name));
    }

    [Fact]
    public void GetAccumulatedStacksCountsTheFilesOfEveryListedFolder()
    {
        var root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "stacks-" + Guid.NewGuid());
        var one = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(root, "one")).FullName;
        var two = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(root, "two")).FullName;
        // Two folders: "one" with two png files, "two" with one png and one txt file.
        foreach (var f in new[] { "one/a.png", "one/b.png", "two/c.png", "two/d.txt" })
            System.IO.File.WriteAllText(System.IO.Path.Combine(root, f), "");
        var node = GetAccumulatedStacks_Lcg82ArrPqFOOoMbNBwXSR.Create(NodeContext.Default);
        // The folders go in as one comma-separated string; the pattern leaves out d.txt, giving 3
        // files.
        node.Update("*.png", one + "," + two, out var directories, out var count, out var frames);
        Assert.Equal(new[] { one, two }, directories);
        Assert.Equal(3, count);
        Assert.Equal(new[] { "a.png", "b.png", "c.png" }, frames.Select(p => System.IO.Path.GetFileName((string)p)));
    }

    /// <summary>
    /// Supplies the defaults the generic node's Create needs: an empty observable and a Changed
    /// node built with this same struct.
    /// </summary>
    struct ThrottleWitness : _CoreLibBasics_.Primitive.Advanced.Adaptive.IAdaptiveCreateDefault<IObservable<int>>,
        _CoreLibBasics_.Primitive.Advanced.Adaptive.IAdaptiveCreateDefault<_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<IObservable<int>>>
    {
        public void CreateDefault(out IObservable<int> Output) => Output = System.Reactive.Linq.Observable.Empty<int>();
        public void CreateDefault(out _CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<IObservable<int>> Output) =>
            Output = _CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<IObservable<int>>.CreateDefault<ThrottleWitness>();
    }

    [Fact]
    public void ThrottleLetsThroughOnlyTheLastValueOfABurst()
    {
        var source = new System.Reactive.Subjects.Subject<int>();
        var node = _Tilda_vvvv_.Reactive.Advanced.Throttle_UvSZXq7iR3QLRZ6MSYP9hk<int>.Create<ThrottleWitness>(NodeContext.Default);
        node.Update(source, TimeSpan.FromMilliseconds(100), out var throttled, out var changed);
        var seen = new List<int>();
        throttled.Subscribe(seen.Add);
        // Three values at once, well inside the 100 ms window; after 400 ms only the last, 3, has
        // come through.
        source.OnNext(1); source.OnNext(2); source.OnNext(3);
        Thread.Sleep(400);
        // A second update with the same source and time span reports no change and gives back the
        // same observable.
        node.Update(source, TimeSpan.FromMilliseconds(100), out var same, out var changedAgain);
        Assert.True(changed);
        Assert.False(changedAgain);
        Assert.Same(throttled, same);
        Assert.Equal(new[] { 3 }, seen);
    }

    [Fact]
    public void TildaShowsTheErrorAndStartsANewTimelineWhenLoadedWithAnEmptyPath()
    {
        // An empty path fails to load just as bad XML does: one dialog and an empty timeline.
        var opened = FrameClosingLoadDialogs("", out var dialogs);
        Assert.Equal(new[] { "Load XML" }, dialogs);
        Assert.Empty(ClipNames(opened));
    }

    [Fact]
    public void GetEnvelopeClampedGivesZeroForAnEnvelopeWithoutKnots()
    {
        // At the clip's first frame both sample positions are the clip start: Map of a zero-width range gives NaN.
        var envelope = _Tilda_EnvelopeClip_.VL.Tilda.EnvelopeClip_R.Create_(NodeContext.Default, "E", 0, 100, 100, 0, 0, "", "", 0, 100);
        // No spline is set, so the envelope has no knots; the clamped flag is true and the value
        // must be 0.
        GetEnvelope_TIpk7JsEmOQPsGLGywO93W.Create(NodeContext.Default).Update(Timeline(100, envelope), new IClip_I[] { envelope }, 100, true, out var values);
        Assert.Equal(0f, values.Single());
    }

    /// <summary>The clip's own fields (not the generated __ slots), and those of the records and lists it holds, are equal.</summary>
    static void AssertSameFields(object expected, object actual, string path)
    {
        // Records are compared by type and then by each public instance field whose name does not
        // start with "__", recursing with the field name added to the path.
        if (expected is VLObject)
        {
            Assert.True(expected.GetType() == actual?.GetType(), path);
            foreach (var field in expected.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).Where(f => !f.Name.StartsWith("__")))
                AssertSameFields(field.GetValue(expected), field.GetValue(actual), path + "." + field.Name);
        }
        else if (expected is System.Collections.IEnumerable items && !(expected is string))
        {
            var expectedItems = items.Cast<object>().ToArray();
            var actualItems = ((System.Collections.IEnumerable)actual).Cast<object>().ToArray();
            // Lengths first, then items pair by pair, with the index added to the path such as
            // "K.Keyframes[1]".
            Assert.True(expectedItems.Length == actualItems.Length, path);
            for (var i = 0; i < expectedItems.Length; i++)
                AssertSameFields(expectedItems[i], actualItems[i], path + "[" + i + "]");
        }
        else
            Assert.True(Equals(expected, actual), $"{path}: {expected} != {actual}");
    }

    [Fact]
    public void EveryClipKindComesBackFieldByFieldFromCtrlSAndCtrlL()
    {
        var knot = new Func<float, float, _VL_Bezier_Cubic_.Math.Advanced.BezierKnot_R<Xenko.Core.Mathematics.Vector2>>((x, y) =>
            new _VL_Bezier_Cubic_.Math.Advanced.BezierKnot_R<Xenko.Core.Mathematics.Vector2>(NodeContext.Default, new Xenko.Core.Mathematics.Vector2(x, y), new Xenko.Core.Mathematics.Vector2(x - 5, y), new Xenko.Core.Mathematics.Vector2(x + 5, y), 2));
        // One clip of each kind, every one with fields set away from the defaults: envelope
        // spline, keyframe capacity, audio path, video FPS, custom text and folder, and a control
        // clip with fades and variable.
        var clips = new IClip_I[]
        {
            _Tilda_EnvelopeClip_.VL.Tilda.EnvelopeClip_R.Create_(NodeContext.Default, "E", 0, 0, 100, 5, 5, "", "Env", 0, 100)
                .SetSpline(new _VL_Bezier_Cubic_.Math.Experimental.BezierSpline_R<Xenko.Core.Mathematics.Vector2>(NodeContext.Default, new[] { knot(0, 0), knot(50, 1), knot(100, 0.5f) }.ToSpread())),
            Ramp("K", 100).SetCapacity(2),
            _Tilda_AudioClip_.VL.Tilda.AudioClip_R.Create_(NodeContext.Default, "A", 1, 0, 80, 0, 10, "", "Audio", 3, 90).SetFilepath(new VL.Lib.IO.Path(System.IO.Path.Combine(Folder, "a.wav"))),
            VideoClip("", 200, 50).SetFPS(25).SetCustom("custom").SetVariable_(FramesFolder(3)),
            Clip("C", 300, 40, "Stop", 2, 3, "var"),
        };
        var file = SavedFile();
        var node = TildaNode.Create(NodeContext.Default);
        var timeline = Frame(node, file);
        // The clips are added to the node's own timeline, so Ctrl+S saves them with the rest of
        // its state.
        foreach (var clip in clips)
            timeline.AddClip(clip);
        Frame(node, file, editor: Editor(Keys.ControlKey, Keys.S));
        // C is the last clip listed, so its name in the file is taken as the sign the save was
        // written.
        Assert.True(WaitFor(() => Read(file).Contains("<Name>C</Name>")));
        Frame(node, file, editor: Editor(Keys.ControlKey, Keys.L)).GetClips(out var reloaded, out _);
        Assert.Equal(clips.Length, reloaded.Count);
        foreach (var clip in clips)
        {
            clip.GetGUID(out var guid);
            // Each reloaded clip is found by its GUID, so the comparison does not depend on order.
            AssertSameFields(clip, reloaded[guid], Name(clip));
        }
    }

    [Fact]
    public void GetKeyframeClipValueOnTheLastKeyframesFrameGivesItsValues()
    {
        // The timecode is a keyframe's frame: the search finds it as both neighbours (a range of zero width).
        var clip = Ramp("K", 100);
        // Timecode 200 is the clip's frame 100, its last keyframe, which must give that keyframe's
        // values [1, 20].
        GetKeyframeClipValue_VdzVLGHayaNN6BYMcG0uah.Create(NodeContext.Default).Update(Timeline(200, clip), false, clip, Spread<float>.Empty, out _, out var values, out _, out _, out _);
        Assert.Equal(new[] { 1f, 20f }, values);
    }

    [Fact]
    public void EachNodeRunsOnTheDefaultInputsOfItsRunEntry()
    {
        // A run entry hands its node a default clip, client or timeline; a control name with no control skips the form update.
        Assert.NotNull(_Tilda_Sync_.VL.Tilda.Timeline_ADthxMeYQG1LUhDaUCaoU5.__RunTimeline(_Tilda_Sync_.VL.Tilda.Timeline_ADthxMeYQG1LUhDaUCaoU5.CreateDefault()));
        Assert.NotNull(_Tilda_Sync_.VL.Tilda.ClipSerializer_C.__RunClipSerializer(_Tilda_Sync_.VL.Tilda.ClipSerializer_C.CreateDefault()));
        Assert.NotNull(_Tilda_Sync_.VL.Tilda.SelectClipsStream_A38gLuSU7stPxu92F6dT2D.__RunSelectClipsStream(_Tilda_Sync_.VL.Tilda.SelectClipsStream_A38gLuSU7stPxu92F6dT2D.CreateDefault()));
        Assert.NotNull(_Tilda_Sync_.VL.Tilda.Streams_VqFCvccMIjRNcf12EISOLe.__RunStreams(_Tilda_Sync_.VL.Tilda.Streams_VqFCvccMIjRNcf12EISOLe.CreateDefault()));
        Assert.NotNull(_Tilda_GUI_.VL.Tilda.RenderClipDefault_SRJg1J0GuqzLzMvhb6BdMv.__RunRenderClipDefault(_Tilda_GUI_.VL.Tilda.RenderClipDefault_SRJg1J0GuqzLzMvhb6BdMv.CreateDefault()));
        Assert.NotNull(_Tilda_GUI_.VL.Tilda.SnappingPoints_OlmNahimFitNvjCTcenQIU.__RunSnappingPoints(_Tilda_GUI_.VL.Tilda.SnappingPoints_OlmNahimFitNvjCTcenQIU.CreateDefault()));
        Assert.NotNull(_Tilda_GUI_.VL.Tilda.ClipRectangle_Nfum81DtUoZOPejVsBDXxy.__RunClipRectangle(_Tilda_GUI_.VL.Tilda.ClipRectangle_Nfum81DtUoZOPejVsBDXxy.CreateDefault()));
        Assert.NotNull(_Tilda_GUI_.VL.Tilda.ClipRectangleSimple_P9lkA9UteGjPLeJ97Pr8gu.__RunClipRectangleSimple(_Tilda_GUI_.VL.Tilda.ClipRectangleSimple_P9lkA9UteGjPLeJ97Pr8gu.CreateDefault()));
        Assert.NotNull(_Tilda_EnvelopeClip_.VL.Tilda.EnvelopeClipEditor_ATqnOBxA9JuNxRW2fBYHvc.__RunEnvelopeClipEditor(_Tilda_EnvelopeClip_.VL.Tilda.EnvelopeClipEditor_ATqnOBxA9JuNxRW2fBYHvc.CreateDefault()));
        Assert.NotNull(_Tilda_KeyframesClip_.VL.Tilda.EditorBackground_IItrTPUiZJqLBTosG8IraE.__RunEditorBackground(_Tilda_KeyframesClip_.VL.Tilda.EditorBackground_IItrTPUiZJqLBTosG8IraE.CreateDefault()));
        Assert.NotNull(_Tilda_Forms_.VL.Tilda.ApplyForm_R.__RunApplyForm(_Tilda_Forms_.VL.Tilda.ApplyForm_R.CreateDefault()));
    }
}
