/*
 * Registers and defines the sellavex elements for the VL runtime: a stateless application root,
 * helpers that fill a vector with one value, and a node that draws one rectangle per paint. The
 * service initializer first initializes the CoreLib and Skia libraries on the factory, then
 * registers the two node types by display name and category. The rectangle node keeps one child
 * rectangle node per paint across calls in a lifetime manager, gathers their layers into a spread
 * and passes that spread to a group node whose layer is the output. Its __With__ methods either
 * return a changed copy or overwrite fields, depending on whether the context is immutable.
 */
namespace _Lorrafen_sellavex_
{
    public sealed class ServiceInitializer : VL.Core.CompilerServices.AssemblyInitializer<ServiceInitializer>
    {
        protected sealed override void RegisterServices(VL.Core.IVLFactory factory)
        {
            // The CoreLib and Skia initializers run before the local types are registered.
            _VL_CoreLib_.LMFQrbYrtQvO4pn4vSywS3Initializer.Default.Init(factory);
            _VL_Skia_.TTuiw20kKkCQVOiomg84XZInitializer.Default.Init(factory);
            // Each RegisterType call pairs a type with its node name and category, passing default
            // for the last argument.
            factory.RegisterType(typeof(_Lorrafen_sellavex_.sellavex.Skia.Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr), "Rectangle (Multistyle)", "sellavex.Skia", default);
            factory.RegisterType(typeof(_Lorrafen_sellavex_.sellavex.Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT), "Lorrafen.sellavexApplication", "sellavex", default);
        }
    }
}

namespace _Lorrafen_sellavex_.sellavex
{
    /// <summary>
    /// Application root with no fields of its own; both branches of __With__ return this and Update
    /// returns this unchanged, so each step hands back the same instance.
    /// </summary>
    [System.Serializable]
    [VL.Core.ElementAttribute(TracingId = 6633, PersistentId = "CIYzoHIDLdVNpXPD6kiXrT")]
    public class Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT : VL.Core.VLObject
    {
        public Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT(VL.Core.NodeContext context, uint identity) : base(context, identity) { }

        public Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT __With__()
        {
            if (Context.IsImmutable)
            {
                return this;
            }
            else
            {
                return this;
            }
        }
        
        /// <summary>
        /// Create a new element instance
        /// </summary>
        [VL.Core.CompilerServices.CreateNewAttribute]
        public static Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT Create(VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when too little stack is left, before any
            // instance is built.
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT(Node_Context, VL.Core.VLObject.NewIdentity());
        }
        
        /// <summary>
        /// Evaluate
        /// </summary>
        public Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT Update()
        {
            return this;
        }
        
        [VL.Core.CompilerServices.CreateDefaultAttribute]
        public static Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT CreateDefault()
        {
            return new Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT(VL.Core.NodeContext.Default, VL.Core.VLObject.NewIdentity());
        }

        /// <summary>
        /// Step function given to the host; it forwards to Update and returns its result, which is
        /// always the input instance.
        /// </summary>
        public static Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT __RunLorrafen_sellavexApplication(Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT Input_In)
        {
            Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT Result_Out = Input_In.Update();
            return Result_Out;
        }
    }
}

namespace _Lorrafen_sellavex_.sellavex.Vector
{
    /// <summary>
    /// Each FromValue overload scales the all-ones vector by the value, so every component equals
    /// Value_In; for example 2.5 gives (2.5, 2.5) for Vector2 and (2.5, 2.5, 2.5, 2.5) for Vector4.
    /// The Vector2 form returns its result, while the Vector3 and Vector4 forms use an out
    /// parameter.
    /// </summary>
    [System.Serializable]
    [VL.Core.ElementAttribute(TracingId = 6193)]
    public static class _Operations_
    {
        public static global::Xenko.Core.Mathematics.Vector2 FromValue(float Value_In)
        {
            // Scale takes its vector by ref, so the all-ones vector is first copied into a local.
            global::Xenko.Core.Mathematics.Vector2 Vector_ = global::Xenko.Core.Mathematics.Vector2.One;
            Xenko.Core.Mathematics.Vector2 Output_Out;
            Output_Out = VL.Lib.Mathematics.Vector2Nodes.Scale(ref Vector_, Value_In);
            return Output_Out;
        }
        
