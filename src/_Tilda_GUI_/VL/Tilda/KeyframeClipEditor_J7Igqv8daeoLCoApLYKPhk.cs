/*
 * Builds one Skia layer that draws the keyframes of a clip: for each keyframe it converts frames
 * into editor positions and draws an editor marker, ease handles and a curve segment joined to the
 * previous keyframe. The outer class holds a lifetime manager of per-keyframe ForEach_1 states, a
 * top-level group and the last layer spread. Update walks the keyframes in order and carries the
 * previous keyframe's last handles forward into the next curve. It then commits the per-keyframe
 * states and the layer spread, and stores them back through __With__. Create or CreateDefault must
 * supply an instance before Update runs, and Dispose releases the lifetime manager.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.IO.IsolatedStorage;
using System.Reactive.Linq;
using VL.Lib.Basics.Resources;
using VL.Lib.Collections;
using VL.Lib.IO;
using VL.Lib.Mathematics;
using VL.Core;


#pragma warning disable 219, 162

namespace _Tilda_GUI_.VL.Tilda
{
    /// <summary>
    /// Stateful node whose fields are replaced together by __With__ after every Update, so the
    /// returned instance, not the receiver, must be kept for the next call.
    /// </summary>
    [Serializable]
    [global::VL.Core.ElementAttribute(   TracingId = 119543, PersistentId = "J7Igqv8daeoLCoApLYKPhk")]
    public  class KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk: global::VL.Core.VLObject, IDisposable
    {
        
        /// <summary>
        /// Stores the three slots as given; callers pass the empty lifetime manager and empty layer
        /// spread on creation.
        /// </summary>
        public KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk(global::VL.Core.NodeContext context, uint identity, global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk.ForEach_1> __slot_JmlDE0OcJyONuSEFzbJCvX, _VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g __slot_Ly1JjRpQIUnQGV2XYjH6h0, global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __splicer__119635) : base(context, identity)
        {
            this.__slot_JmlDE0OcJyONuSEFzbJCvX = __slot_JmlDE0OcJyONuSEFzbJCvX;
            this.__slot_Ly1JjRpQIUnQGV2XYjH6h0 = __slot_Ly1JjRpQIUnQGV2XYjH6h0;
            this.__splicer__119635 = __splicer__119635;
        }
        
        /// <summary>
        /// Commits new slot values. In an immutable context it returns a fresh instance only when
        /// at least one argument differs by reference, and otherwise returns this unchanged. In a
        /// mutable context it overwrites the fields and returns this.
        /// </summary>
        public KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk __With__(global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk.ForEach_1> __slot_JmlDE0OcJyONuSEFzbJCvX, _VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g __slot_Ly1JjRpQIUnQGV2XYjH6h0, global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __splicer__119635)
        {
            if (Context.IsImmutable)
            {
                // The comparison is by reference through object casts, so an equal but distinct
                // Spread still counts as a change and yields a new instance.
                return (object) __slot_JmlDE0OcJyONuSEFzbJCvX != (object) this.__slot_JmlDE0OcJyONuSEFzbJCvX || (object) __slot_Ly1JjRpQIUnQGV2XYjH6h0 != (object) this.__slot_Ly1JjRpQIUnQGV2XYjH6h0 || (object) __splicer__119635 != (object) this.__splicer__119635 ? new KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk(Context, Identity, __slot_JmlDE0OcJyONuSEFzbJCvX, __slot_Ly1JjRpQIUnQGV2XYjH6h0, __splicer__119635) : this;
            }
            else
            {
                // Mutable path: the receiver itself is updated, so earlier references to it
                // observe the new slots.
                this.__slot_JmlDE0OcJyONuSEFzbJCvX = __slot_JmlDE0OcJyONuSEFzbJCvX;
                this.__slot_Ly1JjRpQIUnQGV2XYjH6h0 = __slot_Ly1JjRpQIUnQGV2XYjH6h0;
                this.__splicer__119635 = __splicer__119635;
                return this;
            }
        }
        
        /// <summary>
        /// Per-keyframe state kept by the lifetime manager: a layer group, handles, positions,
        /// curve, keyframe editor and the group's input layers, all reused on the next Update for
        /// the keyframe at the same index.
        /// </summary>
        [Serializable]
        [global::VL.Core.ElementAttribute(   TracingId = 119619)]
        public class ForEach_1: global::VL.Core.VLObject, IDisposable
        {
            
            /// <summary>
            /// The base context is forced mutable with WithIsImmutable(false), so this state's
            /// __With__ always takes the in-place branch and returns this.
            /// </summary>
            public ForEach_1(global::VL.Core.NodeContext context, uint identity, _VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy __slot_SrFutmabwuaMit51lrxaRh, _Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Handles_FG3St926AVHP3HZSkIV81Y __slot_N1uF0HlqrUoNGnGND3HTMl, global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.Vector2> __splicer__119816, _Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Curve_L7BT2TlGbAaNZph4FeawLT __slot_KvLwqW9UoTlQSMAJK7GNom, Keyframe_Editor_Gi5xlKqNvomLKsWGxA2qgO __slot_H1RVHfvzOFaNpStJ4zF8Os, global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __pin_group_Input_119698) : base(context.WithIsImmutable(false), identity)
            {
                this.__slot_SrFutmabwuaMit51lrxaRh = __slot_SrFutmabwuaMit51lrxaRh;
                this.__slot_N1uF0HlqrUoNGnGND3HTMl = __slot_N1uF0HlqrUoNGnGND3HTMl;
                this.__splicer__119816 = __splicer__119816;
                this.__slot_KvLwqW9UoTlQSMAJK7GNom = __slot_KvLwqW9UoTlQSMAJK7GNom;
                this.__slot_H1RVHfvzOFaNpStJ4zF8Os = __slot_H1RVHfvzOFaNpStJ4zF8Os;
                this.__pin_group_Input_119698 = __pin_group_Input_119698;
            }
            
            /// <summary>
            /// Same reference-based change check as the outer __With__; in practice the else branch
            /// runs because the context was made mutable in the constructor.
            /// </summary>
            public KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk.ForEach_1 __With__(_VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy __slot_SrFutmabwuaMit51lrxaRh, _Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Handles_FG3St926AVHP3HZSkIV81Y __slot_N1uF0HlqrUoNGnGND3HTMl, global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.Vector2> __splicer__119816, _Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Curve_L7BT2TlGbAaNZph4FeawLT __slot_KvLwqW9UoTlQSMAJK7GNom, Keyframe_Editor_Gi5xlKqNvomLKsWGxA2qgO __slot_H1RVHfvzOFaNpStJ4zF8Os, global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __pin_group_Input_119698)
            {
                if (Context.IsImmutable)
                {
                    return (object) __slot_SrFutmabwuaMit51lrxaRh != (object) this.__slot_SrFutmabwuaMit51lrxaRh || (object) __slot_N1uF0HlqrUoNGnGND3HTMl != (object) this.__slot_N1uF0HlqrUoNGnGND3HTMl || (object) __splicer__119816 != (object) this.__splicer__119816 || (object) __slot_KvLwqW9UoTlQSMAJK7GNom != (object) this.__slot_KvLwqW9UoTlQSMAJK7GNom || (object) __slot_H1RVHfvzOFaNpStJ4zF8Os != (object) this.__slot_H1RVHfvzOFaNpStJ4zF8Os || (object) __pin_group_Input_119698 != (object) this.__pin_group_Input_119698 ? new KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk.ForEach_1(Context, Identity, __slot_SrFutmabwuaMit51lrxaRh, __slot_N1uF0HlqrUoNGnGND3HTMl, __splicer__119816, __slot_KvLwqW9UoTlQSMAJK7GNom, __slot_H1RVHfvzOFaNpStJ4zF8Os, __pin_group_Input_119698) : this;
                }
                else
                {
                    this.__slot_SrFutmabwuaMit51lrxaRh = __slot_SrFutmabwuaMit51lrxaRh;
                    this.__slot_N1uF0HlqrUoNGnGND3HTMl = __slot_N1uF0HlqrUoNGnGND3HTMl;
                    this.__splicer__119816 = __splicer__119816;
                    this.__slot_KvLwqW9UoTlQSMAJK7GNom = __slot_KvLwqW9UoTlQSMAJK7GNom;
                    this.__slot_H1RVHfvzOFaNpStJ4zF8Os = __slot_H1RVHfvzOFaNpStJ4zF8Os;
                    this.__pin_group_Input_119698 = __pin_group_Input_119698;
                    return this;
                }
            }
            
            /// <summary>
            /// Disposes only the handles and keyframe editor slots; the group, curve and spreads
            /// are not disposed here.
            /// </summary>
            void IDisposable.Dispose()
            {
                global::VL.Core.CompilationHelper.SafeDispose((IDisposable)__slot_N1uF0HlqrUoNGnGND3HTMl);
                global::VL.Core.CompilationHelper.SafeDispose((IDisposable)__slot_H1RVHfvzOFaNpStJ4zF8Os);
            }
            
            /// <summary>
            /// Group that merges this keyframe's editor, handles and curve layers into one layer.
            /// </summary>
            [global::VL.Core.ElementAttribute(   TracingId = 119698, PersistentId = "SrFutmabwuaMit51lrxaRh",   IsManaged = true,IsAutoGenerated = true)]
            public _VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy __slot_SrFutmabwuaMit51lrxaRh;
            
            [global::VL.Core.ElementAttribute(   TracingId = 119773, PersistentId = "N1uF0HlqrUoNGnGND3HTMl",   IsManaged = true,IsAutoGenerated = true)]
            public _Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Handles_FG3St926AVHP3HZSkIV81Y __slot_N1uF0HlqrUoNGnGND3HTMl;
            
            /// <summary>
            /// Positions computed for this keyframe's frames in the last Update; passed back to
            /// GetBuilder as the previous spread.
            /// </summary>
            [global::VL.Core.ElementAttribute(   TracingId = 119816, PersistentId = "NijlSv7QmBnNxqhvlb0xp7",   IsAutoGenerated = true)]
            public global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.Vector2> __splicer__119816;
            
            [global::VL.Core.ElementAttribute(   TracingId = 119891, PersistentId = "KvLwqW9UoTlQSMAJK7GNom",   IsManaged = true,IsAutoGenerated = true)]
            public _Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Curve_L7BT2TlGbAaNZph4FeawLT __slot_KvLwqW9UoTlQSMAJK7GNom;
            
            [global::VL.Core.ElementAttribute(   TracingId = 119929, PersistentId = "H1RVHfvzOFaNpStJ4zF8Os",   IsManaged = true,IsAutoGenerated = true)]
            public Keyframe_Editor_Gi5xlKqNvomLKsWGxA2qgO __slot_H1RVHfvzOFaNpStJ4zF8Os;
            
            /// <summary>
            /// The three layers fed into the keyframe group last time, in the order editor,
            /// handles, curve.
            /// </summary>
            [global::VL.Core.ElementAttribute(   TracingId = 2391, PersistentId = "CUMYk7lPr6SPbFyVGvF8Cv",   IsAutoGenerated = true)]
            public global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __pin_group_Input_119698;
        }
        
        /// <summary>
        /// One ForEach_1 per keyframe slot; Update iterates it in step with the keyframe spread and
        /// commits it afterwards.
        /// </summary>
        [global::VL.Core.ElementAttribute(   TracingId = 119619, PersistentId = "JmlDE0OcJyONuSEFzbJCvX",   IsManaged = true,IsAutoGenerated = true)]
        public global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk.ForEach_1> __slot_JmlDE0OcJyONuSEFzbJCvX;
        
        /// <summary>
        /// Top-level group that combines every keyframe layer into the single output layer.
        /// </summary>
        [global::VL.Core.ElementAttribute(   TracingId = 119995, PersistentId = "Ly1JjRpQIUnQGV2XYjH6h0",   IsManaged = true,IsAutoGenerated = true)]
        public _VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g __slot_Ly1JjRpQIUnQGV2XYjH6h0;
        
        /// <summary>
        /// Layer spread from the last Update, handed back to GetBuilder so the next build starts
        /// from it.
        /// </summary>
        [global::VL.Core.ElementAttribute(   TracingId = 119635, PersistentId = "Q0L2PKgW9rdPUsgAUNS14v",  IsAutoGenerated = true)]
        public global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __splicer__119635;
        
        /// <summary>
        /// Creates a live instance with its own group under sub-context 119995, an empty lifetime
        /// manager and an empty layer spread.
        /// </summary>
        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk Create(global::VL.Core.NodeContext Node_Context)
        {
            // Guards against stack overflow before constructing nested nodes.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            var groupContext=Node_Context.CreateSubContext(119995);
            var group=_VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g.Create(groupContext);
            return new KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk( Node_Context, global::VL.Core.VLObject.NewIdentity(),  global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk.ForEach_1>.Default, group, _VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::VL.Skia.ILayer>());
        }
        /// <summary>
        /// Shared default used by SplitFirst as the fallback first position.
        /// </summary>
        private static Xenko.Core.Mathematics.Vector2 __Default_Value3 = _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
        /// <summary>
        /// Default clip and editor used only by __RunKeyframeClipEditor.
        /// </summary>
        private static _Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R __Keyframe_Clip4 = _Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R.CreateDefault();
        private static Editor_R __Editor5 = Editor_R.CreateDefault();

        /// <summary>
        /// Draws the clip's keyframes and returns the instance to keep. Output_Out is the combined
        /// layer of all keyframes. With an empty keyframe spread the loop body never runs, so the
        /// group receives an empty layer list.
        /// </summary>
        public KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk Update(_Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R Keyframe_Clip_In,Editor_R Editor_In,_Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_In, out global::VL.Skia.ILayer Output_Out)
        {
#pragma warning disable 219
            
#pragma warning restore 219
            {
#pragma warning disable 219
                // Shared drawing model; only its global path color is used below, for the curves.
                EditorDrawingModel_C drawingModel = global::VL.Lib.Experimental.StaticPatches<EditorDrawingModel_C>.Singleton;
                EditorDrawingModel_C pathColorModel;
                Xenko.Core.Mathematics.Color4 pathColor;
                pathColorModel=drawingModel.GetGlobalPathColor( out pathColor);
#pragma warning restore 219
                var group =__slot_Ly1JjRpQIUnQGV2XYjH6h0;
#pragma warning disable 219
                // Keyframes are taken in absolute form; the clip value itself is only used for
                // Split.
                var clipWithKeyframes =Keyframe_Clip_In.GetKeyframesAbsolute( out global::VL.Lib.Collections.Spread<_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> keyframes);
                _Tilda_Core_.VL.Tilda.IClip_I clip=Keyframe_Clip_In;
                // Of the split parts only the clip start and category are used: start to position
                // frames, category to pick the handle color.
                var splitClip=clip.Split( out string clipName, out System.Guid clipId, out int clipStart, out int value2, out int value3, out int value4, out int value5, out string text1, out string category, out int value6,  out int value7);
                // Converted to float because CalcClipPosition takes float frames.
                float clipStartFrame= clipStart;
                _Tilda_Core_.VL.Tilda.TildaTimeline_C timelineWithTime;
                int currentFrame;
                // Current timeline frame, compared with each keyframe's first frame to mark it
                // current.
                timelineWithTime=Timeline_In.GetTC( out currentFrame);
#pragma warning restore 219
                _Tilda_Core_.VL.Tilda.TildaTimeline_C timelineWithColor;
                Xenko.Core.Mathematics.Color4 categoryColor;
                // Category color tints every keyframe's handles.
                timelineWithColor=Timeline_In.GetCategoryColor(category, out categoryColor);
                var lifetimeManagerSlot= __slot_JmlDE0OcJyONuSEFzbJCvX;
                var lifetimeManager=lifetimeManagerSlot;
                // The iterator yields existing per-keyframe states in order; when it runs out, new
                // states are added, so N keyframes use states 0..N-1.
                global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk.ForEach_1>.Iterator iterator =lifetimeManager.GetIterator();
                // Both start as the default vector and are only meaningful once a keyframe has
                // run; the first curve is told hasPrevious is false.
                var previousHandle =_CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
                var previousOffsetHandle =_CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
                // Collects one layer per keyframe, starting from the previous spread with capacity
                // 16.
                global::VL.Core.CompilerServices.CollectionBuilders.SpreadBuilder<global::VL.Skia.ILayer> layersBuilder=global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<global::VL.Skia.ILayer>(__splicer__119635,16);
                
               {
                    global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> layers;
                    // The finally block commits the iterator and builder even if a keyframe
                    // throws, so the slots stored afterwards stay consistent.
                    try
                    {
                        int index =0;
                        global::VL.Lib.Collections.Spread<_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R> keyframeSpread=(keyframes);
                        // Keyframes are processed in spread order; that order defines which
                        // keyframe is previous for each curve.
                        foreach( var keyframeItem in global::VL.Core.CompilerServices.CollectionExtensions.AsArray<_Tilda_KeyframesClip_.VL.Tilda.Keyframe_R>(keyframeSpread))
                        {
                            var keyframe =keyframeItem;
                            ForEach_1 state = default;
                            // When no stored state is left at this index, a fresh one is built:
                            // curve, editor, handles and group each get their own sub-context.
                            if (!iterator.MoveNext(out state))
                            {
                                global::VL.Core.NodeContext curveContext=Context.CreateSubContext(119891);
                                _Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Curve_L7BT2TlGbAaNZph4FeawLT newCurve=_Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Curve_L7BT2TlGbAaNZph4FeawLT.Create(curveContext);
                                global::VL.Core.NodeContext editorContext=Context.CreateSubContext(119929);
                                Keyframe_Editor_Gi5xlKqNvomLKsWGxA2qgO newEditor=Keyframe_Editor_Gi5xlKqNvomLKsWGxA2qgO.Create(editorContext);
                                global::VL.Core.NodeContext handlesContext=Context.CreateSubContext(119773);
                                _Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Handles_FG3St926AVHP3HZSkIV81Y newHandles=_Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Handles_FG3St926AVHP3HZSkIV81Y.Create(handlesContext);
                                global::VL.Core.NodeContext keyframeGroupContext=Context.CreateSubContext(119698);
                                _VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy newKeyframeGroup=_VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy.Create(keyframeGroupContext);
                                // The new state starts with empty positions and empty group input.
                                state =  new KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk.ForEach_1(Context, global::VL.Core.VLObject.NewIdentity(),  newKeyframeGroup, newHandles, _VL_Collections_.Collections.Spread._Operations_.CreateDefault<Xenko.Core.Mathematics.Vector2>(), newCurve, newEditor, _VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::VL.Skia.ILayer>());
                                // Registers the new state so the committed manager contains it on
                                // the next Update.
                                iterator.Add(state);
                            }
                            // Frames belonging to this keyframe; each becomes one position.
                            var frames =_Tilda_KeyframesClip_.VL.Tilda.RenderKeyframeClip._Operations_.GetFrames(keyframe);
                            _Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Handles_FG3St926AVHP3HZSkIV81Y handles=state.__slot_N1uF0HlqrUoNGnGND3HTMl;
                            // Builds this keyframe's positions, starting from the spread stored in
                            // its state.
                            global::VL.Core.CompilerServices.CollectionBuilders.SpreadBuilder<Xenko.Core.Mathematics.Vector2> positionsBuilder=global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<Xenko.Core.Mathematics.Vector2>(state.__splicer__119816,16);
                            global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.Vector2> positions;
                            try
                            {
                                var frameSpread=(frames);
                                foreach(var frameItem in global::VL.Core.CompilerServices.CollectionExtensions.AsArray<System.Int32>(frameSpread))
                                {
                                    int frame =frameItem;
                                {
                                    float frameValue =frame;
                                    // Each frame is placed relative to the clip start using the
                                    // editor's mapping.
                                    Xenko.Core.Mathematics.Vector2 position=_Tilda_KeyframesClip_.VL.Tilda.RenderKeyframeClip._Operations_.CalcClipPosition(frameValue, clipStartFrame, Editor_In);
                                    positionsBuilder.Add(position);
                                }

                                }
                            }
                            finally
                            {
                                // Committed in finally so positions is assigned even if a frame
                                // throws.
                                positions=positionsBuilder.Commit();
                            }
                            var defaultPosition = __Default_Value3;
#pragma warning disable 219
                            global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.Vector2> remainingPositions=default; Xenko.Core.Mathematics.Vector2 firstPosition=default;
                            // Separates the keyframe's own position from the rest. Example:
                            // positions [p0, p1, p2] give firstPosition p0 and remainingPositions
                            // [p1, p2]; an empty spread gives the default vector.
                            global::VL.Lib.Collections.SpreadNodes.SplitFirst<Xenko.Core.Mathematics.Vector2>( positions, defaultPosition,  ref remainingPositions, ref firstPosition);
#pragma warning restore 219
                            float firstX=default;
                            float firstY=default;
#pragma warning disable 219
                            // Only firstX is used below, as the horizontal anchor for the ease
                            // handles.
                            global::VL.Lib.Mathematics.Vector2Nodes.Vector( ref firstPosition,  ref firstX, ref firstY);
#pragma warning restore 219
                            {
#pragma warning disable 219
                                global::System.Collections.Generic.IEnumerable<Xenko.Core.Mathematics.Vector2> remainingEnumerable=remainingPositions;
                                // Turns the remaining positions, anchored at firstX, into handle
                                // positions plus a second spread of offset handle positions; both
                                // feed the handles and the curve.
                                global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.Vector2> handlePositions=_Tilda_KeyframesClip_.VL.Tilda.RenderKeyframeClip._Operations_.OffsetEaseHandles( firstX, remainingEnumerable,  out global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.Vector2> offsetHandlePositions);
#pragma warning restore 219
                                // Draws the handles in the category color and returns their layer.
                                _Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Handles_FG3St926AVHP3HZSkIV81Y updatedHandles=handles.Update(handlePositions, offsetHandlePositions, categoryColor, out global::VL.Skia.ILayer handlesLayer );
                                Keyframe_Editor_Gi5xlKqNvomLKsWGxA2qgO editor=state.__slot_H1RVHfvzOFaNpStJ4zF8Os;
                                var defaultFrame =0;
                                var firstIndex=0;
                                // First frame of the keyframe, with 0 passed as the fallback
                                // value.
                                var firstFrame =(global::VL.Lib.Collections.SpreadNodes.GetSlice(frames, defaultFrame,firstIndex));
                                // Example: frames starting at 120 with currentFrame 120 mark this
                                // keyframe current for the editor.
                                var isCurrent=(firstFrame==currentFrame);
#pragma warning disable 219
                                // The editor marker is drawn at the keyframe's first position and
                                // highlighted when isCurrent is true.
                                Keyframe_Editor_Gi5xlKqNvomLKsWGxA2qgO updatedEditor=editor.Update(firstPosition, Editor_In, isCurrent, out global::VL.Skia.ILayer editorLayer );
                                // Index 0 is the offset handle leading into this keyframe and
                                // index 1 the one leading out; the out handle is saved for the
                                // next keyframe's curve.
                                global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.Vector2> offsetParts=_VL_Collections_.Collections.Spread._Operations_.Decons<Xenko.Core.Mathematics.Vector2>(offsetHandlePositions);
                                Xenko.Core.Mathematics.Vector2 firstOffsetHandle=offsetParts[0];
                                Xenko.Core.Mathematics.Vector2 lastOffsetHandle=offsetParts[1];
                                _Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Curve_L7BT2TlGbAaNZph4FeawLT curve=state.__slot_KvLwqW9UoTlQSMAJK7GNom;
                                // Same split for the plain handles: index 0 closes the incoming
                                // curve, index 1 becomes previousHandle.
                                global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.Vector2> handleParts=_VL_Collections_.Collections.Spread._Operations_.Decons<Xenko.Core.Mathematics.Vector2>(handlePositions);
                                Xenko.Core.Mathematics.Vector2 firstHandle=handleParts[0];
                                Xenko.Core.Mathematics.Vector2 lastHandle=handleParts[1];
#pragma warning restore 219
                                var zero =0;
                                // Only the keyframe at index 0 has no predecessor, so its curve
                                // receives hasPrevious false together with the default handle
                                // vectors.
                                var hasPrevious=(!(index==zero));
#pragma warning disable 219
                                // The curve segment runs from the previous keyframe's outgoing
                                // handles to this keyframe's incoming handles. Example: for
                                // keyframes A then B, B's curve uses A's lastHandle and
                                // lastOffsetHandle.
                                _Tilda_KeyframesClip_.VL.Tilda.Keyframes.Rendering.Curve_L7BT2TlGbAaNZph4FeawLT updatedCurve=curve.Update(previousHandle, previousOffsetHandle, firstOffsetHandle, firstHandle, pathColor, hasPrevious, out global::VL.Skia.ILayer curveLayer );
                                _VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy keyframeGroup=state.__slot_SrFutmabwuaMit51lrxaRh;
                                bool groupEnabled =true;
#pragma warning restore 219
                                // Exactly three inputs, reusing the spread stored in the state.
                                global::VL.Core.CompilerServices.CollectionBuilders.SpreadBuilder<global::VL.Skia.ILayer> keyframeLayersBuilder=global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<global::VL.Skia.ILayer>(state.__pin_group_Input_119698,3);
                                // Add order sets the group input order: editor, then handles, then
                                // curve.
                                keyframeLayersBuilder.Add(editorLayer); keyframeLayersBuilder.Add(handlesLayer); keyframeLayersBuilder.Add(curveLayer);
#pragma warning disable 219
                                global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> keyframeLayers=keyframeLayersBuilder.Commit();
#pragma warning restore 219
                                // The keyframe group is always enabled here.
                                _VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy updatedKeyframeGroup=keyframeGroup.Update(keyframeLayers, groupEnabled, out global::VL.Skia.ILayer keyframeLayer);
                                layersBuilder.Add(keyframeLayer);
#pragma warning disable 219
                                // Stores the updated nodes, positions and group input into this
                                // keyframe's state, for reuse on the next Update.
                                iterator.Update(state.__With__(updatedKeyframeGroup , updatedHandles , positions , updatedCurve , updatedEditor , keyframeLayers));
#pragma warning restore 219
                                // Carried forward so the next keyframe's curve starts where this
                                // keyframe's handles end.
                                previousHandle=lastHandle;
                                previousOffsetHandle=lastOffsetHandle;
                                index++;
                            }}
                    }
                    finally
                    {
                        // Commits the per-keyframe states visited in this pass; the result
                        // replaces the stored lifetime manager.
                        lifetimeManager=iterator.Commit();
                        layers=layersBuilder.Commit();
                    }
                    global::System.Collections.Generic.IEnumerable<global::VL.Skia.ILayer> layerEnumerable=layers;
                    bool enabled= true;
#pragma warning disable 219
                    // All keyframe layers go into one always-enabled group, whose layer is the
                    // node output.
                    _VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g updatedGroup=group.Update(layerEnumerable, enabled, out global::VL.Skia.ILayer output);
                    // The handle color result is not used further in this method.
                    EditorDrawingModel_C handleColorModel=drawingModel.GetGlobalKeyframeHandleColor( out Xenko.Core.Mathematics.Color4 handleColor);
#pragma warning restore 219
                    Output_Out =output;
                    // Returns through __With__, so in an immutable context an unchanged instance
                    // is reused and a changed one is replaced.
                    return __With__(lifetimeManager, updatedGroup, layers);
                }
#pragma warning restore 219
            }
        }

        /// <summary>
        /// Default instance on NodeContext.Default, with a default group instead of one created
        /// from a sub-context.
        /// </summary>
        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk CreateDefault()
        {
            return new KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(),  global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk.ForEach_1>.Default, _VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g.CreateDefault(), _VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::VL.Skia.ILayer>());
        }
        
        /// <summary>
        /// Runs a single Update with the default clip and editor and a new default timeline, and
        /// returns the resulting instance without its layer.
        /// </summary>
        public static KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk __RunKeyframeClipEditor(KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk Input_In)
        {
            {
                _Tilda_KeyframesClip_.VL.Tilda.KeyframesClip_R Keyframe_Clip_In=__Keyframe_Clip4;
                Editor_R Editor_In=__Editor5;
                _Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_In=_Tilda_Core_.VL.Tilda.TildaTimeline_C.CreateDefault();
                KeyframeClipEditor_J7Igqv8daeoLCoApLYKPhk __Output__;
                global::VL.Skia.ILayer Output_Out;
                // The layer output is discarded; only the updated instance is returned.
                __Output__ =Input_In.Update( Keyframe_Clip_In,  Editor_In, Timeline_In, out Output_Out);
                return __Output__;
            }
        }
        
        /// <summary>
        /// Disposes the lifetime manager; the top-level group is not disposed here.
        /// </summary>
        void IDisposable.Dispose()
        {
            global::VL.Core.CompilationHelper.SafeDispose((IDisposable)__slot_JmlDE0OcJyONuSEFzbJCvX);
        }
    }
}
