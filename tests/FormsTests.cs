/*
 * Drives the clip inspector and the editor's window nodes on real WinForms windows. Each test
 * builds a timeline with one keyframes clip and an editor state that points at that clip, then
 * shows an owner form. It then steps the nodes frame by frame and pumps the message loop between
 * frames, so window creation, text edits and closes take effect. The inspector form is available
 * only after Open has raised the open-clip trigger over several Update calls. Edited control text
 * reaches the clip only on later Update frames, so the tests run extra frames before they read the
 * timeline back.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using _Tilda_Core_.VL.Tilda;
using _Tilda_Forms_.VL.Tilda;
using _Tilda_GUI_.VL.Tilda;
using _Tilda_KeyframesClip_.VL.Tilda;
using VL.Core;
using VL.Lib.Collections;
using Xunit;

// The clip inspector (_Tilda_Forms_) and the editor's window helpers, on real
// WinForms. Run under xvfb-run.
public class FormsTests
{
    /// <summary>
    /// Derives a child node context from the default one; every test in this class passes distinct
    /// ids for the nodes it creates.
    /// </summary>
    static NodeContext Ctx(uint id) => NodeContext.Default.CreateSubContext(id);

    /// <summary>
    /// Processes pending messages, waits, then processes again, so messages posted while handling
    /// the first batch are handled before the test continues; the wait is 30 ms unless a caller
    /// passes another value.
    /// </summary>
    static void Pump(int ms = 30)
    {
        Application.DoEvents();
        Thread.Sleep(ms);
        Application.DoEvents();
    }

    // A timeline holding one keyframes clip, and an editor that edits, hovers and selects it.
    static (TildaTimeline_C timeline, Guid guid, Editor_R editor) Scene()
    {
        var timeline = TildaTimeline_C.__Create__(Ctx(1)).SetName("Show");
        // The inspector test reads these back as name Intro, start frame 10, duration 50, fade in
        // 2, fade out 3, link var and category Default.
        var clip = KeyframesClip_R.Create_(Ctx(2), "Intro", 0, 10, 50, 2, 3, "var", "Default", 0, 50);
        ((IClip_I)clip).GetGUID(out var guid);
        timeline.AddClip(clip);
        var editor = Editor_R.Create(Ctx(3));
        editor.EditingClip = guid; // what the editor's clip selection stores for the clip opened
        // The calls chain on each returned editor, and the last result is the editor that Scene
        // hands back.
        editor = editor.SetHoveredClip(guid).AddSelectedClip(guid);
        return (timeline, guid, editor);
    }

    // Runs the editor's clip menu for some frames; the open-clip trigger goes up on frame 2.
    static ClipMenu_NYyGmiohx9BNfGR7DlZQEb Open(Form owner, TildaTimeline_C timeline, Editor_R editor, out IClipForm_C clipForm)
    {
        var menu = ClipMenu_NYyGmiohx9BNfGR7DlZQEb.Create(Ctx(4));
        for (var frame = 0; frame < 4; frame++)
        {
            // Frame 0 runs with the trigger low and frames 1 to 3 run with it high, so the trigger
            // goes from low to high exactly once in the loop; the local editor itself is never
            // changed.
            menu = menu.Update(owner, timeline, editor.SetOpenClipTrigger(frame >= 1), out _);
            Pump();
        }
        // The form is read from the menu's CreateForm slot only after all four frames; the first
        // test asserts that it is not null.
        clipForm = menu.__slot_CreateForm.ClipForm;
        return menu;
    }

    static Form Owner()
    {
        var owner = new Form { Text = "editor", Bounds = new System.Drawing.Rectangle(40, 40, 640, 400) };
        // The form is shown and pumped before it is returned, so it is visible before any node
        // uses it as the owner.
        owner.Show();
        Pump();
        return owner;
    }

    [Fact]
    public void OpeningAClipShowsItsInspectorFilledFromTheClip()
    {
        var (timeline, guid, editor) = Scene();
        using (var owner = Owner())
        {
            Open(owner, timeline, editor, out var clipForm);

            Assert.NotNull(clipForm);
            // Each getter returns the clip form, so all three values come from one chain.
            clipForm.GetForm(out var window).GetControls(out var controls).GetGUID(out var formGuid);
            Assert.Equal(guid, formGuid);
            Assert.True(window.Visible);
            Assert.Same(owner, window.Owner);
            Assert.Equal("Intro", window.Text);
            Assert.Equal("Intro", controls["name"].Text);
            Assert.Equal("10", controls["startFrame"].Text);
            Assert.Equal("50", controls["duration"].Text);
            Assert.Equal("2", controls["fadeIn"].Text);
            Assert.Equal("3", controls["fadeOut"].Text);
            Assert.Equal("var", controls["link"].Text);
            Assert.Contains("keyframes", controls.Keys);   // the keyframes rich-text box
            Assert.Contains("Categories", controls.Keys);  // the categories combo box

            // Setting O4_HOLD_MS keeps the inspector on screen before it closes; for example, 1000
            // gives 1000 / 50 = 20 pumps of 50 ms each.
            var hold = Environment.GetEnvironmentVariable("O4_HOLD_MS");
            if (hold != null)
                for (var i = 0; i < int.Parse(hold) / 50; i++) Pump(50);
            // The inspector is closed inside the using block, while its owner form still exists.
            window.Close();
        }
    }

    [Fact]
    public void AnEditedFieldIsWrittenIntoTheClipAndABlankCategoryBecomesDefault()
    {
        var (timeline, guid, editor) = Scene();
        using (var owner = Owner())
        {
            var menu = Open(owner, timeline, editor, out var clipForm);
            clipForm.GetControls(out var controls);

            // The text is changed directly on the control, as typing would change it; the node
            // picks it up during the Update frames that follow.
            controls["name"].Text = "Outro";
            for (var frame = 0; frame < 3; frame++)
            {
                // The editor passed here is the one from Scene, not the trigger-raised copies that
                // Open built.
                menu = menu.Update(owner, timeline, editor, out _);
                Pump();
            }
            timeline.GetClip(guid, out var clip, out _);
            clip.GetName(out var name);
            Assert.Equal("Outro", name);

            // Two spaces give a category that is only whitespace, which must end up stored as
            // Default.
            controls["Categories"].Text = "  ";
            for (var frame = 0; frame < 3; frame++)
            {
                menu = menu.Update(owner, timeline, editor, out _);
                Pump();
            }
            timeline.GetClip(guid, out clip, out _);
            clip.GetCategory(out var category);
            Assert.Equal("Default", category);
            clipForm.GetForm(out var window);
            window.Close();
        }
    }

    [Fact]
    public void AClosedInspectorOpensAgainOnTheNextOpenClipTrigger()
    {
        var (timeline, _, editor) = Scene();
        using (var owner = Owner())
        {
            var menu = Open(owner, timeline, editor, out var first);
            first.GetForm(out var firstWindow);
            firstWindow.Close();
            for (var frame = 0; frame < 6; frame++) // trigger off while the close is seen, then on again
            {
                // Frames 0 to 2 pass a low trigger and frames 3 to 5 pass a high one; the menu
                // must then create a new form object, not reuse the closed one.
                menu = menu.Update(owner, timeline, editor.SetOpenClipTrigger(frame >= 3), out _);
                Pump();
            }
            var second = menu.__slot_CreateForm.ClipForm;
            Assert.NotSame(first, second);
            second.GetForm(out var secondWindow).GetControls(out var controls);
            Assert.True(secondWindow.Visible);
            // The new inspector is filled again from the clip, so it shows the original name.
            Assert.Equal("Intro", controls["name"].Text);
            secondWindow.Close();
        }
    }

    [Fact]
    public void TheMainWindowTakesTheTimelineNameAndReportsItsBounds()
    {
        var (timeline, _, editor) = Scene();
        using (var owner = Owner())
        {
            // The timeline was named Show in Scene, so the owner's title must become Show, and the
            // editor must come out as the same instance that went in.
            SetMainWindow_V3ESCg1zqu8P5yXEePN3Yg.Create(Ctx(5)).Update(owner, timeline, editor, out var editorOut);
            Assert.Equal("Show", owner.Text);
            Assert.Same(editor, editorOut);

            GetBounds_U6rbfQNRkRNO6zvuKBVHe0.Create(Ctx(6)).Update(owner, out var bounds);
            Assert.Equal(owner.Bounds, bounds);
            // A null form yields Rectangle.Empty.
            GetBounds_U6rbfQNRkRNO6zvuKBVHe0.Create(Ctx(7)).Update(null, out var none);
            Assert.Equal(System.Drawing.Rectangle.Empty, none);
        }
    }

    [Fact]
    public void CopiedClipsGoThroughTheClipboardAndComeBack()
    {
        var (timeline, guid, _) = Scene();
        timeline.GetClip(guid, out var clip, out _);
        var clipboard = ClipboardManager_C.Create(Ctx(8));

        // ToSpread wraps the one-element array in the VL spread that SetClipboard takes.
        clipboard.SetClipboard(new[] { clip }.ToSpread());
        clipboard.GetClipboard(out var count, out var pasted);

        Assert.Equal(1, count);
        pasted[0].GetName(out var name);
        Assert.Equal("Intro", name);
    }
}
