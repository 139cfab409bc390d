/*
 * Three VL nodes that work on a Tilda timeline. GetUpcomingClip and GetPrecedingClip each scan the
 * timeline's clips once per Update. They return the clip in one of the given categories whose
 * start lies nearest after, or nearest before, the timeline's current time, or null if none
 * matches. DeleteClips reads the editor's pressed keys and, when the Delete key produces an up
 * edge and the editor's clip-editor and lock states allow it, removes every selected clip from the
 * timeline and cleans the categories. Each Update returns the node, or a replacement in an
 * immutable context, and passes its results through out parameters, so callers must feed the
 * returned instance into the next Update.
 */
#pragma warning disable 1591 // Disable "Missing XML comment for publicly visible type or member"

using System;
using System.Linq;
using System.Runtime.CompilerServices;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Collections;
using _Tilda_Core_.VL.Tilda;
using _Tilda_EnvelopeClip_.VL.Tilda;

namespace _Tilda_GUI_.VL.Tilda
{
    /// <summary>
    /// A stateless node with no fields of its own, so __With__ returns the same instance and each
    /// Update depends only on its inputs and the static bound below.
    /// </summary>
    [System.Serializable]
    [Element(TracingId = 53531u, PersistentId = "JqHDkLO19ECQRKTy6qKEMw")]
    public class GetUpcomingClip_JqHDkLO19ECQRKTy6qKEMw : VLObject
    {
        /// <summary>
        /// GetUpcomingClip Constructor.
        /// </summary>
        /// <param name="context">The NodeContext.</param>
        /// <param name="identity">The VLObject identity.</param>
        public GetUpcomingClip_JqHDkLO19ECQRKTy6qKEMw(
            global::VL.Core.NodeContext context, uint identity)
            : base(context, identity)
            {
            }

        /// <summary>
        /// Returns this instance.
        /// </summary>
        /// <returns>The instance.</returns>
        public GetUpcomingClip_JqHDkLO19ECQRKTy6qKEMw __With__()
        {
            var result = this;
            
            return result;
        }
        
        /// <summary>
        /// Create a new instance of GetUpcomingClip.
        /// </summary>
        /// <returns>The new instance.</returns>
        [CreateNew]
        public static GetUpcomingClip_JqHDkLO19ECQRKTy6qKEMw Create(global::VL.Core.NodeContext Node_Context)
        {
        	// Throws InsufficientExecutionStackException when the stack is nearly exhausted, which
        	// stops deeply nested node creation before it overflows the stack.
        	RuntimeHelpers.EnsureSufficientExecutionStack();
            var result = new GetUpcomingClip_JqHDkLO19ECQRKTy6qKEMw(Node_Context, NewIdentity());
            
            return result;
        }
        
        /// <summary>
        /// Finds the matching clip with the smallest start strictly after currentTime. Example:
        /// with currentTime 100 and clips of a listed category starting at 50, 150 and 130, the
        /// clip at 50 fails start &gt; 100. The clip at 150 is taken because 150 &lt;
        /// 1,000,000,000. Then 130 &lt; 150 replaces it, so the output is the clip at 130.
        /// </summary>
        public GetUpcomingClip_JqHDkLO19ECQRKTy6qKEMw Update(TildaTimeline_C Tilda_In, Spread<string> Category_In, out IClip_I nextClip_Out)
        {
            // Only the clips out value is used here; the current time comes from the separate
            // GetTC call below.
            var clipsTimeline = Tilda_In.GetClips(out var _, out var clips);
            var timeTimeline = Tilda_In.GetTC(out var currentTime);
            // The search starts from the static bound, so a clip starting at or after
            // 1,000,000,000 is never chosen. nearestClip stays null when nothing matches,
            // including when Category_In has no entry equal to any clip's category.
            int nearestStart = __slot_OSiiMmrNPreL5Cb69MY5Vr; IClip_I nearestClip = null;
            // Switch yields its third argument when isMatch is true, so a match replaces the best
            // start and the best clip together. Because start < nearestStart is strict, the first
            // clip seen wins among equal starts, and a clip starting exactly at currentTime is
            // skipped. Categories are compared with string ==, so matching is case-sensitive.
            foreach (var item in clips.AsArray()) {var clip = item; var split = clip.Split(out var _,out var _,out var _,out var start,out var _,out var _,out var _,out var _,out var category,out var _,out var _); var isMatch = start > currentTime && start < nearestStart && Category_In.AsArray().Any((entry) => category == entry); nearestStart = global::VL.Lib.Control.SwitchNodes.Switch(isMatch, nearestStart, start); nearestClip = global::VL.Lib.Control.SwitchNodes.Switch(isMatch, nearestClip, clip);};nextClip_Out = nearestClip;
            return this;
        }
        