        public static void FromValue(float Value_In, out global::Xenko.Core.Mathematics.Vector3 Output_Out)
        {
            global::Xenko.Core.Mathematics.Vector3 Vector_ = global::Xenko.Core.Mathematics.Vector3.One;
            Output_Out = VL.Lib.Mathematics.Vector3Nodes.Scale(ref Vector_, Value_In);
        }
        
        public static void FromValue(float Value_In, out global::Xenko.Core.Mathematics.Vector4 Output_Out)
        {
            global::Xenko.Core.Mathematics.Vector4 Vector_ = global::Xenko.Core.Mathematics.Vector4.One;
            Output_Out = VL.Lib.Mathematics.Vector4Nodes.Scale(ref Vector_, Value_In);
        }
    }
}

namespace _Lorrafen_sellavex_.sellavex.Skia
{
    [System.Serializable]
    [VL.Core.ElementAttribute(TracingId = 6217, PersistentId = "HmbGMfwJpwyNRdOvpARimr")]
    public class Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr : VL.Core.VLObject, System.IDisposable
    {
        /// <summary>
        /// Update walks these entries with an iterator alongside the paints, reusing an entry when
        /// MoveNext yields one and adding a new one otherwise; the committed manager is stored back
        /// through __With__.
        /// </summary>
        [VL.Core.ElementAttribute(TracingId = 6222, PersistentId = "QVWEW7ryW0cN24aF8Emxpp", IsManaged = true, IsAutoGenerated = true)]
        public VL.Lib.Runtime.ImmutableLifetimeManager<BoundsEntry> BoundsEntries;
        
        /// <summary>
        /// Group node that merges the rectangle layers; its tracing id 6275 is also the sub-context
        /// id Create uses for it.
        /// </summary>
        [VL.Core.ElementAttribute(TracingId = 6275, PersistentId = "QSdhfdOr2FKMrb01DRqpkF", IsManaged = true, IsAutoGenerated = true)]
        public _VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g Group;
        
        /// <summary>
        /// Layers from the last Update, handed to GetBuilder as the starting point for the next
        /// spread.
        /// </summary>
        [VL.Core.ElementAttribute(TracingId = 6267, PersistentId = "HpDBeLyIiqXM2oC5du1xcB", IsAutoGenerated = true)]
        public VL.Lib.Collections.Spread<VL.Skia.ILayer> Layers;
        
        public Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr(VL.Core.NodeContext context, uint identity, _VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g Group, VL.Lib.Runtime.ImmutableLifetimeManager<BoundsEntry> BoundsEntries, VL.Lib.Collections.Spread<VL.Skia.ILayer> Layers) : base(context, identity)
        {
            this.Group = Group;
            this.BoundsEntries = BoundsEntries;
            this.Layers = Layers;
        }
        
        /// <summary>
        /// In an immutable context the three values are compared by reference, and a new instance
        /// with the same Context and Identity is returned if any differs, otherwise this; in a
        /// mutable context the fields are overwritten and this is returned. Callers must keep the
        /// returned instance.
        /// </summary>
        public Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr __With__(_VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g Group, VL.Lib.Runtime.ImmutableLifetimeManager<BoundsEntry> BoundsEntries, VL.Lib.Collections.Spread<VL.Skia.ILayer> Layers)
        {
            if (Context.IsImmutable)
            {
                return (!((object)Group == (object)this.Group && (object)BoundsEntries == (object)this.BoundsEntries && (object)Layers == (object)this.Layers) ? new Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr(Context, Identity, Group, BoundsEntries, Layers) : this);
            }
            else
            {
                this.Group = Group;
                this.BoundsEntries = BoundsEntries;
                this.Layers = Layers;
                return this;
            }
        }
        
