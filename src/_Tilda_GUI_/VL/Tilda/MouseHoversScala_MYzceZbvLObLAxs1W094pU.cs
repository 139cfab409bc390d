/*
 * Decides whether the mouse is over a strip whose width is the client bounds' width and whose
 * height comes from the editor's scala range. Update derives that strip's rectangle, tests the
 * mouse position against it and reports the result through Hovers_Scala_Out. It always returns the
 * same instance and changes no state. __RunMouseHoversScala drives Update with the default values
 * held in the static fields.
 */
using System;
using System.Linq;
using VL.Lib.Basics.Resources;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using VL.Core;

namespace _Tilda_GUI_.VL.Tilda
{
    [System.Serializable]
	[global::VL.Core.ElementAttribute(TracingId = 115332u, PersistentId = "MYzceZbvLObLAxs1W094pU")]
	public class MouseHoversScala_MYzceZbvLObLAxs1W094pU : global::VL.Core.VLObject
	{
		/// <summary>
		/// These static defaults are read without being written again: two anchors for splitting
		/// and joining rectangles, a join position, and the three inputs that __RunMouseHoversScala
		/// passes to Update.
		/// </summary>
		private static global::VL.Lib.Mathematics.RectangleAnchor __Anchor2 = _CoreLibBasics_._2D.RectangleAnchor._Operations_.CreateDefault();
		private static Xenko.Core.Mathematics.Vector2 __Position3 = _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
		private static global::VL.Lib.Mathematics.RectangleAnchor __Anchor4 = _CoreLibBasics_._2D.RectangleAnchor._Operations_.CreateDefault();
		private static Xenko.Core.Mathematics.RectangleF __ClientBounds5 = _CoreLibBasics_._2D.Rectangle._Operations_.CreateDefault();
		private static Editor_R __Editor6 = Editor_R.CreateDefault();
		private static Xenko.Core.Mathematics.Vector2 __Mouse_Position_XY7 = _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
		
		/// <summary>
		/// Factor that converts the scala range into a height. Update applies it first, before the
		/// 1.0 factor below.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 115534u, PersistentId = "D5ELeOOHvClNQLyJlH3Slh")]
		public static System.Single  __slot_D5ELeOOHvClNQLyJlH3Slh = 0.01f;
		
		[global::VL.Core.ElementAttribute(TracingId = 115527u, PersistentId = "LHYjhM9tCrxMbi76u8BtZU")]
		public static System.Single  __slot_LHYjhM9tCrxMbi76u8BtZU = 1.0f;
		
		public MouseHoversScala_MYzceZbvLObLAxs1W094pU(NodeContext context, System.UInt32 identity) : base(context, identity)
		{
		}
		
		public MouseHoversScala_MYzceZbvLObLAxs1W094pU __With__()
		{
			if (this.Context.IsImmutable)
			{
				return this;
			}
			else
			{
				return this;
			}
		}
		
		[global::VL.Core.CompilerServices.CreateNewAttribute]
		public static MouseHoversScala_MYzceZbvLObLAxs1W094pU  Create(NodeContext Node_Context)
		{
			System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
			return new MouseHoversScala_MYzceZbvLObLAxs1W094pU(Node_Context, VLObject.NewIdentity());
		}
		
		public MouseHoversScala_MYzceZbvLObLAxs1W094pU Update(Xenko.Core.Mathematics.RectangleF ClientBounds_In, Editor_R Editor_In, Xenko.Core.Mathematics.Vector2 Mouse_Position_XY_In, out System.Boolean Hovers_Scala_Out)
		{
			// Only the size taken from the client bounds is used later. The position the split
			// returns is dropped, so the hover strip does not follow where the client bounds sit.
			Xenko.Core.Mathematics.Vector2 __localRoot_Position__ = default, __localSize__ = default; global::VL.Lib.Mathematics.RectangleNodes.Split(ref ClientBounds_In, __Anchor2, ref __localRoot_Position__, ref __localSize__);
			System.Single __localSize_Width__ = default, __localSize_Height__ = default; global::VL.Lib.Mathematics.Vector2Nodes.Vector(ref __localSize__, ref __localSize_Width__, ref __localSize_Height__);
			Editor_In.GetScala(out Scala_R __localScala__);
			// Only the range is used; the NotesPerSecond spread returned by Split is ignored here.
			Scala_R __localScala2__ = __localScala__.Split(out global::VL.Lib.Collections.Spread<System.Int32> __localScala_NotesPerSecond__, out System.Single __localScala_Range__);
			var __localSwitch1__ = __slot_D5ELeOOHvClNQLyJlH3Slh;
			// For example, a range of 200 scaled by 0.01 gives 2, and the next step's factor of
			// 1.0 leaves it at 2, so the strip is 2 units tall.
			var __localScala_Operation1__ = global::VL.Lib.Primitive.Float32Extensions.Scale(__localScala_Range__, __localSwitch1__);
			var __localSwitch__ = __slot_LHYjhM9tCrxMbi76u8BtZU;
			var __localScaled_Operation1__ = global::VL.Lib.Primitive.Float32Extensions.Scale(__localScala_Operation1__, __localSwitch__);
			// The width is taken straight from the client bounds, while the height is the scaled
			// range.
			var __localRoot_Size_Absolute__ = new Xenko.Core.Mathematics.Vector2(__localSize_Width__, __localScaled_Operation1__);
			var __localRoot_Position2__ = __Position3;
			var __localRoot_Rect_Absolute__ = __Anchor4;
			// The rectangle is built at the default position and anchor held in the static fields,
			// not at the client bounds' own position.
			Xenko.Core.Mathematics.RectangleF __localRoot__ = default; global::VL.Lib.Mathematics.RectangleNodes.Join(ref __localRoot_Position2__, ref __localRoot_Size_Absolute__, __localRoot_Rect_Absolute__, ref __localRoot__);
			// Hovers_Scala_Out is true only when this point-in-rectangle test passes.
			System.Boolean __localResult__ = default; global::VL.Lib.Mathematics.Collision2D.RectContainsPoint(ref __localRoot__, ref Mouse_Position_XY_In, ref __localResult__);
			Hovers_Scala_Out = __localResult__;
			return this;
		}
		
		[global::VL.Core.CompilerServices.CreateDefaultAttribute]
		public static MouseHoversScala_MYzceZbvLObLAxs1W094pU CreateDefault()
		{
			return new MouseHoversScala_MYzceZbvLObLAxs1W094pU(NodeContext.Default, VLObject.NewIdentity());
		}
		
		/// <summary>
		/// Feeds Update the static default inputs, drops the hover result and returns Update's
		/// result, which is Input_In itself.
		/// </summary>
		public  static MouseHoversScala_MYzceZbvLObLAxs1W094pU __RunMouseHoversScala(MouseHoversScala_MYzceZbvLObLAxs1W094pU Input_In)
		{
			// Bind static input "Client_Bounds_In"
			var __localInput_Client_Bounds_In__ = __ClientBounds5;
			
			// Bind static input "Editor_In"
			var __localInput_Editor_In__ = __Editor6;
			
			// Bind static input "Mouse_Position_XY_In"
			Xenko.Core.Mathematics.Vector2 __localInput_Mouse_Position_XY_In__ = __Mouse_Position_XY7;
			
			var __localOutput__ = Input_In.Update(__localInput_Client_Bounds_In__, __localInput_Editor_In__, __localInput_Mouse_Position_XY_In__, out System.Boolean __local_Hovers_Scala_Out__);
			return __localOutput__;
		}
	}
}
