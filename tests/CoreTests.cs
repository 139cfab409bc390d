/*
 * Tests the timeline model: clip and category bookkeeping, the external clock, looping, stopping,
 * undo, XML round trips and the nodes that find, loop, stop, drag and filter clips. Most tests
 * build a timeline with Timeline() and control clips with Clip(), chain fluent calls and read
 * results through out parameters. While playing, the timecode advances through Update by the
 * change in the clock value passed in, so tests feed rising numbers and check the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using _Tilda_Core_.VL.Tilda;
using VL.Core;
using VL.Lib.Collections;
using Xenko.Core.Mathematics;
using Xunit;

// The timeline model (_Tilda_Core_).
// One collection: both classes initialize the same factory, which must not run twice at once.
[Collection("Tilda timeline")]
public class CoreTests
{
    /// <summary>
    /// A control clip with an empty Guid, y 0, no variable, in point 0 and a source length equal to
    /// its duration; Clip("A", 0, 10) covers frames 0 up to 10.
    /// </summary>
    static IClip_I Clip(string name, int start, int duration, string category = "Default", int fadeIn = 0, int fadeOut = 0) =>
        ControlClip_R.Create_(NodeContext.Default, Guid.Empty, name, 0, start, duration, fadeIn, fadeOut, "", category, 0, duration);

    static TildaTimeline_C Timeline() => TildaTimeline_C.__Create__(NodeContext.Default);

    static string Name(IClip_I clip) { clip.GetName(out var name); return name; }

    static string[] Names(IEnumerable<IClip_I> clips) => clips.Select(Name).ToArray();

    [Fact]
    public void ClipsAreAddedSetAndRemovedAndOnlyTheLoudWaysRaiseEvents()
    {
        var t = Timeline();
        var events = new List<string>();
        // Each event source is fetched after some calls have already run, and the asserted list
        // shows those earlier calls (adding A, updating to B2, removing B) raise nothing for the
        // later subscriber.
        t.AddClip(Clip("A", 0, 10)).OnClipAdded_(out var added);
        added.Subscribe(c => events.Add("added " + Name(c)));
        var b = Clip("B", 20, 10);
        t.AddClip(b).AddClipSilently(Clip("C", 40, 10));
        t.SetClip(b.SetName("B2")).OnClipUpdated_(out var updated);
        updated.Subscribe(c => events.Add("updated " + Name(c)));
        // SetClipSilently raises no update; SetClip with B4 does.
        t.SetClipSilently(b.SetName("B3")).SetClip(b.SetName("B4"));
        t.RemoveClip(b).OnClipRemoved_(out var removed);
        removed.Subscribe(c => events.Add("removed " + Name(c)));
        t.GetClips(out var clips, out _);
        // Removing X, which was never added, still raises a removed event.
        t.RemoveClipSilently(clips.Values.Single(c => Name(c) == "C")).RemoveClip(Clip("X", 0, 1));

        t.GetClips(out clips, out _);
        // Removing the original b took out the clip renamed to B4, since only A is left.
        Assert.Equal(new[] { "A" }, Names(clips.Values));
        Assert.Equal(new[] { "added B", "updated B4", "removed X" }, events);
    }

    [Fact]
    public void CategoriesAreAddedFoundColouredCleanedAndRemoved()
    {
        var red = TildaCategory_R.Create(NodeContext.Default, "Red", new Color4(1, 0, 0, 1));
        var t = Timeline().AddCategory(red).AddCategory(TildaCategory_R.Create(NodeContext.Default, "Unused", new Color4(0, 1, 0, 1)));
        t.AddClip(Clip("A", 0, 10, "Red"));
        // A missing category name falls back to half-transparent white.
        t.GetCategoryByName("Red", out var found).GetCategoryColor("Red", out var color).GetCategoryColor("Missing", out var fallback);
        Assert.Same(red, found);
        Assert.Equal(new Color4(1, 0, 0, 1), color);
        Assert.Equal(new Color4(1, 1, 1, 0.5f), fallback);

        // Cleaning drops Unused, which no clip refers to. It keeps Red as well as Default, Forward
        // and Stop, which this test never added.
        t.CleanCategories().GetCategories(out var cleaned);
        Assert.Equal(new[] { "Default", "Forward", "Red", "Stop" }, cleaned.Keys.OrderBy(k => k));
        // Red is removed even though clip A still uses it.
        t.RemoveCategory(red).GetCategories(out var left);
        Assert.Equal(new[] { "Default", "Forward", "Stop" }, left.Keys.OrderBy(k => k));
    }

    [Fact]
    public void TheExternalClockAdvancesTheTimecodeOnlyWhilePlaying()
    {
        var t = Timeline();
        t.Update(1000);
        t.SetTC(100, true).OnSetTC_(out var onSetTC);
        var sent = new List<int>();
        onSetTC.Subscribe(sent.Add);
        // Setting the TC with false sends nothing. Playing from clock 1000 to 1002 moves the TC by
        // 2, from 100 to 102.
        t.SetTC(100, false).SetPlayState(1, true).Update(1002).GetTC(out var playing).GetClock(out var step);
        // While stopped, the jump to clock 1010 leaves the TC at 102.
        t.SetPlayState(0, true).Update(1010).GetTC(out var stopped);
        Assert.Equal(102, playing);
        Assert.Equal(2, step);
        Assert.Equal(102, stopped);
        Assert.Empty(sent);
    }

    [Fact]
    public void WithTheLoopOnTheTimecodeWrapsIntoTheLoopRange()
    {
        var t = Timeline().LoopSetStart(100).LoopSetEnd(200).LoopStateToggle();
        t.GetLoopRange(out var range).GetLoopState(out var looping);
        t.Update(1000);
        // Clock 1000 to 1005 moves 198 by 5 to 203, which is 3 past the loop end 200 and wraps to
        // 100 + 3 = 103.
        t.SetTC(198, true).SetPlayState(1, true).Update(1005).GetTC(out var wrapped);
        Assert.True(looping);
        Assert.Equal(new VL.Lib.Mathematics.Range<int>(100, 200), range);
        Assert.Equal(103, wrapped);
    }

    [Fact]
    public void APlayingTimelineLoopsAtTheEndOfALoopClipAndSaysSo()
    {
        var t = Timeline().AddClip(Clip("L", 100, 50, "Loop"));
        // The subscriber sees only the two updates below. 148 to 149 stays inside the clip;
        // reaching 150, the end of L at 100 + 50, sends the TC to 100 and reports true.
        t.Update(1000).Update(1000).GetLoopEvent(out var loopEvent);
        var events = new List<bool>();
        loopEvent.Subscribe(events.Add);
        t.SetTC(148, false).SetPlayState(1, false).Update(1001).Update(1002).GetTC(out var tc);
        Assert.Equal(100, tc);
        Assert.Equal(new[] { false, true }, events);
    }

    [Fact]
    public void UndoAndRedoRestoreThePushedClips()
    {
        var t = Timeline();
        // The first flag pushes the current clips, once after A and again after A and B.
        t.AddClip(Clip("A", 0, 10)).Undo(true, false, false);
        t.AddClip(Clip("B", 20, 10)).Undo(true, false, false);
        // The second flag steps back to the first snapshot, and the third restores the second.
        t.Undo(false, true, false).GetClips(out var undone, out _);
        t.Undo(false, false, true).GetClips(out var redone, out _);
        Assert.Equal(new[] { "A" }, Names(undone.Values));
        Assert.Equal(new[] { "A", "B" }, Names(redone.Values).OrderBy(n => n));
    }

    [Fact]
    public void ATimelineIsWrittenToXmlAndReadBackEqual()
    {
        var factory = VLFactory.Current;
        // Registers the generated types with the factory before Serialize and Deserialize use it.
        VL.Core.CompilerServices.AssemblyInitializer<_Tilda_vvvv_.Otb5JmblH0JPwH2dgD0qnLInitializer>.Default.Init(factory);
        var t = TildaTimeline_C.Create(NodeContext.Default, Guid.NewGuid(), "Show", 42, 0, System.Collections.Immutable.ImmutableDictionary<Guid, IClip_I>.Empty, Spread<IClip_I>.Empty, System.Collections.Immutable.ImmutableDictionary<string, TildaCategory_R>.Empty, 25, "stamp");
        var keyframes = new[] { 0.5f }.ToSpread();
        t.AddClip(_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R.Create_(NodeContext.Default, "A", 0, 10, 20, 2, 3, "", "Stop", 0, 20).AddKeyframe(5, 0, 0, keyframes)).AddCategory(TildaCategory_R.Create(NodeContext.Default, "Red", new Color4(1, 0, 0, 1)));

        XElement xml = Serialization.Serialize(factory, t);
        // Reading back from re-parsed text makes the round trip cover the written string as well
        // as the element tree.
        var back = Serialization.Deserialize<TildaTimeline_C>(factory, XElement.Parse(xml.ToString()));

        t.Split(out var id, out var name, out var tc, out _, out var clips, out _, out _, out _, out var categories, out var framebase, out _, out var stamp);
        back.Split(out var id2, out var name2, out var tc2, out _, out var clips2, out _, out _, out _, out var categories2, out var framebase2, out _, out var stamp2);
        Assert.Equal(new object[] { id, name, tc, framebase, stamp }, new object[] { id2, name2, tc2, framebase2, stamp2 });
        Assert.Equal(categories.Keys.OrderBy(k => k), categories2.Keys.OrderBy(k => k));
        categories2["Red"].Split(out _, out var red);
        Assert.Equal(new Color4(1, 0, 0, 1), red);
        var clip = clips2.Values.Single();
        clip.Split(out var clipName, out var clipId, out _, out var start, out var duration, out var fadeIn, out var fadeOut, out _, out var category, out _, out _);
        // The keyframe clip comes back with its id, start 10, duration 20, fades 2 and 3 and
        // category Stop.
        Assert.Equal(new object[] { "A", clips.Keys.Single(), 10, 20, 2, 3, "Stop" }, new object[] { clipName, clipId, start, duration, fadeIn, fadeOut, category });
        ((_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R)clip).GetKeyframes(out var frames);
        Assert.Single(frames);
    }

    [Fact]
    public void TheIntervalTreeFindsTheClipsActiveAtATimecode()
    {
        var clips = new[] { Clip("A", 0, 10), Clip("B", 5, 10), Clip("C", 20, 10) }.ToSpread();
        var tree = IntervalTree_NQ0LR8Ejbi2QQ196fE1P6Q.Create(NodeContext.Default);
        // A covers 0..10, B 5..15 and C 20..30, with the end excluded: 7 is in A and B, 10 only in
        // B, 15 in none and 29 in C.
        tree = tree.Update(7, clips, out var at7).Update(10, clips, out var at10).Update(15, clips, out var at15).Update(29, clips, out var at29);
        Assert.Equal(new[] { "A", "B" }, Names(at7));
        Assert.Equal(new[] { "B" }, Names(at10));
        Assert.Empty(at15);
        Assert.Equal(new[] { "C" }, Names(at29));
    }

    [Fact]
    public void ALoopClipSendsTheTimecodeBackToItsStart()
    {
        var clips = new[] { Clip("L", 100, 50, "Loop"), Clip("Other", 300, 50) };
        var node = LoopOnLoopClips_AyzgrW4wKpsLItCRsQoGJo.Create(NodeContext.Default);
        // Loop clip L ends at 150. 120 passes through, 150 returns true with TC 100, and 340 lies
        // in a Default clip and comes back unchanged.
        node.Update(clips, 120, out var inside, out var tcInside).Update(clips, 150, out var atEnd, out var tcAtEnd).Update(clips, 340, out var other, out var tcOther);
        Assert.Equal((false, 120), (inside, tcInside));
        Assert.Equal((true, 100), (atEnd, tcAtEnd));
        Assert.Equal((false, 340), (other, tcOther));
    }

    [Fact]
    public void AStopClipHoldsThePlayingTimecodeAndSignalsOnce()
    {
        var clips = new[] { Clip("S", 100, 10, "Stop") };
        var node = StopOnStopClips_Mu58Jdfyl0eMJ7xdtainuV.Create(NodeContext.Default);
        node.Update(clips, 50, 0, out _, out _, out _).Update(clips, 90, 1, out _, out var tc90, out var stop90)
            .Update(clips, 110, 1, out _, out var tc110, out var stop110).Update(clips, 120, 1, out _, out var tc120, out var stop120);
        // Stop clip S covers 100..110. Once the third input is 1, reaching 110 holds the TC at the
        // clip start 100 and signals; at 120 it still holds 100 but does not signal again.
        Assert.Equal((90, false), (tc90, stop90));
        Assert.Equal((100, true), (tc110, stop110));
        Assert.Equal((100, false), (tc120, stop120));
    }

    [Fact]
    public void DraggingAndClipOperationsMoveAndTrimByTheDragOffset()
    {
        var clip = ControlClip_R.Create_(NodeContext.Default, Guid.Empty, "A", 0, 100, 200, 20, 30, "", "", 0, 500);
        var drag = Dragging_C.Create(NodeContext.Default, Spread<int>.Empty, Timeline(), clip, 100, new Vector2(0, 20));
        // Moving from frame 100 and y 20 to frame 130 and y 35 gives offsets 130 - 100 = 30 and 35
        // - 20 = 15; the x of 7 shows in neither.
        drag.Update(130, new Vector2(7, 35), false, false).GetDragOffsets(out var frames, out var y);
        Assert.Equal((30, 15f), (frames, y));

        var op = ClipOperation_C.Create(NodeContext.Default, clip).UpdateParameters(drag);
        op.TrimEnd(out var trimmedEnd).TrimStart(out var trimmedStart);
        trimmedEnd.Split(out _, out _, out _, out var endStart, out var endDuration, out _, out _, out _, out _, out _, out var endSource);
        trimmedStart.Split(out _, out _, out _, out var startStart, out var startDuration, out _, out _, out _, out _, out _, out _);
        // TrimEnd adds 30 to duration 200 and source 500 and keeps the start. TrimStart moves the
        // start to 130 and shortens the duration to 170.
        Assert.Equal((100, 230, 530), (endStart, endDuration, endSource));
        Assert.Equal((130, 170), (startStart, startDuration));
    }

    [Fact]
    public void AControlClipKeepsItsFieldsAndGrowsToFitItsFades()
    {
        var clip = ControlClip_R.Create_(NodeContext.Default, Guid.Empty, "A", 2, 100, 50, 10, 5, "v", " ", 3, 60);
        // Duration 8 is below the 10 + 5 frames of fades, and the clip reports 16; the blank
        // category comes back as Default.
        clip.SetDuration_(8).Split_(out var name, out _, out var y, out var start, out var duration, out var fadeIn, out var fadeOut, out var variable, out var category, out var inPoint, out var source);
        Assert.Equal(new object[] { "A", 2, 100, 16, 10, 5, "v", "Default", 3, 60 }, new object[] { name, y, start, duration, fadeIn, fadeOut, variable, category, inPoint, source });
        var category2 = TildaCategory_R.Create(NodeContext.Default, "Red", new Color4(1, 0, 0, 1));
        category2.ToString_(out var categoryName);
        Assert.Equal("Red", categoryName);
    }

    [Fact]
    public void TheCachedQueriesFilterByCategoryAndNameAndReuseTheirResult()
    {
        var t = Timeline().AddClip(Clip("A", 0, 10, "Red")).AddClip(Clip("B", 20, 10, "Blue")).AddClip(Clip("A", 40, 10, "Blue"));
        t.Update(1);
        var byCategory = GetClipsByCategoryCached_NtUjOpiYwucLGWpwJqajhU.Create(NodeContext.Default);
        // With an empty input spread the timeline's own clips are searched, and a second identical
        // call returns the same spread instance.
        byCategory = byCategory.Update(t, Spread<IClip_I>.Empty, "Blue", out var blue).Update(t, Spread<IClip_I>.Empty, "Blue", out var blueAgain);
        var byName = GetClipsByNameCached_HVmsprRIQBaNtbMpYsHSwr.Create(NodeContext.Default);
        byName.Update(t, "A", out var named);
        // With a non-empty input only those clips are filtered: of the two named A, only the one
        // in Red is left.
        byCategory.Update(t, named, "Red", out var redOfNamed);
        Assert.Equal(new[] { "A", "B" }, Names(blue).OrderBy(n => n));
        Assert.Same(blue, blueAgain);
        Assert.Equal(2, named.Count);
        Assert.Equal(new[] { "A" }, Names(redOfNamed));
    }
}