        /// <summary>
        /// Create a new instance of GetUpcomingClip with default values.
        /// </summary>
        /// <returns>The instance.</returns>
        [CreateDefaultAttribute]
        public static GetUpcomingClip_JqHDkLO19ECQRKTy6qKEMw CreateDefault()
        {
            var result = new GetUpcomingClip_JqHDkLO19ECQRKTy6qKEMw(NodeContext.Default, VLObject.NewIdentity());
            
            return result;
        }
        
        /// <summary>
        /// Runs Update once with a default timeline and the static default category spread, drops
        /// the clip output and returns the instance.
        /// </summary>
        public static GetUpcomingClip_JqHDkLO19ECQRKTy6qKEMw __RunGetUpcomingClip(GetUpcomingClip_JqHDkLO19ECQRKTy6qKEMw Input_In) {
            var timeline = TildaTimeline_C.CreateDefault(); var categories = __Category1;
            var result = Input_In.Update(timeline,categories,out var nextClip);
            return result;}
        
        /// <summary>
        /// Public and static, so this upper bound is shared by every GetUpcomingClip instance, and
        /// changing it affects all of them.
        /// </summary>
        [Element(TracingId = 54022u, PersistentId = "OSiiMmrNPreL5Cb69MY5Vr")]
        public static int __slot_OSiiMmrNPreL5Cb69MY5Vr = 1000000000;
        private static Spread<string> __Category1 = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<string>();
    }
    
    [System.Serializable]
    [Element(TracingId = 54205u, PersistentId = "IISUrsMZGQaNetCkAFOJIY")]
    public class GetPrecedingClip_IISUrsMZGQaNetCkAFOJIY : VLObject
    {
        /// <summary>
        /// GetPrecedingClip Constructor.
        /// </summary>
        /// <param name="context">The NodeContext.</param>
        /// <param name="identity">The VLObject identity.</param>
        public GetPrecedingClip_IISUrsMZGQaNetCkAFOJIY(
            global::VL.Core.NodeContext context, uint identity)
            : base(context, identity)
            {
            }

        /// <summary>
        /// Returns this instance.
        /// </summary>
        /// <returns>The instance.</returns>
        public GetPrecedingClip_IISUrsMZGQaNetCkAFOJIY __With__()
        {
            var result = this;
            
            return result;
        }
        
        /// <summary>
        /// Create a new instance of GetPrecedingClip.
        /// </summary>
        /// <returns>The new instance.</returns>
        [CreateNew]
        public static GetPrecedingClip_IISUrsMZGQaNetCkAFOJIY Create(global::VL.Core.NodeContext Node_Context)
        {
        	// Guards creation against running out of stack, as in the other Create methods.
        	RuntimeHelpers.EnsureSufficientExecutionStack();
            var result = new GetPrecedingClip_IISUrsMZGQaNetCkAFOJIY(Node_Context, NewIdentity());
            
            return result;
        }
        
