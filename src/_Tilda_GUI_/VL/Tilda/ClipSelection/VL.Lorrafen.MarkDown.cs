/*
 * Helpers for selecting clips in a timeline editor. One checks the type of a clip looked up by
 * GUID. One reduces a multi-item spread to its last item when a rectangle's area is at most 0.01.
 * One collects clip GUIDs whose rectangles pass a containment test against a selection rectangle
 * or whose hover flag is set. The only state is in SplitLastIfJustClick: it keeps its previous
 * output spread in an If_2_1 held by the Default ImmutableManager, and each click-case call
 * replaces that spread.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace _Tilda_GUI_.VL.Tilda.ClipSelection
{
    #region Operations
    [Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 38997U)]
    public static class _Operations_
    {
        public static bool IsEnvelopeClip(_Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_In, 
                                          System.Guid GUID_In)
        {
            // Looks up the clip by GUID into __clip1, which is the value the type test below
            // inspects.
            var __tildaTimeline_C1 = Timeline_In.GetClip(GUID_In, out var __clip1, out var __boolean1);
            // The handler ignores its argument and returns true, so the result depends only on
            // whether TypeSwitch routes __clip1 to it as an EnvelopeClip_R; false is the fallback
            // handed in with it.
            Func<_Tilda_EnvelopeClip_.VL.Tilda.EnvelopeClip_R, bool> __func1 = 
            (__envelopeClip) =>
                        {
                            var __t67785 = true;
                            return __t67785;
                        };
            var __flag400186 = false;
            var __flag18008 = global::VL.Lib.Control.Delegation.TypeSwitches.TypeSwitch(__clip1, __func1, __flag400186);
            
            return __flag18008;
        }
        public static global::VL.Lib.Collections.Spread<T> SplitLastIfJustClick<TWitness, T>(global::VL.Lib.Collections.Spread<T> Input_In, 
                                                                                              Xenko.Core.Mathematics.RectangleF Input_2_In)
            where TWitness : struct, _CoreLibBasics_.Primitive.Advanced.Adaptive.IAdaptiveCreateDefault<T>
        {
            var __witness1 = new TWitness();
            var __vector21 = default(Xenko.Core.Mathematics.Vector2);
            // Size fills __vector21 with the rectangle's width and height and Vector splits it, so
            // __float1 is the area; a rectangle of 0.05 by 0.1 gives 0.005.
            global::VL.Lib.Mathematics.RectangleNodes.Size(ref Input_2_In, ref __vector21);
            var __single1 = 0f;
            var __single2 = 0f;
            global::VL.Lib.Mathematics.Vector2Nodes.Vector(ref __vector21, ref __single1, ref __single2);
            var __float1 = __single1 * __single2;
            var __iEnumerable_T1 = Input_In;
            var __int321 = global::VL.Lib.Collections.EnumerableNodes.Count(__iEnumerable_T1);
            var __int322 = 1;
            var __boolean1 = __int321 > __int322;
            var __single3 = 0.01f;
            var __boolean2 = __float1 <= __single3;
            // Both conditions must hold: more than one item and an area no larger than 0.01. With
            // an area of 0.005 and 3 items, only the last item is returned; with one item or an
            // area of 0.02, the input comes back as it was.
            var __boolean3 = __boolean1 & __boolean2;
            
            var __immutableManager1 = global::VL.Lib.Primitive.IfRegion.ImmutableManager<If_2_1<T>>.Default;
            var __immutableManager2 = __immutableManager1;
            global::VL.Lib.Collections.Spread<T> __ifResult1;
            if (__boolean3)
            {
                // The If_2_1 state holds the spread built on the previous click-case pass; when
                // there is none yet, a fresh one wrapping an empty default spread is made.
                if (!__immutableManager2.GetState(out var __pinGroup91))
                {
                    __pinGroup91 = new If_2_1<T>(global::VL.Core.NodeContext.Default, 
                                                 global::VL.Core.VLObject.NewIdentity(), 
                                                 _VL_Collections_.Collections.Spread._Operations_.CreateDefault<T>());
                }
                IEnumerable<T> __iEnumerable_T2 = Input_In;
                // The witness's default T is passed to SplitLast as a fallback; since this branch
                // needs at least two items, the last item taken here comes from the input.
                __witness1.CreateDefault(out var __t1);
                var __iEnumerable_T4 = default(IEnumerable<T>);
                var __t2 = default(T);
                global::VL.Lib.Collections.EnumerableNodes.SplitLast(__iEnumerable_T2, 
                                                                     __t1, 
                                                                     ref __iEnumerable_T4, 
                                                                     ref __t2);
                
                // The previous pass's spread and a capacity of 1 go to GetBuilder; the committed
                // one-item spread is then stored back through __With__ and Update for the next
                // pass.
                var __spreadBuilder1 = global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<T>(__pinGroup91.__pin_group_Input_66183, 1);
                __spreadBuilder1.Add(__t2);
                var __spread3 = __spreadBuilder1.Commit();
                var __spread4 = __spread3;
                __ifResult1 = __spread4;
                __immutableManager2 = __immutableManager2.Update(__pinGroup91.__With__(__spread3));
            }
            else 
            {
                // Passes the input spread through as is when the rectangle is too large or there
                // are fewer than two items.
                __ifResult1 = Input_In;
            }
            return __ifResult1;
        }
        public static global::VL.Lib.Collections.Spread<Guid> AddBySelectionOrHover(IEnumerable<Tuple<Guid, Xenko.Core.Mathematics.RectangleF>> ClipsPRects_In, 
                                                                                    Xenko.Core.Mathematics.RectangleF Selection_Rect_In, 
                                                                                    Boolean Add_On_Rect_In, 
                                                                                    IEnumerable<Boolean> Hovered_In, 
                                                                                    Boolean Add_On_Hover_In)
        {   
            // Starts from an empty spread and appends matching GUIDs in input order; a GUID that
            // appears twice in the input can be added twice.
            var __spread_1 = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<Guid>();
            var __iEnumerable_T1 = ClipsPRects_In.GetEnumerator();
            var __iEnumerable_T2 = Hovered_In.GetEnumerator();
            var __boolean1 = false;
            // Walks the clips and the hover flags in lockstep; the loop ends when either runs out,
            // so extra items in the longer sequence are never examined.
            while (__iEnumerable_T1.MoveNext() && __iEnumerable_T2.MoveNext())
            {
                var __value_1 = __iEnumerable_T1.Current;
                var __value_2 = __iEnumerable_T2.Current;
                
                System.TupleExtensions.Deconstruct(__value_1, out var __guid1, out var __rectangleF1);
                // Writes the containment result between this clip's rectangle and the selection
                // into __boolean1, overwriting the previous clip's result.
                global::VL.Lib.Mathematics.Collision2D.RectContainsRect(ref __rectangleF1, 
                                                                        ref Selection_Rect_In, 
                                                                        ref __boolean1);
                var __boolean2 = __boolean1 & Add_On_Rect_In;
                var __boolean3 = __value_2 & Add_On_Hover_In;
                // A clip is added when it passes the rectangle test while Add_On_Rect_In is set,
                // or is hovered while Add_On_Hover_In is set; with Add_On_Rect_In false, only
                // hovered clips are kept.
                var __boolean4 = __boolean2 | __boolean3;
                global::VL.Lib.Collections.Spread<Guid> __ifResult1;
                if (__boolean4)
                {
                    var __spread21 = global::VL.Lib.Collections.SpreadNodes.Add(__spread_1, 
                                                                                __guid1);
                    
                    __ifResult1 = __spread21;
                }
                else 
                {
                    __ifResult1 = __spread_1;
                }
                __spread_1 = __ifResult1;
            }
            
            return __spread_1;
        }
        #region DataStructures
        /// <summary>
        /// State record for SplitLastIfJustClick, holding the one-item spread it produced last.
        /// </summary>
        [Serializable]
        [global::VL.Core.ElementAttribute(TracingId = 66116U, IsImmutable=true)]
        public class If_2_1<T>: global::VL.Core.VLObject
        {
            public If_2_1(global::VL.Core.NodeContext context, System.UInt32 identity, global::VL.Lib.Collections.Spread<T> __pin_group_Input_66183): base (context.WithIsImmutable(true), identity)
            {
                this.__pin_group_Input_66183 = __pin_group_Input_66183;
            }
            public _Tilda_GUI_.VL.Tilda.ClipSelection._Operations_.If_2_1<T> __With__(global::VL.Lib.Collections.Spread<T> __pin_group_Input_66183)
            {
                // In an immutable context a new instance is returned only when the spread differs
                // by !=, otherwise the same instance; in a mutable context the field is
                // overwritten in place.
                if (this.Context.IsImmutable)
                {
                    return (__pin_group_Input_66183 != this.__pin_group_Input_66183)
                        ? new _Tilda_GUI_.VL.Tilda.ClipSelection._Operations_.If_2_1<T>(this.Context, Identity, __pin_group_Input_66183)
                        : this;
                }
                else 
                {
                    this.__pin_group_Input_66183 = __pin_group_Input_66183;
                    return this;
                }
            }
            [global::VL.Core.ElementAttribute(TracingId = 171285U, PersistentId = "OBE5f8I865uQQ2dp4sDTppVASsXh2V6dCMKLdESTlsRu", IsAutoGenerated = true)]
            public global::VL.Lib.Collections.Spread<T> __pin_group_Input_66183;
        }
        #endregion DataStructures
    }
    #endregion Operations
}
