/*
 * Holds static default values for RenderSkala and a runner that calls its Update with default
 * inputs. Each field is built once, when the class is first used, either from a type's
 * CreateDefault or by deserializing fixed text. __RunRenderSkala passes the shared default editor
 * and a fresh default timeline to Update on the given instance and returns Update's result.
 */
using System;

using _CoreLibBasics_;
using _VL_Collections_;
using _VL_Skia_;
using _VL_Skia_.Graphics.Skia;
using _VL_Skia_.Graphics.Skia.Layers;
using _VL_Skia_.Graphics.Skia.Layers.Text;
using _VL_Skia_.Graphics.Skia.Paint;
using _VL_Skia_.Graphics.Skia.Text;
using _Tilda_Core_.VL.Tilda;
using VL.Core;
using VL.Skia;
using VL.Lib.Collections;
using VL.Lib.Mathematics;
using Xenko.Core.Mathematics;
using SkiaSharp;

namespace _Tilda_GUI_.VL.Tilda
{
    public partial class RenderSkala
    {
        private static Color4 __Color10 = _CoreLibBasics_.Color.RGBA._Operations_.CreateDefault();
        private static SKTextAlign __Horizontal_Alignment11 = CompilationHelper.Deserialize<SKTextAlign>(@"Center");
        private static VerticalTextAlignment __Vertical_Alignment12 = CompilationHelper.Deserialize<VerticalTextAlignment>(@"Bottom");
        private static Color4 ____slot_TX485XSZhALLt6bMGJzGCH13 = CompilationHelper.Deserialize<Color4>(@"1, 1, 1, 0.1000002");
        /// <summary>
        /// Each paint default is a separate instance, created once and held for the class's
        /// lifetime.
        /// </summary>
        private static VaryingSKPaint __Input14 = _VL_Skia_.Graphics.Skia.SkiaPaint.Advanced._Operations_.CreateDefault();
        private static Vector2 ____slot_QLZJvbM9NiaP7KUHgMc0oM15 = CompilationHelper.Deserialize<Vector2>(@"0, 100");
        /// <summary>
        /// Built from XML, giving a two-item spread whose first item is empty and second is a dash.
        /// </summary>
        private static Spread<String> ____slot_KKD4PVdF5O2NX3z29TZFbp16 = CompilationHelper.DeserializeXml<Spread<String>>(@"<Value xmlns=""property"">
  <Item xmlns=""""></Item>
  <Item xmlns="""">-</Item>
</Value>");
        private static Vector2 ____slot_UBY4jOR3652M6r4bVIi94N17 = CompilationHelper.Deserialize<Vector2>(@"0, -0.1");
        private static VaryingSKPaint __Paint18 = _VL_Skia_.Graphics.Skia.SkiaPaint.Advanced._Operations_.CreateDefault();
        private static RectangleAnchor ____slot_FHkIsAXoSojO3B8W5uVyqi19 = CompilationHelper.Deserialize<RectangleAnchor>(@"BottomCenter");
        private static Vector2 __Size20 = CompilationHelper.Deserialize<Vector2>(@"0, 1");
        /// <summary>
        /// Every call to __RunRenderSkala passes this same editor instance, so any state it holds
        /// carries over between calls.
        /// </summary>
        private static Editor_R __Editor21 = Editor_R.CreateDefault();
        
        public static RenderSkala __RunRenderSkala(RenderSkala Input_In)
        {
            
            
            //Generate inputs when node is not connected

            var Editor_In = __Editor21;
            
            // Unlike the editor, a new timeline is created on each call.
            TildaTimeline_C Timeline_In = TildaTimeline_C.CreateDefault();
            
            ILayer Scala_Out;
            // Update fills Scala_Out with a layer, and its return value is what the caller gets.
            var renderskalafinal = Input_In.Update(Editor_In, Timeline_In, out Scala_Out);
            
            return renderskalafinal;
            
        }
    }
}