        /// <summary>
        /// The mirror of GetUpcomingClip.Update: it keeps the matching clip with the largest start
        /// strictly before currentTime. Example: with currentTime 100 and starts 20, 80 and 120,
        /// the clip at 20 is taken over -10,000,000, then 80 replaces it, and 120 fails currentTime
        /// &gt; start, so the output is the clip at 80.
        /// </summary>
        public GetPrecedingClip_IISUrsMZGQaNetCkAFOJIY Update(TildaTimeline_C Tilda_In, Spread<string> Category_In, out IClip_I precedingClip_Out)
        {
            var timeTimeline = Tilda_In.GetTC(out var currentTime);
            var clipsTimeline = Tilda_In.GetClips(out var _, out var clips);
            // Clips starting at or below -10,000,000 are never chosen; with no match the output
            // stays null.
            int nearestStart = __slot_PgRxulSTqPQP0wVW2CnuOF; IClip_I nearestClip = null;
            // Same Switch logic as the upcoming search with the comparisons reversed. Among equal
            // starts the first clip seen stays, and a clip starting exactly at currentTime is
            // excluded.
            foreach (var item in clips.AsArray()) {var clip = item; var split = clip.Split(out var _,out var _,out var _,out var start,out var _,out var _,out var _,out var _,out var category,out var _,out var _); var isMatch = currentTime > start && start > nearestStart && Category_In.AsArray().Any((entry) => category == entry); nearestStart = global::VL.Lib.Control.SwitchNodes.Switch(isMatch, nearestStart, start); nearestClip = global::VL.Lib.Control.SwitchNodes.Switch(isMatch, nearestClip, clip);};precedingClip_Out = nearestClip;
            return this;
        }
        
        /// <summary>
        /// Create a new instance of GetPrecedingClip with default values.
        /// </summary>
        /// <returns>The instance.</returns>
        [CreateDefaultAttribute]
        public static GetPrecedingClip_IISUrsMZGQaNetCkAFOJIY CreateDefault()
        {
            var result = new GetPrecedingClip_IISUrsMZGQaNetCkAFOJIY(NodeContext.Default, VLObject.NewIdentity());
            
            return result;
        }
        
        public static GetPrecedingClip_IISUrsMZGQaNetCkAFOJIY __RunGetPrecedingClip(GetPrecedingClip_IISUrsMZGQaNetCkAFOJIY Input_In) {
            var timeline = TildaTimeline_C.CreateDefault(); var categories = __Category1;
            var result = Input_In.Update(timeline,categories,out var precedingClip);
            return result;}
        
        /// <summary>
        /// Public and static, so this lower bound is shared by every GetPrecedingClip instance.
        /// </summary>
        [Element(TracingId = 54656u, PersistentId = "PgRxulSTqPQP0wVW2CnuOF")]
        public static int __slot_PgRxulSTqPQP0wVW2CnuOF = -10000000;
        private static Spread<string> __Category1 = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<string>();
    }
    
    /// <summary>
    /// Keeps per-instance state for key matching, edge detection, the envelope check and the If
    /// region between Update calls, and implements IDisposable to release the region state.
    /// </summary>
    [System.Serializable]
    [Element(TracingId = 54846u, PersistentId = "MiKhe9Ro1FTNbmbcgTnFFx")]
    public class DeleteClips_MiKhe9Ro1FTNbmbcgTnFFx : VLObject, System.IDisposable
    {
        /// <summary>
        /// Edge detector fed with keyPressed; only its upEdge output can trigger a deletion.
        /// </summary>
        [Element(TracingId = 55298u, PersistentId = "Al5ncvFQyU2Mtcwz7udgIH", IsManaged = true, IsAutoGenerated = true)]
        public _CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr __slot_Al5ncvFQyU2Mtcwz7udgIH;
        /// <summary>
        /// Matches the editor's pressed keys against the key name held in
        /// __slot_R4bYTtXwlCqNJoip36dz8W.
        /// </summary>
        [Element(TracingId = 54858u, PersistentId = "I6klvRJ2YxLPtJWXpyX36l", IsManaged = true, IsAutoGenerated = true)]
        public _CoreLibBasics_.IO.Keyboard.KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ __slot_I6klvRJ2YxLPtJWXpyX36l;
        /// <summary>
        /// Envelope editing check, updated on every Update call whether or not a deletion happens.
        /// </summary>
        [Element(TracingId = 55389u, PersistentId = "QaJsWv0b37WPlb916J91Dv", IsManaged = true, IsAutoGenerated = true)]
        public CheckEnvelopeEditingState_GTUXkqLFAB6O5FJkx4YM5O __slot_QaJsWv0b37WPlb916J91Dv;
        /// <summary>
        /// Holds the If_1 state of the delete branch between calls. It starts as Default and gets a
        /// state only when the first deletion runs.
        /// </summary>
        [Element(TracingId = 54888u, PersistentId = "SIx4tipALfCMiy01UjeTal", IsManaged = true, IsAutoGenerated = true)]
        public global::VL.Lib.Primitive.IfRegion.ImmutableManager<If_1> __slot_SIx4tipALfCMiy01UjeTal;
        