        /// <summary>
        /// Create a new element instance
        /// </summary>
        [VL.Core.CompilerServices.CreateNewAttribute]
        public static Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr Create(VL.Core.NodeContext Node_Context)
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            VL.Core.NodeContext Group_Spectral_Context = Node_Context.CreateSubContext(6275);
            _VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g Group_Spectral = _VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g.Create(Group_Spectral_Context);
            // Starts with the default lifetime manager and a default spread, so no rectangle node
            // exists until Update meets its first paint.
            return new Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr(Node_Context, VL.Core.VLObject.NewIdentity(), Group_Spectral, VL.Lib.Runtime.ImmutableLifetimeManager<BoundsEntry>.Default, _VL_Collections_.Collections.Spread._Operations_.CreateDefault<VL.Skia.ILayer>());
        }
        
        /// <summary>
        /// Evaluate
        /// </summary>
        public Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr Update(global::Xenko.Core.Mathematics.RectangleF Bounds_In, System.Collections.Generic.IEnumerable<VL.Skia.VaryingSKPaint> Paint_In, bool Enabled_In, out VL.Skia.ILayer Output_Out)
        {
            _VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g _Group_Spectral = this.Group;
            VL.Lib.Runtime.ImmutableLifetimeManager<BoundsEntry> _ForEach = this.BoundsEntries;
            VL.Lib.Runtime.ImmutableLifetimeManager<BoundsEntry> __ForEach = _ForEach;
            // The iterator steps through the entries left by the previous call; Commit in the
            // finally block yields the manager passed on to __With__.
            VL.Lib.Runtime.ImmutableLifetimeManager<BoundsEntry>.Iterator __ForEachIterator = __ForEach.GetIterator();
            // Builder seeded with the previous Layers spread; Commit turns it into this call's
            // layer spread.
            VL.Core.CompilerServices.CollectionBuilders.SpreadBuilder<VL.Skia.ILayer> __Array_ = VL.Core.CompilerServices.CollectionBuilders.GetBuilder<VL.Skia.ILayer>(Layers, 16);
            VL.Lib.Collections.Spread<VL.Skia.ILayer> Array_;
            try
            {
                // One rectangle per paint, in enumeration order: three paints give three entries
                // and a three-layer spread, all drawn at Bounds_In. With no paints the body never
                // runs and nothing is added to the builder; a null Paint_In throws here, though
                // the finally block still commits.
                foreach (VL.Skia.VaryingSKPaint Paint in Paint_In)
                {
                    VL.Skia.VaryingSKPaint __input = Paint;
                    // When no entry is left from earlier calls, a rectangle node is created under
                    // sub-context 6238, the RectangleNode tracing id, wrapped in a fresh entry and
                    // added to the iterator.
                    if (!__ForEachIterator.MoveNext(out BoundsEntry __ForEachContext))
                    {
                        VL.Core.NodeContext __nodeContext = Context.CreateSubContext(6238);
                        _VL_Skia_.Graphics.Skia.Layers.Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb Rectangle = _VL_Skia_.Graphics.Skia.Layers.Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb.Create(__nodeContext);
                        __ForEachContext = new BoundsEntry(Context, VL.Core.VLObject.NewIdentity(), Rectangle);
                        __ForEachIterator.Add(__ForEachContext);
                    }
                    var rectangle = __ForEachContext.RectangleNode;
                    
                    // Every child rectangle is enabled; Enabled_In only switches the group.
                    bool enabled = true;
                    
                    var
                        layer = rectangle.Update(Bounds_In, __input, enabled, out VL.Skia.ILayer __Array_Value_);
                    __Array_.Add(__Array_Value_);
                    // Writes back the entry carrying the node Update returned; entries are built
                    // with a mutable context, so __With__ updates in place.
                    __ForEachIterator.Update(__ForEachContext.__With__(layer));
                }
            }
            finally
            {
                // Both commits run even when enumeration or a rectangle update throws.
                __ForEach = __ForEachIterator.Commit();
                Array_ = __Array_.Commit();
            }
            
            System.Collections.Generic.IEnumerable<VL.Skia.ILayer> Array = default(System.Collections.Generic.IEnumerable<VL.Skia.ILayer>);
            Array = Array_;
            VL.Skia.ILayer Group_Out;
            // The group combines the layers under Enabled_In, and its layer becomes Output_Out.
            _VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g Group_Spectral_ = _Group_Spectral.Update(Array, Enabled_In, out Group_Out);
            Output_Out = Group_Out;
            
            // The committed manager, the updated group and the new spread go through __With__,
            // which may return a copy.
            return __With__(Group_Spectral_, __ForEach, Array_);
        }
        
