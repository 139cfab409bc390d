// Example: the VVVV.Tilda nodes driven the way a vvvv gamma patch drives them, with this file as the host.
// It loads the example timeline through the Tilda node, asks the query nodes what they give at a few
// timecodes, then opens the Automation node's window until it is closed. The build and run command is in the README.
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using _Tilda_Core_.VL.Tilda;
using _Tilda_vvvv_.VVVV.Tilda;
using VL.Core;
using VL.Lib.Collections;
using Vector2 = Xenko.Core.Mathematics.Vector2;

static class Nodes
{
    static readonly NodeContext Root = new NodeContext(new uint[0], false);
    static int clock = 1000; // the external clock given to the Tilda node: one frame per step
    static TildaNode tilda;
    static string file;
    static readonly _Tilda_GUI_.VL.Tilda.Editor_R editor = _Tilda_GUI_.VL.Tilda.Editor_R.CreateDefault();

    /// <summary>One frame of the document, as the start runs it: on the first, the Tilda node loads the file.</summary>
    static TildaTimeline_C Step(bool load = false)
    {
        tilda = tilda.Update(System.IO.Path.GetFileNameWithoutExtension(file), new VL.Lib.IO.Path(file), load, false, "", false, ++clock, false, 50, editor, out var timeline, out _);
        return timeline;
    }

    static string Show<T>(System.Collections.Generic.IEnumerable<T> values) =>
        "[" + string.Join(", ", values.Select(v => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.##}", v))) + "]";

    [STAThread]
    static void Main(string[] args)
    {
        // The host's part: the program's initializers register its types and serializers with one factory.
        VL.App.WindowsForms.WindowsFormsAppHost<TildaNode>.Init(typeof(TildaNode).Assembly, new VLFactory());

        // The start's document: the Tilda node loads the file on its first frame and runs the timeline by the clock.
        file = System.IO.Path.GetFullPath(args.Length > 0 ? args[0] : "examples/timeline.xml");
        tilda = TildaNode.Create(Root.CreateSubContext(1));
        var timeline = Step(true);

        var time = TimeController_PZxflH9HdWLM01CXrHCVWj.Create(Root.CreateSubContext(2));
        time = time.Update(timeline, true, false, false, 0, false);
        for (var i = 0; i < 10; i++)
            timeline = Step();
        time = time.Update(timeline, false, true, false, 0, false);
        timeline.GetTC(out var played);
        Console.WriteLine($"{System.IO.Path.GetFileName(file)}: played 10 frames, TC {played}");

        var byName = GetClipsByName_S798NweVgmeQZWxBebxR2g.Create(Root.CreateSubContext(3));
        var byCategory = GetClipsByCategory_HPRMFHL9oWxNLiS8gXncd9.Create(Root.CreateSubContext(4));
        var byRegex = GetClipsByRegex_CWO3aSu9N3IMQ2gqw90Iuw.Create(Root.CreateSubContext(5));
        var forward = GetForwardClips_BBC8VRUqXP8PSzIugwl4gh.Create(Root.CreateSubContext(6));
        foreach (var tc in new[] { 10, 120, 300 })
        {
            timeline.SetTC(tc, false);
            timeline = Step();
            byName = byName.Update(timeline, "Intro", false, 0f, out _, out _, out var active, out var normalized, out _, out var fade, out _);
            byCategory = byCategory.Update(timeline, "Light", false, 0f, out _, out _, out var names, out var lightActive, out _, out _, out _, out _, out _, out var lightFade, out _, out _, out _, out _);
            byRegex = byRegex.Update(timeline, false, "^(Intro|Verse)$", 0f, out _, out _, out var matched, out var matchedActive, out _, out _, out _, out _, out _, out _);
            forward = forward.Update(timeline, out var count, out var remaining, out var end);
            Console.WriteLine($"TC {tc}: GetClipsByName Intro active {Show(active)} time {Show(normalized)} fade {Show(fade)}");
            Console.WriteLine($"  GetClipsByCategory Light {Show(names)} active {Show(lightActive)} fade {Show(lightFade)}");
            Console.WriteLine($"  GetClipsByRegex ^(Intro|Verse)$ {Show(matched)} active {Show(matchedActive)}");
            Console.WriteLine($"  GetForwardClips count {count} remaining {remaining} end {end}");
        }

        GoToClip.Create(Root.CreateSubContext(7)).Update(timeline, 10, "Verse", true, out var frame, out var found);
        timeline = Step();
        timeline.GetTC(out var jumped);
        Console.WriteLine($"GoToClip Verse +10: frame {frame}, {found} found, TC {jumped}");

        // The example's clips hold no keyframes and no envelope: both are given here in code, to the nodes only (the file is not changed).
        timeline.GetClips(out var clips, out _);
        var intro = ((_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R)clips.Values.Single(c => { c.GetName(out var n); return n == "Intro"; }))
            .AddKeyframe(0, 0, 0, new[] { 0f, 100f }.ToSpread()).AddKeyframe(100, 0, 0, new[] { 1f, 200f }.ToSpread());
        var knot = new Func<float, float, _VL_Bezier_Cubic_.Math.Advanced.BezierKnot_R<Vector2>>((x, y) =>
            new _VL_Bezier_Cubic_.Math.Advanced.BezierKnot_R<Vector2>(NodeContext.Default, new Vector2(x, y), new Vector2(x, y), new Vector2(x, y), 2));
        var envelope = _Tilda_EnvelopeClip_.VL.Tilda.EnvelopeClip_R.Create_(NodeContext.Default, "Envelope", 2, 50, 180, 0, 0, "", "Default", 0, 180)
            .SetSpline(new _VL_Bezier_Cubic_.Math.Experimental.BezierSpline_R<Vector2>(NodeContext.Default, new[] { knot(0, 0), knot(180, 1) }.ToSpread()));
        timeline.SetTC(75, false);
        timeline = Step();
        GetKeyframeClipValue_VdzVLGHayaNN6BYMcG0uah.Create(Root.CreateSubContext(8)).Update(timeline, false, intro, Spread<float>.Empty, out _, out var values, out _, out _, out var lerp);
        GetEnvelope_TIpk7JsEmOQPsGLGywO93W.Create(Root.CreateSubContext(9)).Update(timeline, new IClip_I[] { envelope }, 100, false, out var sampled);
        Console.WriteLine($"TC 75: GetKeyframeClipValue Intro (keyframes 0: [0, 100], 100: [1, 200]) {Show(values)} lerp {Show(new[] { lerp })}");
        Console.WriteLine($"  GetEnvelope (50..230, 0 to 1) {Show(sampled)}");

        // The Automation node draws in its own window; it runs, as the host runs it, until that window is closed.
        var automation = _Tilda_Automation_.VVVV.Tilda.Automation_TSttkfeJHQSN5gkEF54G9o.Create(Root.CreateSubContext(10));
        Console.WriteLine("Automation: close its window to end");
        do
        {
            automation = automation.Update();
            Application.DoEvents();
            Thread.Sleep(16);
        } while (Application.OpenForms.Count > 0);
        ((IDisposable)automation).Dispose();
        ((IDisposable)tilda).Dispose();
    }
}