        /// <summary>
        /// DeleteClips Constructor.
        /// </summary>
        /// <param name="context">The NodeContext.</param>
        /// <param name="identity">The VLObject identity.</param>
        public DeleteClips_MiKhe9Ro1FTNbmbcgTnFFx(
            global::VL.Core.NodeContext context, uint identity, _CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr __slot_Al5ncvFQyU2Mtcwz7udgIH, _CoreLibBasics_.IO.Keyboard.KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ __slot_I6klvRJ2YxLPtJWXpyX36l, CheckEnvelopeEditingState_GTUXkqLFAB6O5FJkx4YM5O __slot_QaJsWv0b37WPlb916J91Dv, global::VL.Lib.Primitive.IfRegion.ImmutableManager<If_1> __slot_SIx4tipALfCMiy01UjeTal)
            : base(context, identity)
            {
                this.__slot_Al5ncvFQyU2Mtcwz7udgIH = __slot_Al5ncvFQyU2Mtcwz7udgIH;
                this.__slot_I6klvRJ2YxLPtJWXpyX36l = __slot_I6klvRJ2YxLPtJWXpyX36l;
                this.__slot_QaJsWv0b37WPlb916J91Dv = __slot_QaJsWv0b37WPlb916J91Dv;
                this.__slot_SIx4tipALfCMiy01UjeTal = __slot_SIx4tipALfCMiy01UjeTal;
            }

        /// <summary>
        /// Returns an instance holding the given state.
        /// </summary>
        /// <returns>The instance.</returns>
        public DeleteClips_MiKhe9Ro1FTNbmbcgTnFFx __With__(_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr __slot_Al5ncvFQyU2Mtcwz7udgIH, _CoreLibBasics_.IO.Keyboard.KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ __slot_I6klvRJ2YxLPtJWXpyX36l, CheckEnvelopeEditingState_GTUXkqLFAB6O5FJkx4YM5O __slot_QaJsWv0b37WPlb916J91Dv, global::VL.Lib.Primitive.IfRegion.ImmutableManager<If_1> __slot_SIx4tipALfCMiy01UjeTal)
        {
            // In an immutable context the node is never changed in place. It returns this when
            // every slot is the same reference as before; otherwise it returns a new instance with
            // the same Context and Identity. The comparison is by reference through object casts,
            // so an equal but distinct slot still produces a new instance.
            if (this.Context.IsImmutable)
            {
                var unchanged = (object)this.__slot_Al5ncvFQyU2Mtcwz7udgIH==(object)__slot_Al5ncvFQyU2Mtcwz7udgIH && (object)this.__slot_I6klvRJ2YxLPtJWXpyX36l==(object)__slot_I6klvRJ2YxLPtJWXpyX36l && (object)this.__slot_QaJsWv0b37WPlb916J91Dv==(object)__slot_QaJsWv0b37WPlb916J91Dv && (object)this.__slot_SIx4tipALfCMiy01UjeTal==(object)__slot_SIx4tipALfCMiy01UjeTal;
                return unchanged ? this : new DeleteClips_MiKhe9Ro1FTNbmbcgTnFFx(this.Context, this.Identity, __slot_Al5ncvFQyU2Mtcwz7udgIH, __slot_I6klvRJ2YxLPtJWXpyX36l, __slot_QaJsWv0b37WPlb916J91Dv, __slot_SIx4tipALfCMiy01UjeTal);
            }
            // In a mutable context the slots are overwritten in place and the same instance is
            // returned.
            this.__slot_Al5ncvFQyU2Mtcwz7udgIH = __slot_Al5ncvFQyU2Mtcwz7udgIH;
            this.__slot_I6klvRJ2YxLPtJWXpyX36l = __slot_I6klvRJ2YxLPtJWXpyX36l;
            this.__slot_QaJsWv0b37WPlb916J91Dv = __slot_QaJsWv0b37WPlb916J91Dv;
            this.__slot_SIx4tipALfCMiy01UjeTal = __slot_SIx4tipALfCMiy01UjeTal;
            return this;
        }
        
        
        /// <summary>
        /// Create a new instance of DeleteClips.
        /// </summary>
        /// <returns>The new instance.</returns>
        [CreateNew]
        public static DeleteClips_MiKhe9Ro1FTNbmbcgTnFFx Create(global::VL.Core.NodeContext Node_Context)
        {
        	RuntimeHelpers.EnsureSufficientExecutionStack();
            // Each child node gets its own sub-context, keyed by the TracingId of the slot it
            // fills.
            var Node_Context_01 = Node_Context.CreateSubContext(55298);
            _CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr __slot_Al5ncvFQyU2Mtcwz7udgIH = _CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr.Create(Node_Context_01);
            var Node_Context_02 = Node_Context.CreateSubContext(55389);
            CheckEnvelopeEditingState_GTUXkqLFAB6O5FJkx4YM5O __slot_QaJsWv0b37WPlb916J91Dv = CheckEnvelopeEditingState_GTUXkqLFAB6O5FJkx4YM5O.Create(Node_Context_02);
            var Node_Context_03 = Node_Context.CreateSubContext(54858);
            _CoreLibBasics_.IO.Keyboard.KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ __slot_I6klvRJ2YxLPtJWXpyX36l = _CoreLibBasics_.IO.Keyboard.KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ.Create(Node_Context_03);
            // The region manager starts from its Default value without a sub-context; its If_1
            // state is created lazily inside Update.
            var result = new DeleteClips_MiKhe9Ro1FTNbmbcgTnFFx(Node_Context, NewIdentity(), __slot_Al5ncvFQyU2Mtcwz7udgIH, __slot_I6klvRJ2YxLPtJWXpyX36l, __slot_QaJsWv0b37WPlb916J91Dv, global::VL.Lib.Primitive.IfRegion.ImmutableManager<If_1>.Default);
            
            return result;
        }
        
