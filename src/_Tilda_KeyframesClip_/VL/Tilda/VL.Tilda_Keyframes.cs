/*
 * Turns a mouse drag over a timeline into changes to one keyframe's frame and ease values, with
 * optional snapping to marked frames. KeyframesDragging_C is built when a drag starts, from the
 * start mouse position, the keyframe's frame, a list of snapping points and a value read from the
 * timeline. Each Update measures how far the mouse has moved since then, in frames and vertically.
 * Snapping may then replace the frame offset so the keyframe lands on a nearby snapping point, and
 * GetDragOffsets hands both offsets out. KeyframeOperation_C keeps the keyframe with its frame and
 * ease values split out and takes the offsets through UpdateParameters; SetFrame, SetEaseIn and
 * SetEaseOut then apply the frame offset through Keyframe_R. When their context is immutable, both
 * classes return a changed copy from __With__; otherwise they overwrite their own fields.
 */
namespace _Tilda_KeyframesClip_.VL.Tilda
{
	using global::VL.Core.CompilerServices;
	using global::VL.Core;

	/// <summary>
	/// Holds one keyframe being edited, its split-out frame and ease values, and the latest drag
	/// offsets. The Set methods read these fields but never change them, so each call starts again
	/// from the values captured at Create plus the current Move.
	/// </summary>
	[global::System.Serializable]
	[global::VL.Core.ElementAttribute(TracingId = 47439u, PersistentId = "MdUwKVAVDc4LgiOYVMbjaE")]
	public class KeyframeOperation_C : global::VL.Core.VLObject
	{
		/// <summary>
		/// Ease-in value captured from the keyframe at Create; SetEaseIn subtracts Move from it.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 47588u, PersistentId = "KUnh1XICuujLdgtnaqOeCY")]
		public global::System.Int32 EaseIn;

		/// <summary>
		/// Ease-out value captured from the keyframe at Create; SetEaseOut adds Move to it.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 47597u, PersistentId = "DGxW0Sljb5SN0wZaigSdL8")]
		public global::System.Int32 EaseOut;

		/// <summary>
		/// Frame position captured from the keyframe at Create; SetFrame adds Move to it.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 47580u, PersistentId = "L5i080UsoiONic2hqW3Vjy")]
		public global::System.Int32 Frame;

		/// <summary>
		/// The keyframe the Set methods call into; Create stores the keyframe it was given.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 47644u, PersistentId = "BmLdow2knQPNHAae3vf4cZ")]
		public Keyframe_R Keyframe;

		/// <summary>
		/// Frame offset of the current drag, copied in by UpdateParameters; it stays 0 until then,
		/// so the Set methods reproduce the captured values.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 47446u, PersistentId = "TrnHdFR5j7DLrfEvgWLW4e")]
		public global::System.Int32 Move;

		/// <summary>
		/// Vertical drag offset copied in by UpdateParameters; no method shown here reads it.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 47452u, PersistentId = "CtV2j2STxACNoLvvc2DusF")]
		public global::System.Single MoveY;

		/// <summary>
		/// Shared default keyframe that __Create__ passes to Create, so every default-built
		/// operation starts from the same instance.
		/// </summary>
		private static Keyframe_R __Keyframe6 = Keyframe_R.CreateDefault();

