/*
 * Adds the Guid of every entry in a spread of (Guid, rectangle) pairs to the editor's selected
 * clips and returns the resulting editor. Update threads the editor value through the entries in
 * order, and the rectangles are not read. __RunSelectAll runs Update on static default inputs.
 */
using System;
using VL.Lib.Basics.Resources;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using VL.Core;
using VL.Core.CompilerServices;

namespace _Tilda_GUI_.VL.Tilda
{
    [System.Serializable]
	[global::VL.Core.ElementAttribute(TracingId = 115164u, PersistentId = "UooSONupieDPAdeLYUprrb")]
	public class SelectAll_UooSONupieDPAdeLYUprrb : global::VL.Core.VLObject
	{
		/// <summary>
		/// Default inputs that __RunSelectAll passes to Update: an editor and a spread of clip ids
		/// with rectangles.
		/// </summary>
		private static Editor_R __Editor0 = Editor_R.CreateDefault();
		private static global::VL.Lib.Collections.Spread<System.Tuple<System.Guid, Xenko.Core.Mathematics.RectangleF>> __ClipsPRects1 = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<System.Tuple<System.Guid, Xenko.Core.Mathematics.RectangleF>>();
		
		public SelectAll_UooSONupieDPAdeLYUprrb(NodeContext context, System.UInt32 identity) : base(context, identity)
		{
		}
		
		public SelectAll_UooSONupieDPAdeLYUprrb __With__()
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
		public static SelectAll_UooSONupieDPAdeLYUprrb  Create(NodeContext Node_Context)
		{
			System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
			return new SelectAll_UooSONupieDPAdeLYUprrb(Node_Context, VLObject.NewIdentity());
		}
		
		public SelectAll_UooSONupieDPAdeLYUprrb Update(Editor_R Editor_In, global::VL.Lib.Collections.Spread<System.Tuple<System.Guid, Xenko.Core.Mathematics.RectangleF>> ClipsPRects_In, out Editor_R Editor_Out)
		{
			var __localResult__ = Editor_In;
			// An empty spread skips the loop, so Editor_Out is Editor_In unchanged.
			foreach(System.Tuple<System.Guid, Xenko.Core.Mathematics.RectangleF> _loopVar0__ in ClipsPRects_In.AsArray()) 
			{ 
				var __localConstructor__ = _loopVar0__;
				var __named__ = __localConstructor__.Item1;
				// Each call's result is used as the editor for the next entry. Two entries A and B
				// therefore give Editor_In.AddSelectedClip(A).AddSelectedClip(B).
				var __localOperation__ = __localResult__.AddSelectedClip(__named__);
				__localResult__ = __localOperation__;
			}
			// The editor comes back only through this out parameter, and the method returns the
			// node itself.
			Editor_Out = __localResult__;
			
			return this;
		}
		
		[global::VL.Core.CompilerServices.CreateDefaultAttribute]
		public static SelectAll_UooSONupieDPAdeLYUprrb CreateDefault()
		{
			return new SelectAll_UooSONupieDPAdeLYUprrb(NodeContext.Default, VLObject.NewIdentity());
		}
		
		public  static SelectAll_UooSONupieDPAdeLYUprrb __RunSelectAll(SelectAll_UooSONupieDPAdeLYUprrb Input_In)
		{
			// The editor produced by Update is discarded; only the node is returned.
			var __localInput_Editor_In__ = __Editor0;
			
			// Bind static input "Clips+PRects_In"
			var __localInput_Clips_PRects_In__ = __ClipsPRects1;
			var __localOutput__ = Input_In.Update(__localInput_Editor_In__, __localInput_Clips_PRects_In__, out Editor_R __local_Editor_Out__);
			return __localOutput__;
		}
	}
}