        /// <summary>
        /// Timeline_Out and Editor_Out equal the inputs unless a deletion fires on this call.
        /// Example: if Delete goes down while clipEditorActive is false and lockCondition is true,
        /// deleteNow is true for that call only. The selected clips are then removed, and the
        /// edited timeline and editor are passed out.
        /// </summary>
        public DeleteClips_MiKhe9Ro1FTNbmbcgTnFFx Update(TildaTimeline_C Timeline_In, Editor_R Editor_In, out TildaTimeline_C Timeline_Out, out Editor_R Editor_Out)
        {
            var keysEditor = Editor_In.GetPressedKeys(out var pressedKeys); var regionManager = __slot_SIx4tipALfCMiy01UjeTal;
            var togEdge = __slot_Al5ncvFQyU2Mtcwz7udgIH; var keyMatch = __slot_I6klvRJ2YxLPtJWXpyX36l;
            // keyPressed is true while the pressed keys match the stored key name.
            var newKeyMatch = keyMatch.Update(pressedKeys, __slot_R4bYTtXwlCqNJoip36dz8W, out var keyPressed);
            // TogEdge turns the held key into edges, and only the up edge is used, so holding
            // Delete across many calls removes clips once rather than on every call.
            var newTogEdge = togEdge.Update(keyPressed, out var upEdge, out var downEdge);
            var clipEditorActive = Logic._Operations_.StateClipEditor_State(Editor_In);
            var lockResult = Logic._Operations_.StateLock_State(Editor_In, out var lockCondition);
            // A deletion needs all three conditions at once: the key edge, clipEditorActive being
            // false, and lockCondition being true.
            var deleteNow = upEdge & !clipEditorActive & lockCondition;
            // The selection and the last category are read from Editor_In before anything changes,
            // so the whole selection present at the key edge is processed.
            var selectionEditor = Editor_In.GetSelectedClips(out var selectedClips); var categoryEditor = Editor_In.GetLastCategory(out var lastCategory); var outerRegion = regionManager;
            if (deleteNow)
            {
                // GetState returns false when the region has no stored state yet; a fresh If_1
                // with a Default inner manager is then created.
                if (false == outerRegion.GetState(out var outerState))
                {
                    outerState = new If_1(Context, VLObject.NewIdentity(), global::VL.Lib.Primitive.IfRegion.ImmutableManager<If_2>.Default);
                }
                // Each removal is applied to the timeline returned by the previous one, so the
                // removals accumulate. With an empty selection, Timeline_In passes unchanged into
                // the later steps.
                TildaTimeline_C timeline = Timeline_In; foreach (var selectedId in selectedClips) {var clipId = selectedId; var found = timeline.GetClip(clipId, out var clip, out var success); var removed = found.RemoveClip(clip); timeline = removed;}
                // After the removals the timeline is updated with frame 0 and its categories are
                // cleaned. The categories are read from the cleaned timeline, so lastCategory is
                // checked against what remains.
                var frame = 0; var updated = timeline.Update(frame); var cleaned = updated.CleanCategories(); var categoriesTimeline = cleaned.GetCategories(out var categories);
                var categoryExists = categories.TryGetKey(lastCategory, out var existingCategory);
                var innerRegion = outerState.__slot_CVGuaG0CionPMTfTBNUbXt;
                Editor_R editor;
                // When lastCategory is no longer a key in the categories, the editor's last
                // category is set to If_2's static name; otherwise Editor_In is passed out
                // unchanged.
                if (!categoryExists)
                {
                    if (false == innerRegion.GetState(out var innerState))
                    {
                        innerState = new If_2(Context, VLObject.NewIdentity());
                    }
                    var defaultCategory = If_2.__slot_U9jiOdfCVVWLQCfETIEEfj; editor = Editor_In.SetLastCategory(defaultCategory);
                    // Stores the inner state back so the inner manager keeps it across calls.
                    innerRegion = innerRegion.Update(innerState.__With__());
                }
                else
                {
                    editor = Editor_In;
                }
                // Timeline_Out is the cleaned timeline rather than Timeline_In, so the removals
                // reach the caller.
                Timeline_Out = cleaned; Editor_Out = editor;
                // Writes the outer state, with its possibly updated inner manager, back into the
                // region so the next call's GetState finds it.
                outerRegion = outerRegion.Update(outerState.__With__(innerRegion));
            }
            else
            {Editor_Out = Editor_In; Timeline_Out = Timeline_In;}
            // The envelope check runs on every call after the branch, with an empty string as its
            // input, and its new state is stored with the others.
            var envelopeCheck = __slot_QaJsWv0b37WPlb916J91Dv; var envelopeText = ""; var newEnvelopeCheck = envelopeCheck.Update(envelopeText, out var envelopeEditing);
            // Returns this, or a new instance in an immutable context, holding the updated child
            // states; callers must keep the returned instance.
            return __With__(newTogEdge, newKeyMatch, newEnvelopeCheck, outerRegion);
        }
        