		/// <summary>
		/// The base receives a copy of the context with immutability switched off, so __With__
		/// takes its in-place branch unless that flag is set again elsewhere.
		/// </summary>
		public KeyframeOperation_C(
			global::VL.Core.NodeContext context,
			uint identity,
			global::System.Int32 EaseIn,
			global::System.Int32 EaseOut,
			global::System.Int32 Frame,
			Keyframe_R Keyframe,
			global::System.Int32 Move,
			global::System.Single MoveY)
			: base(context.WithIsImmutable(false), identity)
		{
			this.EaseIn = EaseIn;
			this.EaseOut = EaseOut;
			this.Frame = Frame;
			this.Keyframe = Keyframe;
			this.Move = Move;
			this.MoveY = MoveY;
		}
		/// <summary>
		/// If the context is immutable, returns this when every argument matches the current
		/// fields, and a new object with the same Context and Identity otherwise. In a mutable
		/// context it overwrites the fields and returns this.
		/// </summary>
		public KeyframeOperation_C __With__(
			global::System.Int32 EaseIn,
			global::System.Int32 EaseOut,
			global::System.Int32 Frame,
			Keyframe_R Keyframe,
			global::System.Int32 Move,
			global::System.Single MoveY)
		{
			if (Context.IsImmutable)
			{
				// The keyframe is compared by reference, so an equal but distinct keyframe still
				// yields a new object.
				return (EaseIn == this.EaseIn)
					&& (EaseOut == this.EaseOut)
					&& (Frame == this.Frame)
					&& ((object)Keyframe == (object)this.Keyframe)
					&& (Move == this.Move)
					&& (MoveY == this.MoveY)? this: 
					new KeyframeOperation_C(Context, Identity, EaseIn, EaseOut, Frame, Keyframe, Move, MoveY);
			}
			else
			{
				this.EaseIn = EaseIn;
				this.EaseOut = EaseOut;
				this.Frame = Frame;
				this.Keyframe = Keyframe;
				this.Move = Move;
				this.MoveY = MoveY;
				return this;
			}
		}

		/// <summary>
		/// Splits the keyframe to capture its frame and its ease-in and ease-out values, with both
		/// move offsets starting at zero. The split-out values spread is not kept.
		/// </summary>
		public static KeyframeOperation_C Create(
			global::VL.Core.NodeContext Node_Context,
			Keyframe_R Keyframe_In)
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
			global::System.Int32 frame;
			global::System.Int32 easeIn;
			global::System.Int32 easeOut;
			global::VL.Lib.Collections.Spread<global::System.Single> values;
			Keyframe_R keyframe = Keyframe_In.Split(out frame, out easeIn, out easeOut, out values);
			return new KeyframeOperation_C(
				/* Context */ Node_Context,
				/* Identity */global::VL.Core.VLObject.NewIdentity(),
				easeIn,
				easeOut,
				frame,
				Keyframe_In,
				0,
				0f);
		}

		/// <summary>
		/// Pulls the frame and vertical offsets out of a dragging object and stores them in Move
		/// and MoveY, changing this instance directly without going through __With__. Call it
		/// before the Set methods so they see the current drag.
		/// </summary>
		public KeyframeOperation_C UpdateParameters(
			KeyframesDragging_C Input_In)
		{
			global::System.Int32 framesDrag;
			global::System.Single yDrag;
			KeyframesDragging_C dragging = Input_In.GetDragOffsets(out framesDrag, out yDrag);
			this.Move = framesDrag;
			this.MoveY = yDrag;
			return this;
		}

		public KeyframeOperation_C Move_()
		{
			return this;
		}

		public KeyframeOperation_C TrimEnd()
		{
			return this;
		}

		public KeyframeOperation_C TrimStart()
		{
			return this;
		}

		public KeyframeOperation_C TrimFadeIn()
		{
			return this;
		}

		public KeyframeOperation_C TrimFadeOut()
		{
			return this;
		}

		public KeyframeOperation_C TrimStartAndKeepFadeIn()
		{
			return this;
		}

		public KeyframeOperation_C TrimEndAndKeepFadeOut()
		{
			return this;
		}

		public KeyframeOperation_C Update()
		{
			return this;
		}

		public KeyframeOperation_C Snapping()
		{
			return this;
		}

		public KeyframeOperation_C GetDragOffsets()
		{
			return this;
		}

		public KeyframeOperation_C TrimInPoint()
		{
			return this;
		}

		public KeyframeOperation_C TrimOutPoint()
		{
			return this;
		}

		/// <summary>
		/// Moves the keyframe to Frame + Move; for example Frame 120 with Move 5 passes 125 to
		/// Keyframe_R.SetFrame. The result goes out through the out parameter, while this object is
		/// returned unchanged.
		/// </summary>
		public KeyframeOperation_C SetFrame(
			out Keyframe_R Keyrame_Out)
		{
			global::System.Int32 frame = Frame;
			Keyframe_R keyframe = Keyframe;
			global::System.Int32 move = Move;
			global::System.Int32 newFrame = frame + move;
			Keyframe_R result = keyframe.SetFrame(newFrame);
			Keyrame_Out = result;
			return this;
		}

