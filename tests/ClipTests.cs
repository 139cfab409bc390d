/*
 * Exercises the Tilda clip nodes (keyframe, envelope, audio and video clips, the folder scanner
 * and the cue player) against a fresh timeline in each test. Clips are made by their Create nodes,
 * read back with Clips, changed through nodes or setters and stored again with SetClip. Render
 * nodes are checked through Editor, which sets up a view showing the clips, and Painted, which
 * counts the pixels a layer touches. Tests that need files build them under the temp folder with a
 * GUID in the name and delete them in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using VL.Core;
using VL.Lib.Collections;
using _Tilda_Core_.VL.Tilda;
using _Tilda_KeyframesClip_.VL.Tilda;
using _Tilda_EnvelopeClip_.VL.Tilda;
using _Tilda_AudioClip_.VL.Tilda;
using _Tilda_VideoClip_.VL.Tilda;
using Xunit;

public class ClipTests
{
    /// <summary>
    /// Root context shared by all tests; nodes are created on it directly or on a numbered
    /// sub-context of it.
    /// </summary>
    static readonly NodeContext Ctx = new NodeContext(new uint[] { 5 }, false);

    static TildaTimeline_C NewTimeline() => TildaTimeline_C.__Create__(Ctx.CreateSubContext(1));

    /// <summary>
    /// Reads the timeline's clip dictionary and keeps only the clips of type T, in the dictionary's
    /// enumeration order.
    /// </summary>
    static T[] Clips<T>(TildaTimeline_C timeline)
    {
        timeline.GetClips(out var clips, out _);
        return clips.Values.OfType<T>().ToArray();
    }

    /// <summary>
    /// Wraps the T clips as a Spread of the clip interface, the form the keyframe nodes take as
    /// input.
    /// </summary>
    static Spread<IClip_I> AsClips<T>(TildaTimeline_C timeline) where T : IClip_I =>
        Spread.ToSpread(Clips<T>(timeline).Cast<IClip_I>());

    /// <summary>An editor in a 1000x400 pixel renderer that shows every clip of the timeline (the GUI sets both each frame).</summary>
    static _Tilda_GUI_.VL.Tilda.Editor_R Editor(TildaTimeline_C timeline)
    {
        timeline.GetClips(out var clips, out _);
        var editor = _Tilda_GUI_.VL.Tilda.Editor_R.Create(Ctx.CreateSubContext(5)).SetVisibleClips(System.Collections.Immutable.ImmutableHashSet.CreateRange(clips.Keys));
        // Reads back the editor's current view so that only the renderer size changes when the
        // view is set again.
        editor.GetView(out var offset, out var offsetY, out var frameOffset, out _, out var zoom, out var zoomY, out _, out var dragging);
        return editor.SetView(offset, offsetY, frameOffset, zoom, zoomY, new Xenko.Core.Mathematics.Vector2(1000, 400), dragging);
    }

    /// <summary>Number of pixels a layer paints on an empty 400x400 canvas (layer units scaled by 100 around the centre).</summary>
    static int Painted(VL.Skia.ILayer layer)
    {
        using (var bitmap = new SkiaSharp.SKBitmap(400, 400))
        using (var canvas = new SkiaSharp.SKCanvas(bitmap))
        {
            canvas.Clear(SkiaSharp.SKColors.Transparent);
            // Scale first, then translate: layer point (0,0) lands on pixel (200,200) and (-2,-2)
            // on (0,0), so the canvas covers -2..2 in layer units.
            var matrix = SkiaSharp.SKMatrix.CreateScale(100, 100).PostConcat(SkiaSharp.SKMatrix.CreateTranslation(200, 200));
            canvas.SetMatrix(matrix);
            layer.Render(new VL.Skia.CallerInfo(canvas, new SkiaSharp.SKRect(0, 0, 400, 400), matrix));
            canvas.Flush();
            // Any non-zero alpha counts, whatever the colour; the clear leaves every untouched
            // pixel at alpha 0.
            return bitmap.Pixels.Count(p => p.Alpha != 0);
        }
    }

    [Fact]
    public void KeyframesClipAddsKeyframesResizesValuesAndInterpolates()
    {
        var timeline = NewTimeline();
        // The clip starts at timeline frame 100, so keyframe frames are relative to it: timeline
        // frame 130 becomes frame 30.
        CreateKeyframeClip_BYuRsDZClQ1Ln3BKGWfKwh.Create(Ctx).Update(timeline, "Keys", 100, 0, 200, "K");
        Assert.Single(Clips<KeyframesClip_R>(timeline));

        // Add keyframes at timeline frames 130 and 110 (capacity 1), then write 10 into the one at 130.
        var node = GetSetKeyframe_JUnUUTuJdv3LEa162CC4sh.Create(Ctx.CreateSubContext(2));
        Spread<Spread<float>> values(float v) => Spread.ToSpread(new[] { Spread.ToSpread(new[] { v }) });
        Spread<Spread<float>> outValues;
        // Each pass sets the playhead and calls the node with only the add flag on; 130 is added
        // before 110, yet the list below comes back sorted by frame.
        foreach (var tc in new[] { 130, 110 })
        {
            timeline.SetTC(tc, false);
            node = node.Update(timeline, AsClips<KeyframesClip_R>(timeline), false, values(0), false, 1, false, false, true, false,
                out _, out outValues, out _, out _, out _, out _, out _, out _);
        }
        timeline.SetTC(130, false);
        // The same node, now with only the write flag on, puts values(10) into the keyframe under
        // the playhead at 130; onKeyframe reports that the playhead sits on one.
        node = node.Update(timeline, AsClips<KeyframesClip_R>(timeline), false, values(10), true, 1, false, false, false, false,
            out _, out _, out _, out _, out _, out var log, out var onKeyframe, out _);
        Assert.True(onKeyframe);
        Assert.Equal("Write Successful", log);
        var clip = Clips<KeyframesClip_R>(timeline).Single();
        clip.GetKeyframes(out var keyframes);
        // 130 - 100 = 30 and 110 - 100 = 10.
        Assert.Equal(new[] { 10, 30 }, keyframes.Select(k => k.Frame));
        // New keyframes ease by 50, clamped to the 20 frames between them.
        Assert.Equal(new[] { 10, 20 }, keyframes.Select(k => k.EaseIn));
        // The capacity is the 1 passed in the calls, which is the length of each keyframe's value
        // spread.
        clip.GetCapacity(out var capacity);
        Assert.Equal(1, capacity);

        // Halfway between the keyframes the symmetric ease curve gives the middle value.
        timeline.SetTC(120, false);
        node = node.Update(timeline, AsClips<KeyframesClip_R>(timeline), false, values(0), false, 1, false, false, false, false,
            out _, out outValues, out _, out _, out _, out _, out _, out _);
        // The keyframe at 10 holds 0 and the one at 30 holds 10, so frame 20 should give about 5.
        Assert.InRange(outValues.Single().Single(), 4.8f, 5.2f);

        // The curve and the handles are drawn.
        RenderKeyframeClip_FKoTLOIEicfOaGimiErLzw.Create(Ctx.CreateSubContext(4)).Update(Clips<KeyframesClip_R>(timeline).Single(),
            Editor(timeline), timeline, out var layer);
        Assert.True(Painted(layer) > 0);

        // Capacity up to 3 pads every keyframe with zeros, then down to 2.
        var setCapacity = SetCapacity_NvKr0UWIboMMQtTD7IZzPH.Create(Ctx.CreateSubContext(3));
        // The last flag applies the new capacity; keyframes[1] is the keyframe at frame 30, which
        // holds 10.
        setCapacity.Update(timeline, AsClips<KeyframesClip_R>(timeline), Spread.ToSpread(new[] { 3 }), true, out _, out _);
        Clips<KeyframesClip_R>(timeline).Single().GetKeyframes(out keyframes);
        Assert.Equal(new[] { 10f, 0f, 0f }, keyframes[1].Values);
        // Shrinking keeps the leading values and drops the tail.
        setCapacity.Update(timeline, AsClips<KeyframesClip_R>(timeline), Spread.ToSpread(new[] { 2 }), true, out _, out _);
        Clips<KeyframesClip_R>(timeline).Single().GetKeyframes(out keyframes);
        Assert.Equal(new[] { 10f, 0f }, keyframes[1].Values);

        // Remove the keyframe under the playhead.
        timeline.SetTC(130, false);
        // Only the last flag, remove, is on, so the keyframe at 10 is all that remains.
        node.Update(timeline, AsClips<KeyframesClip_R>(timeline), false, values(0), false, 3, false, false, false, true,
            out _, out _, out _, out _, out _, out _, out _, out _);
        Clips<KeyframesClip_R>(timeline).Single().GetKeyframes(out keyframes);
        Assert.Equal(new[] { 10 }, keyframes.Select(k => k.Frame));
    }

    [Fact]
    public void EnvelopeClipKnotsAreSanitizedEvaluatedAndDrawn()
    {
        var timeline = NewTimeline();
        // The clip covers timeline 100..200, and knot x runs in clip frames 0..100.
        CreateEnvelopeClip_Ku7ztSHDcY1NDPpoBG29Qj.Create(Ctx).Update(timeline, "Env", 100, 0, 100, "E");
        var clip = Clips<EnvelopeClip_R>(timeline).Single();

        // Knots given out of order: (100, 1) before (0, 0). The sanitizer sorts them by x.
        Xenko.Core.Mathematics.Vector2 v(float x, float y) => new Xenko.Core.Mathematics.Vector2(x, y);
        // Each knot puts both handles on its own position, so the segment between knots is a
        // straight line.
        _VL_Bezier_Cubic_.Math.Advanced.BezierKnot_R<Xenko.Core.Mathematics.Vector2> knot(float x, float y) =>
            new _VL_Bezier_Cubic_.Math.Advanced.BezierKnot_R<Xenko.Core.Mathematics.Vector2>(Ctx, v(x, y), v(x, y), v(x, y), 2);
        clip.GetSpline(out var spline);
        spline = spline.Join(Spread.ToSpread(new[] { knot(100, 1), knot(0, 0) }));
        Sanitizer_PdX257N4JAxNA0kENPCsw2.Create(Ctx).Update(spline, out var sanitized);
        sanitized.Split(out var knots);
        Assert.Equal(new[] { 0f, 100f }, knots.Select(k => k.Position.X));
        // The sanitized spline is stored on the clip and written back before any value is read,
        // and the timeline is updated once with clock 0.
        timeline.SetClip(clip.SetSpline(sanitized));
        timeline.Update(0);

        // Halfway through the clip the straight segment from 0 to 1 gives 0.5; outside the clip 0.
        var getValue = GetEnvelopeValue_GNGvZ1X2DzCO5228S2fnmF.Create(Ctx);
        // TC 150 is 50 frames into the clip, halfway between the knots at 0 and 100.
        timeline.SetTC(150, false);
        getValue.Update(timeline, Clips<IClip_I>(timeline), 100, false, out var value);
        Assert.InRange(value.Single(), 0.45f, 0.55f);
        // TC 250 is past the clip's end at 200.
        timeline.SetTC(250, false);
        getValue.Update(timeline, Clips<IClip_I>(timeline), 100, false, out value);
        Assert.Equal(0f, value.Single());

        // The render node draws the timeline's envelope clips through the editor's view.
        RenderEnvelopeClips_V4RjyKmOHe0OExxzSnm5ms.Create(Ctx).Update(timeline, Editor(timeline), out var layer);
        Assert.True(Painted(layer) > 0);
    }

    [Fact]
    public void AudioClipReadsWaveformPeaksFromItsFile()
    {
        // One second of a 0.5 sine at 8000 Hz, mono float: 50 peaks at framebase 50.
        var path = Path.Combine(Path.GetTempPath(), "tilda-clip-test-" + Guid.NewGuid() + ".wav");
        // 100 Hz at 8000 samples per second is 80 samples per period. Disposing the writer before
        // the read completes the WAV file.
        using (var writer = new NAudio.Wave.WaveFileWriter(path, NAudio.Wave.WaveFormat.CreateIeeeFloatWaveFormat(8000, 1)))
            for (var i = 0; i < 8000; i++)
                writer.WriteSample(0.5f * (float)Math.Sin(2 * Math.PI * 100 * i / 8000.0));
        try
        {
            var timeline = NewTimeline();
            // The clip starts at frame 0 with duration 50; the file path is set afterwards through
            // the clip's variable.
            CreateAudioClip_FD09Zl8XEEQNm1aKpyEAwX.Create(Ctx).Update(timeline, "Audio", 0, 0, 50, "A");
            IClip_I clip = Clips<AudioClip_R>(timeline).Single();
            timeline.SetClip(clip.SetVariable(path));
            timeline.Update(0);
            ((AudioClip_R)Clips<AudioClip_R>(timeline).Single()).GetFilepath(out var filepath);
            Assert.Equal(path, (string)filepath);

            // 8000 samples over 50 peaks is 160 samples, two full periods, per peak. Each peak's X
            // is its minimum, near -0.5, and its Y its maximum, near 0.5.
            Sample_EzY4bRXGuwLPYjTKQe19My.Create(Ctx).Update(filepath, 50, out var peaks, out var length);
            Assert.Equal(50, length);
            Assert.All(peaks, p => { Assert.InRange(p.Y, 0.45f, 0.5001f); Assert.InRange(p.X, -0.5001f, -0.45f); });

            RenderAudioClips_QfW582y19lrNwxIu4dLbKk.Create(Ctx).Update(timeline, Editor(timeline), out var layer);
            Assert.True(Painted(layer) > 0);
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public void VideoClipFindsFramesInItsFolderAndPlaysCues()
    {
        var root = Path.Combine(Path.GetTempPath(), "tilda-clip-test-" + Guid.NewGuid());
        var stack = Path.Combine(root, "stack");
        Directory.CreateDirectory(stack);
        for (var i = 0; i < 10; i++)
            File.WriteAllBytes(Path.Combine(stack, i.ToString("00000") + ".png"), new byte[0]);
        // A non-matching file, which the .png pattern must skip and the * scan must include.
        File.WriteAllBytes(Path.Combine(stack, "readme.txt"), new byte[0]);
        try
        {
            var timeline = NewTimeline();
            CreateVideoClip_FAMEVooI09zOqZ25rNaAeL.Create(Ctx).Update(timeline, "Video", 100, 0, 10, "V");
            // The clip starts at timeline frame 100 with 10 frames; its variable points at the
            // stack folder, and the count of 10 leaves readme.txt out.
            var clip = Clips<VideoClip_R>(timeline).Single().SetSearchPattern(".png").SetVariable_(stack);
            clip.GetFramesNumber(out var count);
            Assert.Equal(10, count);

            // The frame for a timecode: 3 frames into the clip, preloading 2.
            GetStackFromVariable_FmtWu8zgP5KMXmjqYhLqO4.Create(Ctx).Update(".png", stack, out var frames, out _);
            // Clip start 100 and TC 103 give frame 3, and a preload of 2 yields frames 3 and 4.
            GetFrames_H5suND84XlWMOfHu3VQpjK.Create(Ctx).Update("", 100, 10, frames, 0, "Loop", 103, 2, 1, 1f, false, false, out _, out var toPlay, out var frameNumber);
            Assert.Equal(3, frameNumber);
            Assert.Equal(new[] { "00003.png", "00004.png" }, toPlay.Select(f => Path.GetFileName((string)f)));

            // The folder scan lists every subfolder with its files.
            var scanner = DirectoryScanner_FxB9RsKjBGMPksmZ2XJFVa.Create(Ctx);
            System.Collections.Immutable.ImmutableDictionary<VL.Lib.IO.Path, Spread<VL.Lib.IO.Path>> directories = null;
            // The result can arrive on a later call, so this polls up to 100 times, 20 ms apart,
            // until it is non-empty; only the first call passes true.
            for (var i = 0; i < 100 && (directories == null || directories.Count == 0); i++, System.Threading.Thread.Sleep(20))
                scanner = scanner.Update(i == 0, VL.Lib.IO.PathExtension.ToPath(root), "*", out directories);
            // One subfolder, stack, holding 10 .png files plus readme.txt under the * pattern.
            Assert.Equal(11, directories.Single().Value.Count);

            // A cue from frame 2 to 8 set at timecode 200 plays frame 2 there and frame 5 three frames later.
            var player = CueStackPlayer_F7m1gfaFxOELwAl1AixJ8Y.Create(Ctx);
            // The helper reassigns the captured player, so state carries from one call to the
            // next; it joins the two path outputs and drops empty entries.
            Spread<VL.Lib.IO.Path> played(bool set, int tc, out PlayerStatistics_R statistics)
            {
                player = player.Update(stack, "", set, 2, 8, 1, 2, 0, 0, tc, false, VL.Lib.IO.PathExtension.ToPath(root), "*.png", 50,
                    out _, out var one, out _, out statistics, out _, out var two);
                return one.Concat(two).Where(f => !string.IsNullOrEmpty((string)f)).ToSpread();
            }
            // The cue range 2..8 is set at TC 200, so the first frames out are 2 and 3.
            Assert.Equal(new[] { "00002.png", "00003.png" }, played(true, 200, out _).Select(f => Path.GetFileName((string)f)));
            // Three frames later, at TC 203 with the set flag off, playback is at frames 5 and 6.
            Assert.Equal(new[] { "00005.png", "00006.png" }, played(false, 203, out var stats).Select(f => Path.GetFileName((string)f)));
            Assert.NotNull(stats);
        }
        finally { Directory.Delete(root, true); }
    }

    [Fact]
    public void DirectoryScannerAppliesTheSearchPatternToTheFiles()
    {
        var root = Path.Combine(Path.GetTempPath(), "tilda-scan-test-" + Guid.NewGuid());
        var stack = Path.Combine(root, "stack");
        Directory.CreateDirectory(stack);
        for (var i = 0; i < 3; i++)
            File.WriteAllBytes(Path.Combine(stack, i.ToString("00000") + ".png"), new byte[0]);
        File.WriteAllBytes(Path.Combine(stack, "readme.txt"), new byte[0]);
        try
        {
            var scanner = DirectoryScanner_FxB9RsKjBGMPksmZ2XJFVa.Create(Ctx);
            System.Collections.Immutable.ImmutableDictionary<VL.Lib.IO.Path, Spread<VL.Lib.IO.Path>> directories = null;
            for (var i = 0; i < 100 && (directories == null || directories.Count == 0); i++, System.Threading.Thread.Sleep(20))
                scanner = scanner.Update(i == 0, VL.Lib.IO.PathExtension.ToPath(root), "*.png", out directories);
            Assert.Equal(new[] { "00000.png", "00001.png", "00002.png" }, directories.Single().Value.Select(f => Path.GetFileName((string)f)));
        }
        finally { Directory.Delete(root, true); }
    }

    [Fact]
    public void RemoveAddKeyframeAddsOnlyOnAFreeFrameAndRemovesOnlyOnAKeyframe()
    {
        var timeline = NewTimeline();
        CreateKeyframeClip_BYuRsDZClQ1Ln3BKGWfKwh.Create(Ctx).Update(timeline, "Keys", 100, 0, 200, "K");
        var node = RemoveAddKeyframe_AM2Y0BuWwrRMjpD2iZuaZo.Create(Ctx);
        int[] frames()
        {
            Clips<KeyframesClip_R>(timeline).Single().GetKeyframes(out var keyframes);
            return keyframes.Select(k => k.Frame).ToArray();
        }
        // The clip starts at 100, so TC 120 is keyframe frame 20.
        timeline.SetTC(120, false);
        node.Update(timeline, Clips<KeyframesClip_R>(timeline).Single(), false, true);
        // A second add on the same frame still leaves a single keyframe.
        node.Update(timeline, Clips<KeyframesClip_R>(timeline).Single(), false, true);
        Assert.Equal(new[] { 20 }, frames());
        timeline.SetTC(121, false);
        // There is no keyframe at frame 21, so remove changes nothing.
        node.Update(timeline, Clips<KeyframesClip_R>(timeline).Single(), true, false);
        Assert.Equal(new[] { 20 }, frames());
        timeline.SetTC(120, false);
        // Remove at frame 20 takes out the only keyframe.
        node.Update(timeline, Clips<KeyframesClip_R>(timeline).Single(), true, false);
        Assert.Empty(frames());
    }

    [Fact]
    public void NextKeyframeAcrossTwoClipsGoesToTheNearestOne()
    {
        var timeline = NewTimeline();
        // Clip A spans 0..400 with keyframes at 10 and 300. Clip B starts at 100, so its keyframe
        // at 50 sits at timeline frame 150.
        IClip_I a = KeyframesClip_R.Create_(Ctx.CreateSubContext(2), "A", 0, 0, 400, 0, 0, "", "", 0, 400)
            .AddKeyframe(10, 0, 0, Spread.Create(0f)).AddKeyframe(300, 0, 0, Spread.Create(1f));
        IClip_I b = KeyframesClip_R.Create_(Ctx.CreateSubContext(3), "B", 1, 100, 200, 0, 0, "", "", 0, 200)
            .AddKeyframe(50, 0, 0, Spread.Create(0f));
        timeline.AddClip(a).AddClip(b).SetTC(20, false);
        var values = new[] { Spread.Create(0f), Spread.Create(0f) };
        var node = SetKeyframe_IZHd6WI8cgwNc326I39kZN.Create(Ctx.CreateSubContext(4));
        node = node.Update(timeline, Spread.Create(a, b), values, false, 1, false, false, false, out _, out _, out _, out _);
        // The last flag is on only in this second call. From TC 20 the next keyframes are 300 in A
        // and 150 in B, and the playhead lands on the nearer 150.
        node.Update(timeline, Spread.Create(a, b), values, false, 1, false, false, true, out _, out _, out _, out _);
        timeline.GetTC(out var tc);
        Assert.Equal(150, tc);
    }

    [Fact]
    public void EnvelopeValueIsClampedOnRequest()
    {
        var timeline = NewTimeline();
        CreateEnvelopeClip_Ku7ztSHDcY1NDPpoBG29Qj.Create(Ctx).Update(timeline, "Env", 0, 0, 100, "E");
        var clip = Clips<EnvelopeClip_R>(timeline).Single();
        var high = new Xenko.Core.Mathematics.Vector2(0, 3);
        var end = new Xenko.Core.Mathematics.Vector2(100, 3);
        clip.GetSpline(out var spline);
        // Both knots sit at y = 3, so the envelope is flat at 3 across the clip's 0..100.
        timeline.SetClip(clip.SetSpline(spline.Join(Spread.ToSpread(new[] {
            new _VL_Bezier_Cubic_.Math.Advanced.BezierKnot_R<Xenko.Core.Mathematics.Vector2>(Ctx, high, high, high, 2),
            new _VL_Bezier_Cubic_.Math.Advanced.BezierKnot_R<Xenko.Core.Mathematics.Vector2>(Ctx, end, end, end, 2) }))));
        timeline.SetTC(50, false);
        GetEnvelopeValue_GNGvZ1X2DzCO5228S2fnmF.Create(Ctx).Update(timeline, Clips<IClip_I>(timeline), 100, false, out var free);
        GetEnvelopeValue_GNGvZ1X2DzCO5228S2fnmF.Create(Ctx).Update(timeline, Clips<IClip_I>(timeline), 100, true, out var clamped);
        Assert.Equal(3f, free.Single(), 3);
        // With the last argument true the value is clamped to 1.
        Assert.Equal(1f, clamped.Single());
    }

    [Fact]
    public void AudioSampleOfAMissingFileIsEmpty()
    {
        var missing = VL.Lib.IO.PathExtension.ToPath(Path.Combine(Path.GetTempPath(), "tilda-missing-" + Guid.NewGuid() + ".wav"));
        // A path that does not exist yields empty peaks and a length of 0 rather than an
        // exception.
        Sample_EzY4bRXGuwLPYjTKQe19My.Create(Ctx).Update(missing, 50, out var peaks, out var length);
        Assert.Empty(peaks);
        Assert.Equal(0, length);
    }
}