        /// <summary>
        /// Create a new instance of DeleteClips with default values.
        /// </summary>
        /// <returns>The instance.</returns>
        [CreateDefaultAttribute]
        public static DeleteClips_MiKhe9Ro1FTNbmbcgTnFFx CreateDefault()
        {
            _CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr __slot_Al5ncvFQyU2Mtcwz7udgIH = _CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr.CreateDefault();
            _CoreLibBasics_.IO.Keyboard.KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ __slot_I6klvRJ2YxLPtJWXpyX36l = _CoreLibBasics_.IO.Keyboard.KeyMatch_S3DNPY0BHLMPwGqMsNq2IZ.CreateDefault();
            CheckEnvelopeEditingState_GTUXkqLFAB6O5FJkx4YM5O __slot_QaJsWv0b37WPlb916J91Dv = CheckEnvelopeEditingState_GTUXkqLFAB6O5FJkx4YM5O.CreateDefault();
            var result = new DeleteClips_MiKhe9Ro1FTNbmbcgTnFFx(NodeContext.Default, VLObject.NewIdentity(), __slot_Al5ncvFQyU2Mtcwz7udgIH, __slot_I6klvRJ2YxLPtJWXpyX36l, __slot_QaJsWv0b37WPlb916J91Dv, global::VL.Lib.Primitive.IfRegion.ImmutableManager<If_1>.Default);
            
            return result;
        }
        
        /// <summary>
        /// Key name that the pressed keys are matched against in Update.
        /// </summary>
        [Element(TracingId = 55332u, PersistentId = "R4bYTtXwlCqNJoip36dz8W")]
        public static string __slot_R4bYTtXwlCqNJoip36dz8W = "Delete";
        [Element(TracingId = 55343u, PersistentId = "VXmwBBFnhfKLaoMpFiSsk0")]
        public static string __slot_VXmwBBFnhfKLaoMpFiSsk0 = "Delete selected clips";
        /// <summary>
        /// Static default editor shared by all __RunDeleteClips calls.
        /// </summary>
        private static Editor_R __Editor6 = Editor_R.CreateDefault();
        