		/// <summary>
		/// The ease-in value shrinks as Move grows; for example EaseIn 10 with Move 3 gives 7, and
		/// Move -3 gives 13.
		/// </summary>
		public KeyframeOperation_C SetEaseIn(
			out Keyframe_R Keyrame_Out)
		{
			Keyframe_R keyframe = Keyframe;
			global::System.Int32 easeIn = EaseIn;
			global::System.Int32 move = Move;
			global::System.Int32 newEaseIn = easeIn - move;
			Keyframe_R result = keyframe.SetEaseIn(newEaseIn);
			Keyrame_Out = result;
			return this;
		}

		/// <summary>
		/// The ease-out value grows with Move; for example EaseOut 10 with Move 3 gives 13.
		/// </summary>
		public KeyframeOperation_C SetEaseOut(
			out Keyframe_R Keyrame_Out)
		{
			Keyframe_R keyframe = Keyframe;
			global::System.Int32 easeOut = EaseOut;
			global::System.Int32 move = Move;
			global::System.Int32 newEaseOut = easeOut + move;
			Keyframe_R result = keyframe.SetEaseOut(newEaseOut);
			Keyrame_Out = result;
			return this;
		}

		/// <summary>
		/// Default instance with all numbers at zero, a freshly created default keyframe and the
		/// default node context.
		/// </summary>
		[global::VL.Core.CompilerServices.CreateDefaultAttribute()]
		public static KeyframeOperation_C CreateDefault()
		{
			return new KeyframeOperation_C(
				global::VL.Core.NodeContext.Default,
				global::VL.Core.VLObject.NewIdentity(),
				0,
				0,
				0,
				Keyframe_R.CreateDefault(),
				0,
				0f);
		}

