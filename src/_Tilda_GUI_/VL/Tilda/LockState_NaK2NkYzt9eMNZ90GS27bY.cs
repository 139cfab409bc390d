/*
 * Produces a rectangle layer for one column of the panel layout, outlined with a stroke paint and
 * given the editor's lock flag. Create builds the stroke and rectangle-bounds children under their
 * own sub-contexts. Each Update first refreshes the stroke, then feeds its paint, the third panel
 * rectangle and the lock flag into the bounds node. It returns a state holding the updated
 * children and that flag. Paint, colour, join, cap and the 0.3 value are static and shared by
 * every instance.
 */
using System;
using VL.Lib.Basics.Resources;
using VL.Core;
using VL.Core.CompilerServices;

namespace _Tilda_GUI_.VL.Tilda
{
	#region PatchDescriptorAttribute
    /// <summary>
    /// Holds three slots: the rectangle-bounds child, the stroke child and the last lock flag; they
    /// change only through __With__.
    /// </summary>
    [Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 126026U, PersistentId = "NaK2NkYzt9eMNZ90GS27bY")]
    public class LockState_NaK2NkYzt9eMNZ90GS27bY: VLObject
    {
        #region C'Tor
        public LockState_NaK2NkYzt9eMNZ90GS27bY(global::VL.Core.NodeContext context, uint identity, _VL_Skia_.Graphics.Skia.Layers.Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb __slot_FQZTOIoQsCbLEzzPbmuUjB, _VL_Skia_.Graphics.Skia.Paint.Stroke_ApdGyamrLDXOTiJpdyhyN9 __slot_IUyyuKL0GkuNU3xFj7MTZe, bool __slot_RS90lSO7lbfMkXMAnBPwVn): base (context, identity)
        {
            this.__slot_FQZTOIoQsCbLEzzPbmuUjB = __slot_FQZTOIoQsCbLEzzPbmuUjB;
            this.__slot_IUyyuKL0GkuNU3xFj7MTZe = __slot_IUyyuKL0GkuNU3xFj7MTZe;
            this.__slot_RS90lSO7lbfMkXMAnBPwVn = __slot_RS90lSO7lbfMkXMAnBPwVn;
        }
        #endregion
        #region With
        public LockState_NaK2NkYzt9eMNZ90GS27bY __With__(_VL_Skia_.Graphics.Skia.Layers.Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb __slot_FQZTOIoQsCbLEzzPbmuUjB, _VL_Skia_.Graphics.Skia.Paint.Stroke_ApdGyamrLDXOTiJpdyhyN9 __slot_IUyyuKL0GkuNU3xFj7MTZe, bool __slot_RS90lSO7lbfMkXMAnBPwVn)
        {
            // When the context is immutable, any slot differing by != yields a new instance with
            // the same Identity, and if all three match the current instance is reused; in a
            // mutable context the slots are overwritten and this is returned.
            if (this.Context.IsImmutable)
            {
                return (__slot_FQZTOIoQsCbLEzzPbmuUjB != this.__slot_FQZTOIoQsCbLEzzPbmuUjB || 
                       __slot_IUyyuKL0GkuNU3xFj7MTZe != this.__slot_IUyyuKL0GkuNU3xFj7MTZe || 
                       __slot_RS90lSO7lbfMkXMAnBPwVn != this.__slot_RS90lSO7lbfMkXMAnBPwVn)
                    ? new LockState_NaK2NkYzt9eMNZ90GS27bY (this.Context, 
                                                            Identity, 
                                                            __slot_FQZTOIoQsCbLEzzPbmuUjB, 
                                                            __slot_IUyyuKL0GkuNU3xFj7MTZe, 
                                                            __slot_RS90lSO7lbfMkXMAnBPwVn)
                    : this;
            }
            else 
            {
                this.__slot_FQZTOIoQsCbLEzzPbmuUjB = __slot_FQZTOIoQsCbLEzzPbmuUjB;
                this.__slot_IUyyuKL0GkuNU3xFj7MTZe = __slot_IUyyuKL0GkuNU3xFj7MTZe;
                this.__slot_RS90lSO7lbfMkXMAnBPwVn = __slot_RS90lSO7lbfMkXMAnBPwVn;
                return this;
            }
        }
        #endregion
        #region Factory
        [CreateNew]
        public static LockState_NaK2NkYzt9eMNZ90GS27bY Create(global::VL.Core.NodeContext Node_Context)
        {
            // EnsureSufficientExecutionStack throws InsufficientExecutionStackException when
            // little stack remains, stopping deeply nested creation before the stack overflows.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // The sub-context ids match the TracingIds of the stroke and bounds slot fields, tying
            // each child to its slot.
            var __strokeContext = Node_Context.CreateSubContext(126068U);
            var __stroke = _VL_Skia_.Graphics.Skia.Paint.Stroke_ApdGyamrLDXOTiJpdyhyN9.Create(__strokeContext);
            var __boundsContext = Node_Context.CreateSubContext(126032U);
            var __bounds = _VL_Skia_.Graphics.Skia.Layers.Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb.Create(__boundsContext);
            
            // The lock flag starts false until the first Update reads the editor.
            return new LockState_NaK2NkYzt9eMNZ90GS27bY(Node_Context, 
                                                        global::VL.Core.VLObject.NewIdentity(), 
                                                        __bounds, 
                                                        __stroke, 
                                                        false);
        }
        #endregion
        #region Update
        public LockState_NaK2NkYzt9eMNZ90GS27bY Update(PanelSetup_C Panel_Setup_In, 
                                                    Editor_R Editor_In, 
                                                    out global::VL.Skia.ILayer Output_Out)
        {
            var __Rectangle_Bounds1 = __slot_FQZTOIoQsCbLEzzPbmuUjB;
            // Only the third of the four rectangles from the panel setup is used; its X position
            // is set to 0 while the rest of it stays as split.
            var __vLObject1 = Panel_Setup_In.Split(out var __rectangle1, 
                                                   out var __rectangle2, 
                                                   out var __rectangle3, 
                                                   out var __rectangle12);
            var __single1 = 0;
            var __r1 = _Elementa_Core_.Elementa.Core.Layout.Rectangle.Advanced._Operations_.SetPositionX(__rectangle3, 
                                                                                                         __single1);
            var __stroke1 = __slot_IUyyuKL0GkuNU3xFj7MTZe;
            var __varyingSKPaint1 = __Input4;
            var __color41 = __Color5;
            var __sKStrokeJoin1 = __Join6;
            var __sKStrokeCap1 = __Cap7;
            var __single2 = 0;
            // The stroke updates before the bounds because the bounds node consumes the paint it
            // outputs; the static 0.3 value goes in the third argument and 0 in the sixth.
            var __stroke2 = __stroke1.Update(__varyingSKPaint1, 
                                             __color41, 
                                             __slot_Vi0b8SR3aqjMoU8hdmEHIz, 
                                             __sKStrokeJoin1, 
                                             __sKStrokeCap1, 
                                             __single2, 
                                             out var __varyingSKPaint2);
            // Only the lock flag itself is passed on; the inverse output is not needed here.
            var __boolean1 = Logic._Operations_.StateLock_State(Editor_In, out var __boolean2);
            // The bounds child receives the zero-X rectangle, the stroke paint and the lock flag,
            // and produces the layer returned through Output_Out.
            var __Rectangle_Bounds2 = __Rectangle_Bounds1.Update(__r1, 
                                                                 __varyingSKPaint2, 
                                                                 __boolean1, 
                                                                 out var __iLayer1);
            
            Output_Out = __iLayer1;
            // Stores the updated children and the current lock flag; under an immutable context
            // this yields a new instance only if something changed.
            return __With__(__Rectangle_Bounds2, __stroke2, __boolean1);
        }
        #endregion
        #region Default
        [CreateDefault]
        public static LockState_NaK2NkYzt9eMNZ90GS27bY CreateDefault()
        {
            // Default instance built from the children's own defaults under NodeContext.Default,
            // with the lock flag false.
            return new LockState_NaK2NkYzt9eMNZ90GS27bY(global::VL.Core.NodeContext.Default, 
                                                        global::VL.Core.VLObject.NewIdentity(), 
                                                        _VL_Skia_.Graphics.Skia.Layers.Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb.CreateDefault(), 
                                                        _VL_Skia_.Graphics.Skia.Paint.Stroke_ApdGyamrLDXOTiJpdyhyN9.CreateDefault(), 
                                                        false);
        }
        #endregion
        #region RunMethod
        /// <summary>
        /// Runs one Update with a default panel setup and the shared static editor, discards the
        /// layer and returns the new state.
        /// </summary>
        public static LockState_NaK2NkYzt9eMNZ90GS27bY __RunLockState(LockState_NaK2NkYzt9eMNZ90GS27bY Input_In)
        {
            var __PanelSetup_C1 = PanelSetup_C.CreateDefault();
            var __editor8 = __Editor8;
            var __lockState1 = Input_In.Update(__PanelSetup_C1, 
                                               __editor8, 
                                               out var __iLayer1);
            
            return __lockState1;
        }
        #endregion
        #region Fields
		/// <summary>
		/// Static, so one value is shared by every instance and changing it affects all of them.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 126145U, PersistentId = "Vi0b8SR3aqjMoU8hdmEHIz")]
		public static Single __slot_Vi0b8SR3aqjMoU8hdmEHIz = 0.3f;
		/// <summary>
		/// Lock flag read on the latest Update; false before any Update.
		/// </summary>
		[global::VL.Core.ElementAttribute(TracingId = 126199U, PersistentId = "RS90lSO7lbfMkXMAnBPwVn")]
		public bool __slot_RS90lSO7lbfMkXMAnBPwVn;
		[global::VL.Core.ElementAttribute(TracingId = 126032U, PersistentId = "FQZTOIoQsCbLEzzPbmuUjB", IsManaged = true, IsAutoGenerated = true)]
		public _VL_Skia_.Graphics.Skia.Layers.Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb __slot_FQZTOIoQsCbLEzzPbmuUjB;
		[global::VL.Core.ElementAttribute(TracingId = 126068U, PersistentId = "IUyyuKL0GkuNU3xFj7MTZe", IsManaged = true, IsAutoGenerated = true)]
		public _VL_Skia_.Graphics.Skia.Paint.Stroke_ApdGyamrLDXOTiJpdyhyN9 __slot_IUyyuKL0GkuNU3xFj7MTZe;
		static global::VL.Skia.VaryingSKPaint __Input4 = _VL_Skia_.Graphics.Skia.SkiaPaint.Advanced._Operations_.CreateDefault();
		/// <summary>
		/// Stroke colour, deserialized once from its text form as opaque red.
		/// </summary>
		static Xenko.Core.Mathematics.Color4 __Color5 = global::VL.Core.CompilationHelper.Deserialize<Xenko.Core.Mathematics.Color4>("1, 0, 0, 1");
		static SkiaSharp.SKStrokeJoin __Join6 = global::VL.Core.CompilationHelper.Deserialize<SkiaSharp.SKStrokeJoin>("Miter");
		static SkiaSharp.SKStrokeCap __Cap7 = global::VL.Core.CompilationHelper.Deserialize<SkiaSharp.SKStrokeCap>("Butt");
		/// <summary>
		/// Shared default editor used only by __RunLockState; its lock state drives the flag of
		/// that run.
		/// </summary>
		static Editor_R __Editor8 = Editor_R.CreateDefault();
		#endregion Fields
	}
    #endregion PatchDescriptorAttribute
}
