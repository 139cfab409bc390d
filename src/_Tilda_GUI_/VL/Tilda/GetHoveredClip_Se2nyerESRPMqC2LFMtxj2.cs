/*
 * Resolves which clip is under the mouse from two parallel spreads: clip GUID-and-rectangle pairs,
 * and hover flags. Update copies both spreads to arrays and walks them up to the shorter length.
 * Every flagged index overwrites the running result, so the last flagged pair is returned. When
 * nothing is flagged, the caller's default rectangle and GUID come out unchanged. The node stores
 * nothing between calls.
 */
using System;
using System.Runtime.CompilerServices;
using VL.Core;
using VL.Core.CompilerServices;

namespace _Tilda_GUI_.VL.Tilda
{
    /// <summary>
    /// Picks the hovered clip out of the clip rectangles, using the hover flags that
    /// HoveredClips made for the same spread (paired by index). The last flagged clip wins, as in
    /// HoveredClips. With no flag set, the given default rectangle and Guid come out.
    /// </summary>
    [System.Serializable]
    [global::VL.Core.ElementAttribute(PersistentId = "Se2nyerESRPMqC2LFMtxj2")]
    public class GetHoveredClip_Se2nyerESRPMqC2LFMtxj2 : global::VL.Core.VLObject
    {
        public GetHoveredClip_Se2nyerESRPMqC2LFMtxj2(NodeContext context, uint identity) : base(context, identity)
        {
        }

        public GetHoveredClip_Se2nyerESRPMqC2LFMtxj2 __With__()
        {
            return this;
        }

        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static GetHoveredClip_Se2nyerESRPMqC2LFMtxj2 Create(NodeContext Node_Context)
        {
            RuntimeHelpers.EnsureSufficientExecutionStack();
            return new GetHoveredClip_Se2nyerESRPMqC2LFMtxj2(Node_Context, VLObject.NewIdentity());
        }

        public GetHoveredClip_Se2nyerESRPMqC2LFMtxj2 Update(global::VL.Lib.Collections.Spread<System.Tuple<System.Guid, Xenko.Core.Mathematics.RectangleF>> ClipsPRects_In, global::VL.Lib.Collections.Spread<bool> Hovered_In, Xenko.Core.Mathematics.RectangleF Default_Rectangle_In, System.Guid Default_GUID_In, out Xenko.Core.Mathematics.RectangleF Bounds_Out, out System.Guid GUID_Out)
        {
            var bounds = Default_Rectangle_In;
            var guid = Default_GUID_In;
            // Both spreads are copied to arrays so they can be indexed side by side; the input
            // spreads themselves are not changed.
            var clips = System.Linq.Enumerable.ToArray(ClipsPRects_In);
            var flags = System.Linq.Enumerable.ToArray(Hovered_In);
            // Entries beyond the shorter spread are ignored. Four clips with three flags check
            // only indices 0 to 2, and an empty spread on either side yields the defaults.
            var count = Math.Min(clips.Length, flags.Length);
            for (var i = 0; i < count; i++)
            {
                // With flags [false, true, true], index 1 is taken first and then replaced by
                // index 2, whose GUID and rectangle are returned.
                if (flags[i])
                {
                    guid = clips[i].Item1;
                    bounds = clips[i].Item2;
                }
            }
            Bounds_Out = bounds;
            GUID_Out = guid;
            return this;
        }

        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static GetHoveredClip_Se2nyerESRPMqC2LFMtxj2 CreateDefault()
        {
            return new GetHoveredClip_Se2nyerESRPMqC2LFMtxj2(NodeContext.Default, VLObject.NewIdentity());
        }
    }
}