        /// <summary>
        /// Runs one Update with a default timeline and the static default editor, discarding both
        /// outputs.
        /// </summary>
        public static DeleteClips_MiKhe9Ro1FTNbmbcgTnFFx __RunDeleteClips(DeleteClips_MiKhe9Ro1FTNbmbcgTnFFx Input_In) {
            var timeline = TildaTimeline_C.CreateDefault(); var editor = __Editor6;
            var result = Input_In.Update(timeline,editor,out var timelineOut,out var editorOut);
            return result;}
        
        /// <summary>
        /// Only the region manager is passed to SafeDispose; If_1 in turn disposes its inner
        /// manager.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            CompilationHelper.SafeDispose((System.IDisposable)__slot_SIx4tipALfCMiy01UjeTal);
        }
        
        /// <summary>
        /// State of the outer If region of the delete branch, holding the manager for the nested
        /// If_2 region.
        /// </summary>
        [System.Serializable]
        [Element(TracingId = 54888u)]
        public class If_1 : global::VL.Core.VLObject, System.IDisposable
        {
            [Element(TracingId = 55102u, PersistentId = "CVGuaG0CionPMTfTBNUbXt", IsManaged = true, IsAutoGenerated = true)]
            public global::VL.Lib.Primitive.IfRegion.ImmutableManager<If_2> __slot_CVGuaG0CionPMTfTBNUbXt;
            
            /// <summary>
            /// The context is forced to be mutable, so __With__ on an instance built here updates
            /// the slot in place.
            /// </summary>
            public If_1(global::VL.Core.NodeContext context, uint identity, global::VL.Lib.Primitive.IfRegion.ImmutableManager<If_2> __slot_CVGuaG0CionPMTfTBNUbXt)
            : base(context.WithIsImmutable(false), identity)
            {
                this.__slot_CVGuaG0CionPMTfTBNUbXt = __slot_CVGuaG0CionPMTfTBNUbXt;
            }
            
            public If_1 __With__(global::VL.Lib.Primitive.IfRegion.ImmutableManager<If_2> __slot_CVGuaG0CionPMTfTBNUbXt)
            {
                if (this.Context.IsImmutable)
                {
                    return (object)this.__slot_CVGuaG0CionPMTfTBNUbXt==(object)__slot_CVGuaG0CionPMTfTBNUbXt ? this : new If_1(this.Context, this.Identity, __slot_CVGuaG0CionPMTfTBNUbXt);
                }
                this.__slot_CVGuaG0CionPMTfTBNUbXt = __slot_CVGuaG0CionPMTfTBNUbXt;
                return this;
            }
            
            void System.IDisposable.Dispose()
            {
                CompilationHelper.SafeDispose((System.IDisposable)__slot_CVGuaG0CionPMTfTBNUbXt);
            }
        }
        
        /// <summary>
        /// State of the nested If region. It has no instance fields; its static string supplies the
        /// category name that is set on the editor when the last category no longer exists.
        /// </summary>
        [System.Serializable]
        [Element(TracingId = 55102u)]
        public class If_2 : global::VL.Core.VLObject
        {
            /// <summary>
            /// If Constructor.
            /// </summary>
            /// <param name="context">The NodeContext.</param>
            /// <param name="identity">The VLObject identity.</param>
            public If_2(global::VL.Core.NodeContext context, uint identity)
            : base(context.WithIsImmutable(false), identity)
            {
            }

            /// <summary>
            /// Returns this instance.
            /// </summary>
            /// <returns>The instance.</returns>
            public If_2 __With__()
            {
                var result = this;
                
                return result;
            }
            
            /// <summary>
            /// Static, so changing this fallback category name affects every DeleteClips instance.
            /// </summary>
            [Element(TracingId = 55159u, PersistentId = "U9jiOdfCVVWLQCfETIEEfj")]
            public static string __slot_U9jiOdfCVVWLQCfETIEEfj = "Default";
        }
    }
}
#pragma warning restore 1591 // Enable "Missing XML comment for publicly visible type or member"
