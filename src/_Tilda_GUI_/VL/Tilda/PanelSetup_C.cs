/*
 * Computes and stores the rectangles for a side-by-side layout in which an inspector strip and a
 * timeline area share one client rectangle. Update asks the editor whether the inspector is
 * visible and uses that to choose a width of either 0 or the static slot value. It then derives
 * both panel rectangles from the client size and stores them alongside the client and form bounds
 * it was given. Split hands the four stored rectangles back through out parameters. __With__
 * either copies or overwrites the fields, depending on the context's immutability flag.
 */
namespace _Tilda_GUI_.VL.Tilda
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using Xenko.Core.Mathematics;
    using System.Drawing;
    
    [System.Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 121856u, PersistentId = "JQHwZIbN3DrNUvg5CMOEyD")]
    public class PanelSetup_C : global::VL.Core.VLObject
    {
        [global::VL.Core.ElementAttribute(TracingId = 122123u, PersistentId = "KqLSZ7UZhmyOWftmSmwJpT", Name = "Client Bounds")]
        public Xenko.Core.Mathematics.RectangleF Client_Bounds;
        [global::VL.Core.ElementAttribute(TracingId = 122131u, PersistentId = "Mae7kfCTTslOEgT4jGzQfo", Name = "Form Bounds")]
        public System.Drawing.Rectangle Form_Bounds;
        [global::VL.Core.ElementAttribute(TracingId = 122114u, PersistentId = "G9N3hoFBw7xMRFdpr433Sr", Name = "Inspektor Bounds")]
        public Xenko.Core.Mathematics.RectangleF Inspektor_Bounds;
        [global::VL.Core.ElementAttribute(TracingId = 122109u, PersistentId = "HEGpzzkpWAfLLxVV8QnaHk", Name = "Timeline Bounds")]
        public Xenko.Core.Mathematics.RectangleF Timeline_Bounds;

        /// <summary>
        /// The base receives a context whose immutability flag is set to false, and __With__ checks
        /// that flag through Context to choose between copying and overwriting.
        /// </summary>
        public PanelSetup_C(global::VL.Core.NodeContext context, uint identity, Xenko.Core.Mathematics.RectangleF Client_Bounds, System.Drawing.Rectangle Form_Bounds, Xenko.Core.Mathematics.RectangleF Inspektor_Bounds, Xenko.Core.Mathematics.RectangleF Timeline_Bounds)
            : base(context.WithIsImmutable(false), identity)
        {
            this.Client_Bounds = Client_Bounds;
            this.Form_Bounds = Form_Bounds;
            this.Inspektor_Bounds = Inspektor_Bounds;
            this.Timeline_Bounds = Timeline_Bounds;
        }

        public PanelSetup_C __With__(Xenko.Core.Mathematics.RectangleF Client_Bounds, System.Drawing.Rectangle Form_Bounds, Xenko.Core.Mathematics.RectangleF Inspektor_Bounds, Xenko.Core.Mathematics.RectangleF Timeline_Bounds)
        {
            if (Context.IsImmutable)
            {
                // Each of the four values is compared with its type's default equality comparer,
                // so a single differing rectangle is enough to force a copy.
                bool unchanged = EqualityComparer<Xenko.Core.Mathematics.RectangleF>.Default.Equals(Client_Bounds, this.Client_Bounds)
                    && EqualityComparer<System.Drawing.Rectangle>.Default.Equals(Form_Bounds, this.Form_Bounds)
                    && EqualityComparer<Xenko.Core.Mathematics.RectangleF>.Default.Equals(Inspektor_Bounds, this.Inspektor_Bounds)
                    && EqualityComparer<Xenko.Core.Mathematics.RectangleF>.Default.Equals(Timeline_Bounds, this.Timeline_Bounds);
                if (unchanged)
                    return this;
                // The copy keeps the same Context and Identity and differs only in the new field
                // values.
                return new PanelSetup_C(Context, Identity, Client_Bounds, Form_Bounds, Inspektor_Bounds, Timeline_Bounds);
            }

            // On a mutable context the fields are overwritten in place, so every holder of this
            // reference sees the new values.
            this.Client_Bounds = Client_Bounds;
            this.Form_Bounds = Form_Bounds;
            this.Inspektor_Bounds = Inspektor_Bounds;
            this.Timeline_Bounds = Timeline_Bounds;
            return this;
        }

        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static PanelSetup_C Create(global::VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when the stack is nearly exhausted,
            // before any object is built.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new PanelSetup_C(Node_Context, global::VL.Core.VLObject.NewIdentity(), _CoreLibBasics_._2D.Rectangle._Operations_.CreateDefault(), System.Drawing.Rectangle.Empty, _CoreLibBasics_._2D.Rectangle._Operations_.CreateDefault(), _CoreLibBasics_._2D.Rectangle._Operations_.CreateDefault());
        }

        /// <summary>
        /// Mutates and returns this whatever the context's flag says. Example: a client size of 10
        /// by 6 with the slot width of 3.5 gives an inspector of 3.5 by 6 and a timeline at (3.5,
        /// 0) sized 6.5 by 6. A width of 0 gives a zero-width inspector and a timeline spanning the
        /// full 10.
        /// </summary>
        public PanelSetup_C Update(Xenko.Core.Mathematics.RectangleF Client_Bounds_In, Editor_R Editor_In, System.Drawing.Rectangle Form_Bounds_In)
        {
            bool inspektorVisible;
            Editor_In.GetInspektorState(out inspektorVisible);
            // The visibility flag chooses between 0 and the slot value. That width then drives
            // both the inspector size and the timeline's x offset.
            float inspektorWidth = global::VL.Lib.Control.SwitchNodes.Switch<float>(inspektorVisible, 0f, __slot_OPdAPcIVOYnNBzOT9ClG2J);

            global::VL.Lib.Mathematics.RectangleAnchor clientAnchor = ClientAnchor;
            Vector2 clientPosition = default, clientSize = default;
            // Only the size from this split is used. The client position is ignored, so both
            // panels are placed relative to the origin rather than to the client rectangle's
            // position.
            global::VL.Lib.Mathematics.RectangleNodes.Split(ref Client_Bounds_In, clientAnchor, ref clientPosition, ref clientSize);
            float clientWidth = default, clientHeight = default;
            global::VL.Lib.Mathematics.Vector2Nodes.Vector(ref clientSize, ref clientWidth, ref clientHeight);

            // The inspector takes the full client height, and its position comes from a static
            // default vector.
            Vector2 inspektorSize = new Vector2(inspektorWidth, clientHeight);
            Vector2 inspektorPosition = InspektorPosition;
            Xenko.Core.Mathematics.RectangleF inspektorBounds = default;
            global::VL.Lib.Mathematics.RectangleNodes.Join(ref inspektorPosition, ref inspektorSize, InspektorAnchor, ref inspektorBounds);

            // The timeline starts exactly where the inspector width ends and takes the remaining
            // client width, so the two panels together span the client width.
            Vector2 timelinePosition = new Vector2(inspektorWidth, 0f);
            Vector2 timelineSize = new Vector2(clientWidth - inspektorWidth, clientHeight);
            Xenko.Core.Mathematics.RectangleF timelineBounds = default;
            global::VL.Lib.Mathematics.RectangleNodes.Join(ref timelinePosition, ref timelineSize, TimelineAnchor, ref timelineBounds);

            Client_Bounds = Client_Bounds_In;
            Inspektor_Bounds = inspektorBounds;
            // The form rectangle is stored exactly as passed and plays no part in the layout
            // calculation.
            Form_Bounds = Form_Bounds_In;
            Timeline_Bounds = timelineBounds;
            return this;
        }

        /// <summary>
        /// Returns this so that node calls can be chained. Nothing is recomputed here; the values
        /// are those stored by the last Update, __With__ or constructor.
        /// </summary>
        public PanelSetup_C Split(out Xenko.Core.Mathematics.RectangleF Inspektor_Bounds_Out, out Xenko.Core.Mathematics.RectangleF Timeline_Bounds_Out, out Xenko.Core.Mathematics.RectangleF Client_Bounds_Out, out System.Drawing.Rectangle Form_Bounds_Out)
        {
            Inspektor_Bounds_Out = Inspektor_Bounds;
            Timeline_Bounds_Out = Timeline_Bounds;
            Client_Bounds_Out = Client_Bounds;
            Form_Bounds_Out = Form_Bounds;
            return this;
        }

        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static PanelSetup_C CreateDefault()
        {
            return new PanelSetup_C(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), _CoreLibBasics_._2D.Rectangle._Operations_.CreateDefault(), System.Drawing.Rectangle.Empty, _CoreLibBasics_._2D.Rectangle._Operations_.CreateDefault(), _CoreLibBasics_._2D.Rectangle._Operations_.CreateDefault());
        }

        public static PanelSetup_C __RunPanelSetup(PanelSetup_C Input_In)
        {
            // Runs Update on the given instance with shared static defaults and an empty form
            // rectangle, so the instance passed in is itself modified.
            return Input_In.Update(DefaultClientBounds, DefaultEditor, System.Drawing.Rectangle.Empty);
        }

        [global::VL.Core.ElementAttribute(TracingId = 122160u, PersistentId = "OPdAPcIVOYnNBzOT9ClG2J")]
        public static float __slot_OPdAPcIVOYnNBzOT9ClG2J = 3.5f;
        private static global::VL.Lib.Mathematics.RectangleAnchor ClientAnchor = _CoreLibBasics_._2D.RectangleAnchor._Operations_.CreateDefault();
        private static Vector2 InspektorPosition = _CoreLibBasics_._2D.Vector2._Operations_.CreateDefault();
        private static global::VL.Lib.Mathematics.RectangleAnchor InspektorAnchor = _CoreLibBasics_._2D.RectangleAnchor._Operations_.CreateDefault();
        private static global::VL.Lib.Mathematics.RectangleAnchor TimelineAnchor = _CoreLibBasics_._2D.RectangleAnchor._Operations_.CreateDefault();
        private static Xenko.Core.Mathematics.RectangleF DefaultClientBounds = _CoreLibBasics_._2D.Rectangle._Operations_.CreateDefault();
        /// <summary>
        /// A single shared editor instance is used by every call to __RunPanelSetup.
        /// </summary>
        private static Editor_R DefaultEditor = Editor_R.CreateDefault();
    }
}