        [VL.Core.CompilerServices.CreateDefaultAttribute]
        public static Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr CreateDefault()
        {
            return new Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr(VL.Core.NodeContext.Default, VL.Core.VLObject.NewIdentity(), _VL_Skia_.Graphics.Skia.Group_Spectral_R3dTESX62CMMHp8R1KPp2g.CreateDefault(), VL.Lib.Runtime.ImmutableLifetimeManager<BoundsEntry>.Default, _VL_Collections_.Collections.Spread._Operations_.CreateDefault<VL.Skia.ILayer>());
        }

        /// <summary>
        /// Runs the node once with the default rectangle, the default paint sequence and Enabled
        /// set to true, discarding the output layer.
        /// </summary>
        public static Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr __RunRectangle_Multistyle(Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr Input_In)
        {
            global::Xenko.Core.Mathematics.RectangleF Bounds = __Bounds3;
            System.Collections.Generic.IEnumerable<VL.Skia.VaryingSKPaint> Paint = _VL_Collections_.Collections.Sequence._Operations_.CreateDefault<VL.Skia.VaryingSKPaint>();
            bool Enabled = true;
            Rectangle_Multistyle_HmbGMfwJpwyNRdOvpARimr Result_Out;
            VL.Skia.ILayer Output_Out;
            Result_Out = Input_In.Update(Bounds, Paint, Enabled, out Output_Out);
            return Result_Out;
        }
        
        void System.IDisposable.Dispose()
        {
            // The per-paint entries are disposed through SafeDispose.
            VL.Core.CompilationHelper.SafeDispose(BoundsEntries);
        }
        
        /// <summary>
        /// Default rectangle shared by every __RunRectangle_Multistyle call because it is static.
        /// </summary>
        private static Xenko.Core.Mathematics.RectangleF __Bounds3 = @_CoreLibBasics_._2D.Rectangle._Operations_.CreateDefault();

        /// <summary>
        /// Holds the rectangle node for one paint between Update calls.
        /// </summary>
        [System.Serializable]
        [VL.Core.ElementAttribute(TracingId = 6222)]
        public class BoundsEntry : VL.Core.VLObject
        {
            [VL.Core.ElementAttribute(TracingId = 6238, PersistentId = "TU9g84KQZHMMSZQKf5Hr7E", IsManaged = true, IsAutoGenerated = true)]
            public _VL_Skia_.Graphics.Skia.Layers.Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb RectangleNode;
            
            /// <summary>
            /// The base context has its immutable flag cleared, which is the flag __With__ checks,
            /// so an entry made here is updated in place rather than copied.
            /// </summary>
            public BoundsEntry(VL.Core.NodeContext context, uint identity, _VL_Skia_.Graphics.Skia.Layers.Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb RectangleNode) : base(context.WithIsImmutable(false), identity)
            {
                this.RectangleNode = RectangleNode;
            }
            
            public BoundsEntry __With__(_VL_Skia_.Graphics.Skia.Layers.Rectangle_Bounds_E6ivDQnMS0bN4nb4b4P4xb RectangleNode)
            {
                if (Context.IsImmutable)
                {
                    return ((object)RectangleNode != (object)this.RectangleNode ? new BoundsEntry(Context, Identity, RectangleNode) : this);
                }
                else
                {
                    this.RectangleNode = RectangleNode;
                    return this;
                }
            }
        }
    }
}