		/// <summary>
		/// Node factory that runs Create on the shared default keyframe.
		/// </summary>
		[global::VL.Core.CompilerServices.CreateNewAttribute()]
		public static KeyframeOperation_C __Create__(
			global::VL.Core.NodeContext Node_Context_In)
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
			Keyframe_R Keyframe_In = KeyframeOperation_C.__Keyframe6;
			KeyframeOperation_C KeyframeOperationOut = KeyframeOperation_C.Create(Node_Context_In, Keyframe_In);
			return KeyframeOperationOut;
		}
	}

	/// <summary>
	/// Keeps the state of one drag between calls: the start positions and frame come from Create,
	/// and the offsets are recomputed on each Update and possibly overwritten by Snapping. It owns
	/// a lifetime manager of loop states, so it must be disposed.
	/// </summary>
	[global::System.Serializable]
	[global::VL.Core.ElementAttribute(TracingId = 48157u, PersistentId = "DY3BBksGhEAMwCiXOtkHEe")]
	public class KeyframesDragging_C : global::VL.Core.VLObject, global::System.IDisposable
	{
		/// <summary>
		/// Per-snapping-point state for the loop in Snapping. It carries no data beyond its
		/// identity; one instance is kept for each point across calls.
		/// </summary>
		[global::System.Serializable]
		[global::VL.Core.ElementAttribute(TracingId = 48447u)]
		public class ForEach_1 : global::VL.Core.VLObject
		{
			[global::VL.Core.ElementAttribute(TracingId = 48676u, PersistentId = "Ewehs3ZHcH0LHkZObhXYb5")]
			public static global::System.Single __slot_Ewehs3ZHcH0LHkZObhXYb5 = (float)(0.1d);

			public ForEach_1(global::VL.Core.NodeContext context, uint identity)
				: base(context.WithIsImmutable(false), identity)
			{
			}

			public KeyframesDragging_C.ForEach_1 __With__()
			{
				if (Context.IsImmutable)
				{
					return (KeyframesDragging_C.ForEach_1)this;
				}
				else
				{
					return this;
				}
			}
		}

		[global::VL.Core.ElementAttribute(TracingId = 48748u, PersistentId = "GGke1l402MALZgWdwkCWdZ")]
		public global::System.Int32 __slot_GGke1l402MALZgWdwkCWdZ;
		
		[global::VL.Core.ElementAttribute(TracingId = 48752u, PersistentId = "OGtTsMIuk4ePJHyRp9XnHQ")]
		public global::VL.Lib.Collections.Spread<global::System.Int32> __slot_OGtTsMIuk4ePJHyRp9XnHQ;
		
		/// <summary>
		/// Holds the loop states that Snapping reuses by position and replaces with the committed
		/// manager after each run. Dispose releases it.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 48447u, PersistentId = "PGRogzdX7GvLlz4py4xMyI", IsManaged = true, IsAutoGenerated = true)]
		public global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframesDragging_C.ForEach_1> __slot_PGRogzdX7GvLlz4py4xMyI;
		
		/// <summary>
		/// The keyframe's frame when the drag began; Snapping adds Frames_Drag to it to find where
		/// the keyframe would land.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 48739u, PersistentId = "JZ0CKowFG1HPp6xSkZHGlF")]
		public global::System.Int32 Frame;
		
		/// <summary>
		/// Frames moved since the drag began, set by Update and possibly replaced by Snapping with
		/// the snapped offset.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 48306u, PersistentId = "QWg0byQ08e5L5OWS1j26CT", Name = "Frames Drag")]
		public global::System.Int32 Frames_Drag;
		
		/// <summary>
		/// Frames the dragged keyframe may snap to; Snapping also tests TC.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 48403u, PersistentId = "GFYPX2JF53oNLW09OxlaLA")]
		public global::VL.Lib.Collections.Spread<global::System.Int32> SnappingPoints;
		
		/// <summary>
		/// Mouse position in frames at drag start; Update subtracts it from the current position.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 48208u, PersistentId = "CWz0mNszzaqPUl20XTpY2k", Name = "Start MousePositionInFrames")]
		public global::System.Int32 Start_MousePositionInFrames;
		
		/// <summary>
		/// Y part of the start mouse position; Update subtracts it from the current Y.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 48216u, PersistentId = "V3xccUwK9NFNfCvh8mmiRg", Name = "Start Y Mouse Position")]
		public global::System.Single Start_Y_Mouse_Position;
		
		/// <summary>
		/// Value read from the timeline's GetTC at Create and appended to the snapping points, so
		/// the drag can also snap onto it.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 48391u, PersistentId = "RD4TfyrmEb0L4HKn3C8Oi2")]
		public global::System.Int32 TC;
		
		/// <summary>
		/// Vertical distance moved since the drag began, in the units of the mouse position vector.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 48315u, PersistentId = "GN9sMic1aIXNWMnWBgNrW1", Name = "Y Drag")]
		public global::System.Single Y_Drag;

		/// <summary>
		/// Shared default values used by __Create__ and __RunKeyframesDragging.
		/// </summary>
		private static global::VL.Lib.Collections.Spread<global::System.Int32> __SnappingPoints10 = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::System.Int32>();

		private static global::Xenko.Core.Mathematics.Vector2 __Start_MousePosition11 = _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();

		private static global::Xenko.Core.Mathematics.Vector2 __MousePosition12 = _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();

		public KeyframesDragging_C(
			global::VL.Core.NodeContext context,
			uint identity,
			global::System.Int32 __slot_GGke1l402MALZgWdwkCWdZ,
			global::VL.Lib.Collections.Spread<global::System.Int32> __slot_OGtTsMIuk4ePJHyRp9XnHQ,
			global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframesDragging_C.ForEach_1> __slot_PGRogzdX7GvLlz4py4xMyI,
			global::System.Int32 Frame,
			global::System.Int32 Frames_Drag,
			global::VL.Lib.Collections.Spread<global::System.Int32> SnappingPoints,
			global::System.Int32 Start_MousePositionInFrames,
			global::System.Single Start_Y_Mouse_Position,
			global::System.Int32 TC,
			global::System.Single Y_Drag)
			: base(context.WithIsImmutable(false), identity)
		{
			this.__slot_GGke1l402MALZgWdwkCWdZ = __slot_GGke1l402MALZgWdwkCWdZ;
			this.__slot_OGtTsMIuk4ePJHyRp9XnHQ = __slot_OGtTsMIuk4ePJHyRp9XnHQ;
			this.__slot_PGRogzdX7GvLlz4py4xMyI = __slot_PGRogzdX7GvLlz4py4xMyI;
			this.Frame = Frame;
			this.Frames_Drag = Frames_Drag;
			this.SnappingPoints = SnappingPoints;
			this.Start_MousePositionInFrames = Start_MousePositionInFrames;
			this.Start_Y_Mouse_Position = Start_Y_Mouse_Position;
			this.TC = TC;
			this.Y_Drag = Y_Drag;
		}
		/// <summary>
		/// In an immutable context it returns this when every field matches, and a copy with the
		/// same Context and Identity otherwise; in a mutable context it assigns the fields and
		/// returns this.
		/// </summary>
		public KeyframesDragging_C __With__(
			global::System.Int32 __slot_GGke1l402MALZgWdwkCWdZ,
			global::VL.Lib.Collections.Spread<global::System.Int32> __slot_OGtTsMIuk4ePJHyRp9XnHQ,
			global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframesDragging_C.ForEach_1> __slot_PGRogzdX7GvLlz4py4xMyI,
			global::System.Int32 Frame,
			global::System.Int32 Frames_Drag,
			global::VL.Lib.Collections.Spread<global::System.Int32> SnappingPoints,
			global::System.Int32 Start_MousePositionInFrames,
			global::System.Single Start_Y_Mouse_Position,
			global::System.Int32 TC,
			global::System.Single Y_Drag)
		{
			if (Context.IsImmutable)
			{
				return (__slot_GGke1l402MALZgWdwkCWdZ == this.__slot_GGke1l402MALZgWdwkCWdZ)
        			&& (__slot_OGtTsMIuk4ePJHyRp9XnHQ == this.__slot_OGtTsMIuk4ePJHyRp9XnHQ)
        			&& (__slot_PGRogzdX7GvLlz4py4xMyI == this.__slot_PGRogzdX7GvLlz4py4xMyI)
        			&& (Frame == this.Frame)
        			&& (Frames_Drag == this.Frames_Drag)
        			&& SnappingPoints == this.SnappingPoints
        			&& (Start_MousePositionInFrames == this.Start_MousePositionInFrames)
        			&& (Start_Y_Mouse_Position == this.Start_Y_Mouse_Position)
        			&& (TC == this.TC)
        			&& (Y_Drag == this.Y_Drag)? this: 
        			new KeyframesDragging_C(Context,Identity,__slot_GGke1l402MALZgWdwkCWdZ, __slot_OGtTsMIuk4ePJHyRp9XnHQ, __slot_PGRogzdX7GvLlz4py4xMyI, Frame, Frames_Drag, SnappingPoints, Start_MousePositionInFrames, Start_Y_Mouse_Position, TC, Y_Drag);
			}
			else
			{
				this.__slot_GGke1l402MALZgWdwkCWdZ = __slot_GGke1l402MALZgWdwkCWdZ;
				this.__slot_OGtTsMIuk4ePJHyRp9XnHQ = __slot_OGtTsMIuk4ePJHyRp9XnHQ;
				this.__slot_PGRogzdX7GvLlz4py4xMyI = __slot_PGRogzdX7GvLlz4py4xMyI;
				this.Frame = Frame;
				this.Frames_Drag = Frames_Drag;
				this.SnappingPoints = SnappingPoints;
				this.Start_MousePositionInFrames = Start_MousePositionInFrames;
				this.Start_Y_Mouse_Position = Start_Y_Mouse_Position;
				this.TC = TC;
				this.Y_Drag = Y_Drag;
				return this;
			}
		}
		
		/// <summary>
		/// Records the drag's starting state; both offsets start at zero, and the loop state
		/// manager starts empty.
		/// </summary>
		public static KeyframesDragging_C Create(
			global::VL.Core.NodeContext Node_Context, 
			global::VL.Lib.Collections.Spread<global::System.Int32> SnappingPoints_In, 
			_Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_In, 
			global::System.Int32 Frame_In, 
			global::System.Int32 Start_MousePositionInFrames_In, 
			global::Xenko.Core.Mathematics.Vector2 Start_MousePosition_In)
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
			global::System.Single startX = global::VL.Core.CompilationHelper.DEFAULT<global::System.Single>();
			global::System.Single startY = global::VL.Core.CompilationHelper.DEFAULT<global::System.Single>();
			// Splits the start mouse vector into X and Y; only Y is kept, because horizontal
			// movement is measured in frames instead.
			global::VL.Lib.Mathematics.Vector2Nodes.Vector(ref Start_MousePosition_In, ref startX, ref startY);
			_Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline;
			global::System.Int32 TC;
			// GetTC is read once here, so a later change on the timeline does not reach this drag.
			Timeline = Timeline_In.GetTC(out TC);
			return new KeyframesDragging_C(
				/* Context */ Node_Context, 
				/* Identity */global::VL.Core.VLObject.NewIdentity(), 
				0,
				_VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::System.Int32>(),
				global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframesDragging_C.ForEach_1>.Default,
				Frame_In,
				0,
				SnappingPoints_In,
				Start_MousePositionInFrames_In,
				startY,
				TC,
				0f);
		}
         

		/// <summary>
		/// Sets the offsets from the drag start, writing to this instance directly. For example, a
		/// start of 40 frames and a current 52 give a Frames_Drag of 12, and a start Y of 0.3 with
		/// a current Y of 0.5 gives a Y_Drag of 0.2. Call it before Snapping, because it overwrites
		/// the snapped offset.
		/// </summary>
		public KeyframesDragging_C Update(
			global::System.Int32 MousePositionInFrames_In, 
			global::Xenko.Core.Mathematics.Vector2 MousePosition_In)
        {
			global::System.Int32 startFrames = Start_MousePositionInFrames;
			global::System.Int32 framesDelta = MousePositionInFrames_In - startFrames;
			global::System.Single mouseX = global::VL.Core.CompilationHelper.DEFAULT<global::System.Single>();
			global::System.Single mouseY = global::VL.Core.CompilationHelper.DEFAULT<global::System.Single>();
			global::VL.Lib.Mathematics.Vector2Nodes.Vector(ref MousePosition_In, ref mouseX, ref mouseY);
			global::System.Int32 Frame = this.Frame;
			global::System.Single Start_Y_Mouse_Position = this.Start_Y_Mouse_Position;
			global::VL.Lib.Collections.Spread<global::System.Int32> SnappingPoints = this.SnappingPoints;
			global::System.Single yDelta = mouseY - Start_Y_Mouse_Position;
			this.Frames_Drag = framesDelta;
			this.__slot_GGke1l402MALZgWdwkCWdZ = Frame;
			this.__slot_OGtTsMIuk4ePJHyRp9XnHQ = SnappingPoints;
			this.Y_Drag = yDelta;
			return this;
		}
		
		/// <summary>
		/// Tests every snapping point against Frame + Frames_Drag, scaled by Zoom_In. A point snaps
		/// when the scaled distance is under 0.1, and the last point that snaps wins. If one does,
		/// Frames_Drag becomes snapPoint - Frame and SnappedFrame_Out becomes that point; if none
		/// does, Frames_Drag keeps its value and SnappedFrame_Out stays at int's default.
		/// </summary>
		public KeyframesDragging_C Snapping(
			global::System.Single Zoom_In, 
			out global::System.Int32 SnappedFrame_Out)
        {
			global::System.Int32 tc = TC;
			global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframesDragging_C.ForEach_1> manager = __slot_PGRogzdX7GvLlz4py4xMyI;
			global::System.Int32 framesDrag = Frames_Drag;
			global::VL.Lib.Collections.Spread<global::System.Int32> snappingPoints = SnappingPoints;
			// TC is added after the other snapping points, so when it snaps it overrides them.
			global::VL.Lib.Collections.Spread<global::System.Int32> points = global::VL.Lib.Collections.SpreadNodes.Add<global::System.Int32>(snappingPoints, tc);
			global::System.Int32 frame = Frame;
			global::System.Int32 draggedFrame = frame + framesDrag;
			global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframesDragging_C.ForEach_1> loopManager = manager;
			// The iterator walks the stored loop states in step with the points; one is created
			// for each point beyond those already held.
			global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframesDragging_C.ForEach_1>.Iterator iter = loopManager.GetIterator();
			global::System.Int32 snappedFrames = framesDrag;
			global::System.Int32 snappedFrame = global::VL.Core.CompilationHelper.DEFAULT<global::System.Int32>();
			try
			{
				foreach (global::System.Int32 snapPoint in global::VL.Core.CompilerServices.CollectionExtensions.AsArray<global::System.Int32>(points))
				{
					if (!iter.MoveNext(out KeyframesDragging_C.ForEach_1 state))
					{
						state = new KeyframesDragging_C.ForEach_1(Context, global::VL.Core.VLObject.NewIdentity());
						iter.Add(state);
					}
					// For example, Frame 100 and Frames_Drag 7 give a dragged frame of 107. With
					// zoom 1, only point 107 snaps. With zoom 0.05, point 106 also snaps (0.05 <
					// 0.1), but point 105 does not (0.1 is not < 0.1).
					global::System.Int32 distance = draggedFrame - snapPoint;
					global::System.Single distanceFloat = global::VL.Lib.Primitive.IntegerConversions.ToFloat32(distance);
					global::System.Single offset = distanceFloat * Zoom_In;
					global::System.Single absOffset = _CoreLibBasics_.Math.Generic.Advanced._Operations_.Abs<__WITNESS__, global::System.Single>(offset);
					global::System.Single threshold = 0.1f;
					global::System.Boolean isSnapping = absOffset < threshold;
					// When the point snaps, both the snapped frame and the offset take values from
					// this point; otherwise they keep what earlier iterations chose.
					global::System.Int32 newSnappedFrame = global::VL.Lib.Control.SwitchNodes.Switch<global::System.Int32>(isSnapping, snappedFrame, snapPoint);
					global::System.Int32 snapOffset = snapPoint - frame;
					global::System.Int32 newSnappedFrames = global::VL.Lib.Control.SwitchNodes.Switch<global::System.Int32>(isSnapping, snappedFrames, snapOffset);
					iter.Update(state.__With__());
					snappedFrames = newSnappedFrames;
					snappedFrame = newSnappedFrame;
				}
			}
			finally
			{
				// The commit runs in finally, so the manager is rebuilt even if an iteration
				// throws; states no longer matched to a point are dropped here.
				loopManager = iter.Commit();
			}
			// Results go to the out parameter and to the fields, changing this instance directly.
			SnappedFrame_Out = snappedFrame;
			__slot_PGRogzdX7GvLlz4py4xMyI = loopManager;
			Frames_Drag = snappedFrames;
			return this;
		}
		
		/// <summary>
		/// Hands out the current offsets, which are snapped if Snapping ran after the last Update.
		/// </summary>
		public KeyframesDragging_C GetDragOffsets(
			out global::System.Int32 Frames_Drag_Out, 
			out global::System.Single Y_Drag_Out)
        {
			global::System.Int32 Frames_Drag = this.Frames_Drag;
			global::System.Single Y_Drag = this.Y_Drag;
			Frames_Drag_Out = Frames_Drag;
			Y_Drag_Out = Y_Drag;
			return this;
		}
		/// <summary>
		/// Default instance with every number at zero, empty spreads, a default lifetime manager
		/// and the default node context.
		/// </summary>
		[global::VL.Core.CompilerServices.CreateDefaultAttribute()]
		public static KeyframesDragging_C CreateDefault()
		{
			return new KeyframesDragging_C(
				global::VL.Core.NodeContext.Default, 
				global::VL.Core.VLObject.NewIdentity(),
				0,
				_VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::System.Int32>(),
				global::VL.Lib.Runtime.ImmutableLifetimeManager<KeyframesDragging_C.ForEach_1>.Default,
				0,
				0,
				_VL_Collections_.Collections.Spread._Operations_.CreateDefault<global::System.Int32>(),
				0,
				0f,
				0,
				0f);
		}
		
		/// <summary>
		/// Node factory that runs Create with zero frames, the shared empty snapping points, a
		/// default timeline and the default start position.
		/// </summary>
		[global::VL.Core.CompilerServices.CreateNewAttribute()]
		public static KeyframesDragging_C __Create__(
			global::VL.Core.NodeContext Node_Context_In)
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
			global::VL.Lib.Collections.Spread<global::System.Int32> SnappingPoints_In = KeyframesDragging_C.__SnappingPoints10;
			_Tilda_Core_.VL.Tilda.TildaTimeline_C Timeline_In = _Tilda_Core_.VL.Tilda.TildaTimeline_C.CreateDefault();
			global::System.Int32 Frame_In = 0;
			global::System.Int32 Start_MousePositionInFrames_In = 0;
			global::Xenko.Core.Mathematics.Vector2 Start_MousePosition_In = KeyframesDragging_C.__Start_MousePosition11;
			KeyframesDragging_C KeyframesDraggingOut = KeyframesDragging_C.Create(Node_Context_In, SnappingPoints_In, Timeline_In, Frame_In, Start_MousePositionInFrames_In, Start_MousePosition_In);
			return KeyframesDraggingOut;
		}
		
		/// <summary>
		/// Runs one drag step in the order needed: Update first, then Snapping with zoom 1, then
		/// reading the offsets. It uses fixed zero or default inputs and returns the same object.
		/// </summary>
		public static KeyframesDragging_C __RunKeyframesDragging(
			KeyframesDragging_C Input_In)
		{
			global::System.Int32 MousePositionInFrames_In = 0;
			global::Xenko.Core.Mathematics.Vector2 MousePosition_In = KeyframesDragging_C.__MousePosition12;
			KeyframesDragging_C Update = Input_In.Update(MousePositionInFrames_In, MousePosition_In);
			global::System.Single Zoom_In = (float)(1d);
			global::System.Int32 SnappedFrame_Out;
			KeyframesDragging_C Snapping = Update.Snapping(Zoom_In, out SnappedFrame_Out);
			global::System.Int32 Frames_Drag_Out;
			global::System.Single Y_Drag_Out;
			KeyframesDragging_C GetDragOffsets = Snapping.GetDragOffsets(out Frames_Drag_Out, out Y_Drag_Out);
			return GetDragOffsets;
		}
		/// <summary>
		/// Releases the loop state manager; the other fields hold values that need no disposal.
		/// </summary>
		void global::System.IDisposable.Dispose()
		{
			global::VL.Core.CompilationHelper.SafeDispose(__slot_PGRogzdX7GvLlz4py4xMyI);
		}
		/// <summary>
		/// Provides the float less-than, default and subtraction operations that the generic Abs
		/// call in Snapping needs.
		/// </summary>
		private struct __WITNESS__ : global::_CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorLess<global::System.Single>, global::_CoreLibBasics_.Primitive.Advanced.Adaptive.IAdaptiveCreateDefault<global::System.Single>, global::_CoreLibBasics_.Math.Adaptive.IAdaptiveOperatorMinus<global::System.Single>
		{
			public global::System.Boolean OperatorLess(global::System.Single Input, global::System.Single Input_2)
			{
				global::System.Boolean Result = Input < Input_2;
				return Result;
			}
			
			public void CreateDefault(out global::System.Single Output)
			{
				global::System.Single DefaultOutput = global::VL.Core.CompilationHelper.DEFAULT<global::System.Single>();
				Output = DefaultOutput;
			}
			
			public global::System.Single OperatorMinus(global::System.Single Input, global::System.Single Input_2)
			{
				global::System.Single Result = Input - Input_2;
				return Result;
			}
		}
	}

}
