/*
 * Draws the handles of a Bezier envelope editor as Skia layers. Update splits the incoming editor
 * state and transforms its spline by the state's offset and scale into lists of anchors,
 * in-control points and out-control points. For each position it draws a stroked line between the
 * two control points and a filled circle at each of the three points. Per-position node state
 * lives in ForEach_1 objects, and per-point state in ForEach_2 objects nested inside them.
 * Lifetime managers hand these back by position on the next call, so the nodes persist from frame
 * to frame. Callers must keep the instance Update returns, because in an immutable context
 * __With__ can hand back a new object.
 */
namespace _Tilda_EnvelopeClip_.VL.Tilda
{
    using global::VL.Core;
    using global::VL.Core.CompilerServices;
    using global::VL.Lib.Collections;
    using _VL_Skia_.Graphics.Skia;
    using _VL_Skia_.Graphics.Skia.Layers;
    using _VL_Skia_.Graphics.Skia.Paint;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Xenko.Core.Mathematics;
    
    #pragma warning disable 169, 219
    
    /// <summary>
    /// Holds the nodes that persist between Update calls: one stroke paint shared by every handle
    /// line, one outer group that merges all handle layers, the manager of per-handle ForEach_1
    /// states, and the handle-layer spread from the last call.
    /// </summary>
    [Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 38081u, PersistentId = "JrWdTVb6CPgQQUcWSjV2ZW")]
    public class DrawHelpers2_JrWdTVb6CPgQQUcWSjV2ZW : VLObject, IDisposable
    {
        /// <summary>
        /// Builds a live instance. Each child node gets its own sub-context keyed by a fixed id, so
        /// its identity stays the same across runs. The handle manager starts as the empty default,
        /// and the handle-layer spread starts empty.
        /// </summary>
        [CompilerGenerated]
        [CreateNew]
        public static DrawHelpers2_JrWdTVb6CPgQQUcWSjV2ZW Create(NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException instead of overflowing when nested node
            // creation has used up nearly all of the stack.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            
                var __defaultChildContext__ = Node_Context.CreateSubContext(38238u);
                var Node_VL_Skia_Graphics_Skia_Paint_Stroke_ApdGyamrLDXOTiJpdyhyN9 = global::_VL_Skia_.Graphics.Skia.Paint.Stroke_ApdGyamrLDXOTiJpdyhyN9.Create(__defaultChildContext__);
                var __defaultChildContext1__ = Node_Context.CreateSubContext(38227u);
                var Node_VL_Skia_Graphics_Skia_Group_Spectral_R3dTESX62CMMHp8R1KPp2g = global::_VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g.Create(__defaultChildContext1__);
                return new DrawHelpers2_JrWdTVb6CPgQQUcWSjV2ZW(
                    Node_Context,
                    VLObject.NewIdentity(),
                    Node_VL_Skia_Graphics_Skia_Group_Spectral_R3dTESX62CMMHp8R1KPp2g,
                    global::VL.Lib.Runtime.ImmutableLifetimeManager<ForEach_1>.Default,
                    Node_VL_Skia_Graphics_Skia_Paint_Stroke_ApdGyamrLDXOTiJpdyhyN9
                    ,
                    global::_VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::VL.Skia.ILayer>
                    ()
                    );
            
        }
        
        /// <summary>
        /// Only stores the four slots; the caller supplies the context and identity (Create uses
        /// VLObject.NewIdentity()).
        /// </summary>
        [CompilerGenerated]
        public DrawHelpers2_JrWdTVb6CPgQQUcWSjV2ZW(global::VL.Core.NodeContext context, uint identity, global::_VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g __slot_CRrHW4anHHRMzoDrnfM2v5, global::VL.Lib.Runtime.ImmutableLifetimeManager<ForEach_1> __slot_DGLiXFu0dewLOLAwiyFJN4, global::_VL_Skia_.Graphics.Skia.Paint.Stroke_ApdGyamrLDXOTiJpdyhyN9 __slot_QFnJCk5k177OEABEi0BHyW, global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __splicer__38221) : base(context, identity)
        {
            this.__slot_CRrHW4anHHRMzoDrnfM2v5 = __slot_CRrHW4anHHRMzoDrnfM2v5;
            this.__slot_DGLiXFu0dewLOLAwiyFJN4 = __slot_DGLiXFu0dewLOLAwiyFJN4;
            this.__slot_QFnJCk5k177OEABEi0BHyW = __slot_QFnJCk5k177OEABEi0BHyW;
            this.__splicer__38221 = __splicer__38221;
        }
        
        /// <summary>
        /// Applies new slot values. In an immutable context it compares each argument with the
        /// current slot by reference. It returns this when all four match, otherwise a copy with
        /// the same Identity, and the original is left untouched. In a mutable context it
        /// overwrites the slots and returns this.
        /// </summary>
        [CompilerGenerated]
        public DrawHelpers2_JrWdTVb6CPgQQUcWSjV2ZW __With__(global::_VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g __slot_CRrHW4anHHRMzoDrnfM2v5, global::VL.Lib.Runtime.ImmutableLifetimeManager<ForEach_1> __slot_DGLiXFu0dewLOLAwiyFJN4, global::_VL_Skia_.Graphics.Skia.Paint.Stroke_ApdGyamrLDXOTiJpdyhyN9 __slot_QFnJCk5k177OEABEi0BHyW, global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __splicer__38221)
        {
            if (Context.IsImmutable)
                {
                    // Comparison is by reference only, so an equal but distinct Spread still
                    // forces a new instance.
                    return ((object)__slot_CRrHW4anHHRMzoDrnfM2v5 != (object)this.__slot_CRrHW4anHHRMzoDrnfM2v5 || (object)__slot_DGLiXFu0dewLOLAwiyFJN4 != (object)this.__slot_DGLiXFu0dewLOLAwiyFJN4 || (object)__slot_QFnJCk5k177OEABEi0BHyW != (object)this.__slot_QFnJCk5k177OEABEi0BHyW || (object)__splicer__38221 != (object)this.__splicer__38221) ? new DrawHelpers2_JrWdTVb6CPgQQUcWSjV2ZW(
                        Context,
                        Identity, __slot_CRrHW4anHHRMzoDrnfM2v5, __slot_DGLiXFu0dewLOLAwiyFJN4, __slot_QFnJCk5k177OEABEi0BHyW, __splicer__38221) : this;
                }

                this.__slot_CRrHW4anHHRMzoDrnfM2v5 = __slot_CRrHW4anHHRMzoDrnfM2v5;
                this.__slot_DGLiXFu0dewLOLAwiyFJN4 = __slot_DGLiXFu0dewLOLAwiyFJN4;
                this.__slot_QFnJCk5k177OEABEi0BHyW = __slot_QFnJCk5k177OEABEi0BHyW;
                this.__splicer__38221 = __splicer__38221;
                return this;
            
        }
        
        /// <summary>
        /// Runs one frame and returns the updated instance. Layer_Out is a single group layer
        /// holding one handle layer per position. Example: with 3 anchors and 3 of each control
        /// point, it produces 3 lines and 9 circles inside 3 handle groups.
        /// </summary>
        [CompilerGenerated]
        public DrawHelpers2_JrWdTVb6CPgQQUcWSjV2ZW Update(global::_Tilda_EnvelopeClip_.VL.Tilda.EnvelopeEditorState_R Envelope_Editor_State_In, out global::VL.Skia.ILayer Layer_Out)
        {
            // Only bezierSpline, offset and scale are read below; the other split outputs are not
            // used here.
            Envelope_Editor_State_In.Split(out var splitFlag
            , out var bezierEditorState
            , out var bezierSpline
            , out var offset
            , out var scale
            , out var splitIndex
            , out var splitOption
            , out var controlsData
            );
            // The three out lists drive the loop below, one entry per spline point, in the
            // coordinate space given by offset and scale.
            var transformedSplines = 
            global::_Tilda_EnvelopeClip_.VL.Tilda.Utils._Operations_.TransformBezierSpline(
                bezierSpline
                , offset, scale
                , out var anchors, out var controlPointsIn, out var controlPointsOut);
            var handleManager = __slot_DGLiXFu0dewLOLAwiyFJN4;
            // Stroke paint used for every handle line: width 0.02, miter limit 0, and the default
            // color, join and cap kept in the static fields.
            var stroke = __slot_QFnJCk5k177OEABEi0BHyW;
            var strokeInput = __Input6;
            var strokeColor = __Color7;
            var strokeWidth = 0.02f;
            var strokeJoin = __Join8;
            var strokeCap = __Cap9;
            var strokeMiter = 0f;
            // Built once per call, before the loop, so every handle line shares the same
            // strokePaint.
            var strokeOut = stroke.Update(
                strokeInput
                , strokeColor, strokeWidth
                , strokeJoin, strokeCap, strokeMiter, out var strokePaint);
            var group = __slot_CRrHW4anHHRMzoDrnfM2v5;
            // Radius and fill color are the static slots declared near the end of the class,
            // shared by every circle of every handle.
            var pointRadius = __slot_QX4UpQY0ir7NcPiqbRQav9;
            var pointColor = __slot_TQ1PwMANYeMMFe95KzlfQ4;
            // The iterator walks the ForEach_1 states kept from the last call in order, so handle
            // N reuses the nodes that drew handle N before.
            var handleIterator = handleManager.GetIterator();
            // All three lists are read as spans and advanced together, one position per iteration.
            var controlPointsInEnumerator = global::VL.Core.CompilerServices.CollectionExtensions.AsSpan<Xenko.Core.Mathematics.Vector2>(controlPointsIn).GetEnumerator();
            var controlPointsOutEnumerator = global::VL.Core.CompilerServices.CollectionExtensions.AsSpan<Xenko.Core.Mathematics.Vector2>(controlPointsOut).GetEnumerator();
            var anchorsEnumerator = global::VL.Core.CompilerServices.CollectionExtensions.AsSpan<Xenko.Core.Mathematics.Vector2>(anchors).GetEnumerator();
            // Seeded with the handle-layer spread committed on the previous call, which __With__
            // stores back into __splicer__38221 at the end.
            var handleLayersBuilder = global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<global::VL.Skia.ILayer>(__splicer__38221, 16);
            global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> handleLayers;
            ForEach_1 handleState = default;
            ForEach_2 pointState = default;
            global::VL.Skia.ILayer circleLayer = default;
            // The finally block commits the iterator and the builder even if a node throws part
            // way through, so the manager keeps the states handed out so far.
            try
            {
                // The loop stops as soon as any list runs out, so the handle count is the shortest
                // of the three lengths. Example: 4 in-controls, 4 out-controls and 3 anchors give
                // 3 handles. Because of the && short-circuit, once one enumerator fails the ones
                // after it are not advanced.
                while (controlPointsInEnumerator.MoveNext() && controlPointsOutEnumerator.MoveNext() && anchorsEnumerator.MoveNext())
                {
                    var controlPointIn = controlPointsInEnumerator.Current;
                    var controlPointOut = controlPointsOutEnumerator.Current;
                    var anchor = anchorsEnumerator.Current;
                    // When no state was kept for this position (first call, or the spline grew), a
                    // fresh ForEach_1 is built and added. Otherwise the existing state and its
                    // nodes are reused.
                    if (!handleIterator.MoveNext(out handleState))
                    {
                        // Each child node of the new handle state gets a sub-context with its own
                        // fixed id, the same pattern Create uses.
                        var __defaultChildContext__ = Context.CreateSubContext(38212u);
                        var Node_VL_Skia_Graphics_Skia_Group_TKtMtIW1WMIOfh4AlYkjTy = global::_VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy.Create(__defaultChildContext__);
                        var __defaultChildContext1__ = Context.CreateSubContext(38131u);
                        var Node_VL_Skia_Graphics_Skia_Layers_Line_Emz8jIgkgZZOHJmWLRi61c = global::_VL_Skia_.Graphics.Skia.Layers.Line_Emz8jIgkgZZOHJmWLRi61c.Create(__defaultChildContext1__);
                        var __defaultChildContext2__ = Context.CreateSubContext(38206u);
                        var Node_VL_Skia_Graphics_Skia_Group_Spectral_R3dTESX62CMMHp8R1KPp2g = global::_VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g.Create(__defaultChildContext2__);
                        // A new handle state starts with an empty point manager and empty spreads
                        // for its points and layers.
                        handleState = new ForEach_1(
                            Context,
                            VLObject.NewIdentity(),
                            Node_VL_Skia_Graphics_Skia_Layers_Line_Emz8jIgkgZZOHJmWLRi61c,
                            global::_VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::VL.Skia.ILayer>(),
                            global::VL.Lib.Runtime.ImmutableLifetimeManager<ForEach_2>.Default,
                            Node_VL_Skia_Graphics_Skia_Group_Spectral_R3dTESX62CMMHp8R1KPp2g,
                            Node_VL_Skia_Graphics_Skia_Group_TKtMtIW1WMIOfh4AlYkjTy,
                            global::_VL_Collections_.Collections.Spread._Operations_.CreateDefault<Xenko.Core.Mathematics.Vector2>(),
                            global::_VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::VL.Skia.ILayer>());
                        handleIterator.Add(handleState);
                    }

                    // Holds the three points of this handle in a fixed order: anchor, in-control,
                    // out-control. It is seeded with the point spread this handle stored on the
                    // last call.
                    var pointsBuilder = global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<Xenko.Core.Mathematics.Vector2>(handleState.__pin_group_Input_38144, 3);
                    pointsBuilder.Add(anchor);
                    pointsBuilder.Add(controlPointIn);
                    pointsBuilder.Add(controlPointOut);
                    var points = pointsBuilder.Commit();
                    // Cons turns the committed points into the spread the inner loop walks. The
                    // inner loop therefore always runs three times.
                    var pointsSpread = 
                    global::_VL_Collections_.Collections.Spread._Operations_.
                    Cons<Xenko.Core.Mathematics.Vector2>(points);
                    var pointManager = handleState.__slot_GSV80UPhhaNNZ90oLLeJJ9;
                    // Mirrors the outer pattern one level down: the point manager of this handle
                    // returns the ForEach_2 state for each of its three points by position.
                    var pointIterator = pointManager.GetIterator();
                    var pointLayersBuilder = global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<global::VL.Skia.ILayer>(handleState.__splicer__38202, 16);
                    global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> pointLayers;
                    try
                    {
                        // Draws one filled circle per point, centered on it, using the shared
                        // radius and color.
                        foreach (var point in global::VL.Core.CompilerServices.CollectionExtensions.AsArray<Xenko.Core.Mathematics.Vector2>(pointsSpread))
                        {
                            // Creates the Fill and Circle nodes for a point only the first time
                            // this handle reaches that position.
                            if (!pointIterator.MoveNext(out pointState))
                            {
                                var __defaultChildContext3__ = Context.CreateSubContext(38186u);
                                var Node_VL_Skia_Graphics_Skia_Paint_Fill_UsNlhFP5Z8VOaaHSrZXiyC = global::_VL_Skia_.Graphics.Skia.Paint.Fill_UsNlhFP5Z8VOaaHSrZXiyC.Create(__defaultChildContext3__);
                                var __defaultChildContext4__ = Context.CreateSubContext(38171u);
                                var Node_VL_Skia_Graphics_Skia_Layers_Circle_IdhPJ2BB0SSMgNG96peSzB = global::_VL_Skia_.Graphics.Skia.Layers.Circle_IdhPJ2BB0SSMgNG96peSzB.Create(__defaultChildContext4__);
                                pointState = new ForEach_2(
                                    Context,
                                    VLObject.NewIdentity(),
                                    Node_VL_Skia_Graphics_Skia_Layers_Circle_IdhPJ2BB0SSMgNG96peSzB,
                                    Node_VL_Skia_Graphics_Skia_Paint_Fill_UsNlhFP5Z8VOaaHSrZXiyC);
                                pointIterator.Add(pointState);
                            }

                            var circle = pointState.__slot_EezG0bGMfdjMYlFKKohAIy;
                            var fill = pointState.__slot_Fio0meGXoRbP8EcznmkDMq;
                            var fillInput = __Input10;
                            // No shader, so the fill uses only pointColor.
                            SkiaSharp.SKShader fillShader = null;
                            var fillOut = fill.Update(fillInput, pointColor, fillShader, out var fillPaint);
                            var circleAnchor = __Anchor11;
                            // Passed to the Circle node together with the point, radius, center
                            // anchor and fill paint.
                            var clampAtRadius = true;
                            var circleOut = circle.Update(point, pointRadius, circleAnchor, fillPaint, clampAtRadius, out circleLayer);
                            // Circle layers keep point order: anchor first, then the in-control,
                            // then the out-control.
                            pointLayersBuilder.Add(circleLayer);
                            // Stores the updated Circle and Fill nodes back in the point state so
                            // the next call reuses them.
                            pointIterator.Update(pointState.__With__(circleOut, fillOut));
                        }
                    }
                    finally
                    {
                        pointManager = pointIterator.Commit();
                        pointLayers = pointLayersBuilder.Commit();
                    }

                    var line = handleState.__slot_JM1ZfOKxxQMQSkqBZu5VVm;
                    var lineEnabled = true;
                    // The line joins only the two control points. The anchor is marked by its
                    // circle but is not on this line.
                    var lineOut = line.Update(controlPointIn, controlPointOut, strokePaint, lineEnabled, out var lineLayer);
                    var handleGroup = handleState.__slot_BXVOHBP84TdOGNKhvpDpAm;
                    var pointGroup = handleState.__slot_PELRRzUHbGGM0VSpP0HcYN;
                    IEnumerable<global::VL.Skia.ILayer> pointGroupInput = pointLayers;
                    var pointGroupEnabled = true;
                    // Groups this handle's three circle layers into one layer.
                    var pointGroupOut = pointGroup.Update(pointGroupInput, pointGroupEnabled, out var pointGroupLayer);
                    var handleGroupEnabled = true;
                    // Layer order inside a handle group is line first, then the circle group, so
                    // the circles are drawn on top of the line.
                    var handlePartsBuilder = global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<global::VL.Skia.ILayer>(handleState.__pin_group_Input_38212, 2);
                    handlePartsBuilder.Add(lineLayer);
                    handlePartsBuilder.Add(pointGroupLayer);
                    var handleParts = handlePartsBuilder.Commit();
                    var handleGroupOut = handleGroup.Update(handleParts, handleGroupEnabled, out var handleLayer);
                    handleLayersBuilder.Add(handleLayer);
                    // Writes back every node output and spread of this handle. The next call then
                    // finds the same nodes and can seed its builders from points, pointLayers and
                    // handleParts.
                    handleIterator.Update(handleState.__With__(lineOut, pointLayers, pointManager, pointGroupOut, handleGroupOut, points, handleParts));
                }
            }
            finally
            {
                handleManager = handleIterator.Commit();
                handleLayers = handleLayersBuilder.Commit();
            }

            // All handle layers are merged by the single outer group into the one layer returned
            // through Layer_Out.
            IEnumerable<global::VL.Skia.ILayer> groupInput = handleLayers;
            var groupEnabled = true;
            var groupOut = group.Update(groupInput, groupEnabled, out var groupLayer);
            Layer_Out = groupLayer;

            // The returned instance carries the updated outer group, handle manager, stroke and
            // layer spread. It may differ from this in an immutable context.
            return __With__(
                groupOut
                , handleManager, strokeOut, handleLayers
            );
        }
        
        /// <summary>
        /// Builds an inert instance on NodeContext.Default with default child nodes, an empty
        /// handle manager and an empty layer spread, for use where no live node context exists.
        /// </summary>
        [CompilerGenerated]
        [CreateDefault]
        public static DrawHelpers2_JrWdTVb6CPgQQUcWSjV2ZW CreateDefault()
        {
            return new DrawHelpers2_JrWdTVb6CPgQQUcWSjV2ZW(
                NodeContext.Default,
                VLObject.NewIdentity(),
                _VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g.CreateDefault(
                    ),
                global::VL.Lib.Runtime.ImmutableLifetimeManager<ForEach_1>.Default
                ,
                _VL_Skia_.Graphics.Skia.Paint.Stroke_ApdGyamrLDXOTiJpdyhyN9.CreateDefault(
                    )
                ,
                _VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::VL.Skia.ILayer>
                ()
                );
        }

        
        /// <summary>
        /// Stroke paint node shared by all handle lines; it is rebuilt through __With__ after each
        /// Update.
        /// </summary>
        [CompilerGenerated]
        [global::VL.Core.ElementAttribute(TracingId = 38238u, PersistentId = "QFnJCk5k177OEABEi0BHyW", IsManaged = true, IsAutoGenerated = true)]
        public global::_VL_Skia_.Graphics.Skia.Paint.Stroke_ApdGyamrLDXOTiJpdyhyN9 __slot_QFnJCk5k177OEABEi0BHyW;
        
        /// <summary>
        /// Outer group node that merges the handle layers of all positions.
        /// </summary>
        [CompilerGenerated]
        [global::VL.Core.ElementAttribute(TracingId = 38227u, PersistentId = "CRrHW4anHHRMzoDrnfM2v5", IsManaged = true, IsAutoGenerated = true)]
        public global::_VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g __slot_CRrHW4anHHRMzoDrnfM2v5;
        
        /// <summary>
        /// Handle-layer spread from the last Update; it seeds the next call's builder.
        /// </summary>
        [CompilerGenerated]
        [global::VL.Core.ElementAttribute(TracingId = 38221u, PersistentId = "EfE1lqogGRZLZhxJCkODYo", IsAutoGenerated = true)]
        public global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __splicer__38221;
        
        
        /// <summary>
        /// Runs Update once with the default envelope editor state, drops the layer output and
        /// returns the updated instance.
        /// </summary>
        [CompilerGenerated]
        public static DrawHelpers2_JrWdTVb6CPgQQUcWSjV2ZW __RunDrawHelpers2(DrawHelpers2_JrWdTVb6CPgQQUcWSjV2ZW Input_In)
        {
            var Envelope_Editor_State_In_1 = 
            __Envelope_Editor_State12;
            var __node__ = Input_In
                           .Update(Envelope_Editor_State_In_1,out var Layer_Out_1);
            return __node__;
        }
        
        
        #region Disposable
        /// <summary>
        /// Per-position handle states, reused by position on each Update.
        /// </summary>
        [CompilerGenerated]
        [global::VL.Core.ElementAttribute(TracingId = 38122u, PersistentId = "DGLiXFu0dewLOLAwiyFJN4", IsManaged = true, IsAutoGenerated = true)]
        public global::VL.Lib.Runtime.ImmutableLifetimeManager<ForEach_1> __slot_DGLiXFu0dewLOLAwiyFJN4;
        
        /// <summary>
        /// Disposes the handle manager.
        /// </summary>
        void IDisposable.Dispose()
        {
            CompilationHelper.SafeDispose((IDisposable)__slot_DGLiXFu0dewLOLAwiyFJN4);
        }
        #endregion
        /// <summary>
        /// Circle radius used for every handle point, in the same units as the transformed spline.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 38257u, PersistentId = "QX4UpQY0ir7NcPiqbRQav9")]
        public static float __slot_QX4UpQY0ir7NcPiqbRQav9 = 0.04f;
        /// <summary>
        /// Fill color for every circle, deserialized from four numeric components.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 38259u, PersistentId = "TQ1PwMANYeMMFe95KzlfQ4")]
        public static Xenko.Core.Mathematics.Color4 __slot_TQ1PwMANYeMMFe95KzlfQ4 = CompilationHelper.Deserialize<Xenko.Core.Mathematics.Color4>("0.119, 0.7000002, 0.6302791, 1");
        private static global::VL.Skia.VaryingSKPaint __Input6 = _VL_Skia_.Graphics.Skia.SkiaPaint.Advanced._Operations_.CreateDefault();
        private static Xenko.Core.Mathematics.Color4 __Color7 = _CoreLibBasics_.Color.RGBA._Operations_.CreateDefault();
        /// <summary>
        /// Miter join and butt cap for handle lines. Combined with a miter limit of 0 and a single
        /// straight segment per line, the join does not show.
        /// </summary>
        private static SkiaSharp.SKStrokeJoin __Join8 = CompilationHelper.Deserialize<SkiaSharp.SKStrokeJoin>("Miter");
        private static SkiaSharp.SKStrokeCap __Cap9 = CompilationHelper.Deserialize<SkiaSharp.SKStrokeCap>("Butt");
        private static global::VL.Skia.VaryingSKPaint __Input10 = _VL_Skia_.Graphics.Skia.SkiaPaint.Advanced._Operations_.CreateDefault();
        /// <summary>
        /// Center anchoring makes each circle sit centered on its point instead of at a corner.
        /// </summary>
        private static global::VL.Lib.Mathematics.RectangleAnchor __Anchor11 = CompilationHelper.Deserialize<global::VL.Lib.Mathematics.RectangleAnchor>("Center");
        /// <summary>
        /// Default editor state used only by __RunDrawHelpers2.
        /// </summary>
        private static _Tilda_EnvelopeClip_.VL.Tilda.EnvelopeEditorState_R __Envelope_Editor_State12 = _Tilda_EnvelopeClip_.VL.Tilda.EnvelopeEditorState_R.CreateDefault();
        
        /// <summary>
        /// Node state for one handle position: the line node, the two group nodes, the manager of
        /// its three per-point states, and the spreads kept from the last Update to seed the
        /// builders.
        /// </summary>
        [Serializable]
        [global::VL.Core.ElementAttribute(TracingId = 38122u)]
        public class ForEach_1 : VLObject, IDisposable
        {
            /// <summary>
            /// The base context is built with IsImmutable cleared, so __With__ on instances made
            /// here changes their fields in place.
            /// </summary>
            [CompilerGenerated]
            public ForEach_1(global::VL.Core.NodeContext context, uint identity, global::_VL_Skia_.Graphics.Skia.Layers.Line_Emz8jIgkgZZOHJmWLRi61c __slot_JM1ZfOKxxQMQSkqBZu5VVm, global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __splicer__38202, global::VL.Lib.Runtime.ImmutableLifetimeManager<ForEach_2> __slot_GSV80UPhhaNNZ90oLLeJJ9, global::_VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g __slot_PELRRzUHbGGM0VSpP0HcYN, global::_VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy __slot_BXVOHBP84TdOGNKhvpDpAm, global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.Vector2> __pin_group_Input_38144, global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __pin_group_Input_38212) : base(context.WithIsImmutable(false), identity)
            {
                this.__slot_JM1ZfOKxxQMQSkqBZu5VVm = __slot_JM1ZfOKxxQMQSkqBZu5VVm;
                this.__splicer__38202 = __splicer__38202;
                this.__slot_GSV80UPhhaNNZ90oLLeJJ9 = __slot_GSV80UPhhaNNZ90oLLeJJ9;
                this.__slot_PELRRzUHbGGM0VSpP0HcYN = __slot_PELRRzUHbGGM0VSpP0HcYN;
                this.__slot_BXVOHBP84TdOGNKhvpDpAm = __slot_BXVOHBP84TdOGNKhvpDpAm;
                this.__pin_group_Input_38144 = __pin_group_Input_38144;
                this.__pin_group_Input_38212 = __pin_group_Input_38212;
            }
            
            /// <summary>
            /// Same rule as the outer __With__: a reference-changed copy in an immutable context,
            /// otherwise in-place assignment.
            /// </summary>
            [CompilerGenerated]
            public ForEach_1 __With__(_VL_Skia_.Graphics.Skia.Layers.Line_Emz8jIgkgZZOHJmWLRi61c __slot_JM1ZfOKxxQMQSkqBZu5VVm, global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __splicer__38202, global::VL.Lib.Runtime.ImmutableLifetimeManager<ForEach_2> __slot_GSV80UPhhaNNZ90oLLeJJ9, global::_VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g __slot_PELRRzUHbGGM0VSpP0HcYN, global::_VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy __slot_BXVOHBP84TdOGNKhvpDpAm, global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.Vector2> __pin_group_Input_38144, global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __pin_group_Input_38212)
            {
                if (Context.IsImmutable)
                    {
                        return ((object)__slot_JM1ZfOKxxQMQSkqBZu5VVm != (object)this.__slot_JM1ZfOKxxQMQSkqBZu5VVm || (object)__splicer__38202 != (object)this.__splicer__38202 || (object)__slot_GSV80UPhhaNNZ90oLLeJJ9 != (object)this.__slot_GSV80UPhhaNNZ90oLLeJJ9 || (object)__slot_PELRRzUHbGGM0VSpP0HcYN != (object)this.__slot_PELRRzUHbGGM0VSpP0HcYN || (object)__slot_BXVOHBP84TdOGNKhvpDpAm != (object)this.__slot_BXVOHBP84TdOGNKhvpDpAm || (object)__pin_group_Input_38144 != (object)this.__pin_group_Input_38144 || (object)__pin_group_Input_38212 != (object)this.__pin_group_Input_38212) ? new ForEach_1(
                            Context,
                            Identity, __slot_JM1ZfOKxxQMQSkqBZu5VVm, __splicer__38202, __slot_GSV80UPhhaNNZ90oLLeJJ9, __slot_PELRRzUHbGGM0VSpP0HcYN, __slot_BXVOHBP84TdOGNKhvpDpAm, __pin_group_Input_38144, __pin_group_Input_38212) : this;
                    }

                    this.__slot_JM1ZfOKxxQMQSkqBZu5VVm = __slot_JM1ZfOKxxQMQSkqBZu5VVm;
                    this.__splicer__38202 = __splicer__38202;
                    this.__slot_GSV80UPhhaNNZ90oLLeJJ9 = __slot_GSV80UPhhaNNZ90oLLeJJ9;
                    this.__slot_PELRRzUHbGGM0VSpP0HcYN = __slot_PELRRzUHbGGM0VSpP0HcYN;
                    this.__slot_BXVOHBP84TdOGNKhvpDpAm = __slot_BXVOHBP84TdOGNKhvpDpAm;
                    this.__pin_group_Input_38144 = __pin_group_Input_38144;
                    this.__pin_group_Input_38212 = __pin_group_Input_38212;
                    return this;
                
            }
            
            [CompilerGenerated]
            [global::VL.Core.ElementAttribute(TracingId = 38131u, PersistentId = "JM1ZfOKxxQMQSkqBZu5VVm", IsManaged = true, IsAutoGenerated = true)]
            public global::_VL_Skia_.Graphics.Skia.Layers.Line_Emz8jIgkgZZOHJmWLRi61c __slot_JM1ZfOKxxQMQSkqBZu5VVm;
            
            [CompilerGenerated]
            [global::VL.Core.ElementAttribute(TracingId = 38202u, PersistentId = "SgHMoGyYRq8LVYvpqblC8k", IsAutoGenerated = true)]
            public global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __splicer__38202;
            
            /// <summary>
            /// Holds one ForEach_2 per point of this handle (three per Update), returned by
            /// position on the next call.
            /// </summary>
            [CompilerGenerated]
            [global::VL.Core.ElementAttribute(TracingId = 38159u, PersistentId = "GSV80UPhhaNNZ90oLLeJJ9", IsManaged = true, IsAutoGenerated = true)]
            public global::VL.Lib.Runtime.ImmutableLifetimeManager<ForEach_2> __slot_GSV80UPhhaNNZ90oLLeJJ9;
            
            [CompilerGenerated]
            [global::VL.Core.ElementAttribute(TracingId = 38206u, PersistentId = "PELRRzUHbGGM0VSpP0HcYN", IsManaged = true, IsAutoGenerated = true)]
            public global::_VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g __slot_PELRRzUHbGGM0VSpP0HcYN;
            
            [CompilerGenerated]
            [global::VL.Core.ElementAttribute(TracingId = 38212u, PersistentId = "BXVOHBP84TdOGNKhvpDpAm", IsManaged = true, IsAutoGenerated = true)]
            public global::_VL_Skia_.Graphics.Skia.Group_TKtMtIW1WMIOfh4AlYkjTy __slot_BXVOHBP84TdOGNKhvpDpAm;
            
            /// <summary>
            /// Last committed anchor, in-control and out-control points of this handle; they seed
            /// the points builder.
            /// </summary>
            [CompilerGenerated]
            [global::VL.Core.ElementAttribute(TracingId = 209692u, PersistentId = "JjzfVtThwiINkWpCFEIHktJ9qu1J1ylgZMXXpMPuzMfK", IsAutoGenerated = true)]
            public global::VL.Lib.Collections.Spread<Xenko.Core.Mathematics.Vector2> __pin_group_Input_38144;
            
            /// <summary>
            /// Last committed pair of line layer and circle-group layer; it seeds the handle-parts
            /// builder.
            /// </summary>
            [CompilerGenerated]
            [global::VL.Core.ElementAttribute(TracingId = 85889u, PersistentId = "CUMYk7lPr6SPbFyVGvF8Cv", IsAutoGenerated = true)]
            public global::VL.Lib.Collections.Spread<global::VL.Skia.ILayer> __pin_group_Input_38212;
            
            
            
            #region Disposable

            /// <summary>
            /// Disposes the nested point manager.
            /// </summary>
            void IDisposable.Dispose()
            {
                CompilationHelper.SafeDispose((IDisposable)__slot_GSV80UPhhaNNZ90oLLeJJ9);
            }
            #endregion
        }
        
        /// <summary>
        /// Node state for one handle point: the circle node and its fill paint node.
        /// </summary>
        [Serializable]
        [global::VL.Core.ElementAttribute(TracingId = 38159u)]
        public class ForEach_2 : VLObject, IDisposable
        {
            /// <summary>
            /// As with ForEach_1, the base context has IsImmutable cleared, so __With__ takes the
            /// in-place branch.
            /// </summary>
            [CompilerGenerated]
            public ForEach_2(global::VL.Core.NodeContext context, uint identity, global::_VL_Skia_.Graphics.Skia.Layers.Circle_IdhPJ2BB0SSMgNG96peSzB __slot_EezG0bGMfdjMYlFKKohAIy, global::_VL_Skia_.Graphics.Skia.Paint.Fill_UsNlhFP5Z8VOaaHSrZXiyC __slot_Fio0meGXoRbP8EcznmkDMq) : base(context.WithIsImmutable(false), identity)
            {
                this.__slot_EezG0bGMfdjMYlFKKohAIy = __slot_EezG0bGMfdjMYlFKKohAIy;
                this.__slot_Fio0meGXoRbP8EcznmkDMq = __slot_Fio0meGXoRbP8EcznmkDMq;
            }
            
            /// <summary>
            /// Returns this after assignment in a mutable context; otherwise a copy only when
            /// either node reference changed.
            /// </summary>
            [CompilerGenerated]
            public ForEach_2 __With__(_VL_Skia_.Graphics.Skia.Layers.Circle_IdhPJ2BB0SSMgNG96peSzB __slot_EezG0bGMfdjMYlFKKohAIy, global::_VL_Skia_.Graphics.Skia.Paint.Fill_UsNlhFP5Z8VOaaHSrZXiyC __slot_Fio0meGXoRbP8EcznmkDMq)
            {
                if (Context.IsImmutable)
                    {
                        return ((object)__slot_EezG0bGMfdjMYlFKKohAIy != (object)this.__slot_EezG0bGMfdjMYlFKKohAIy || (object)__slot_Fio0meGXoRbP8EcznmkDMq != (object)this.__slot_Fio0meGXoRbP8EcznmkDMq) ? new ForEach_2(
                            Context,
                            Identity, __slot_EezG0bGMfdjMYlFKKohAIy, __slot_Fio0meGXoRbP8EcznmkDMq) : this;
                    }

                    this.__slot_EezG0bGMfdjMYlFKKohAIy = __slot_EezG0bGMfdjMYlFKKohAIy;
                    this.__slot_Fio0meGXoRbP8EcznmkDMq = __slot_Fio0meGXoRbP8EcznmkDMq;
                    return this;
                
            }
            
            [CompilerGenerated]
            [global::VL.Core.ElementAttribute(TracingId = 38171u, PersistentId = "EezG0bGMfdjMYlFKKohAIy", IsManaged = true, IsAutoGenerated = true)]
            public global::_VL_Skia_.Graphics.Skia.Layers.Circle_IdhPJ2BB0SSMgNG96peSzB __slot_EezG0bGMfdjMYlFKKohAIy;
            
            [CompilerGenerated]
            [global::VL.Core.ElementAttribute(TracingId = 38186u, PersistentId = "Fio0meGXoRbP8EcznmkDMq", IsManaged = true, IsAutoGenerated = true)]
            public global::_VL_Skia_.Graphics.Skia.Paint.Fill_UsNlhFP5Z8VOaaHSrZXiyC __slot_Fio0meGXoRbP8EcznmkDMq;
            
            
            
            #region Disposable

            /// <summary>
            /// Disposes the circle node held in the first slot.
            /// </summary>
            void IDisposable.Dispose()
            {
                CompilationHelper.SafeDispose((IDisposable)__slot_EezG0bGMfdjMYlFKKohAIy);
            }
            #endregion
        }
        
        #pragma warning restore 169, 219
    }
    
}
