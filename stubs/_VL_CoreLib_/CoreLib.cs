// Stand-in for the generated VL.CoreLib library (_VL_CoreLib_, _VL_CoreLib_Experimental_): its
// assembly initializer (registers the core library's node types that the project uses) and the
// factory of the stateful TryCatch region.
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Control;

namespace _VL_CoreLib_
{
    public sealed class LMFQrbYrtQvO4pn4vSywS3Initializer : AssemblyInitializer<LMFQrbYrtQvO4pn4vSywS3Initializer>
    {
        protected override void RegisterServices(IVLFactory factory)
        {
            factory.RegisterType(typeof(global::_VL_Collections_.Collections.Spread.LinearSpread_UXyN8H5ad7xPndIfMqu94V), "LinearSpread", "Collections.Spread", null);
            factory.RegisterType(typeof(global::_VL_Collections_.Collections.Spread.Queue_Dsg6LDbSTKKNmL4xybMFXh<>), "Queue", "Collections.Spread", null);
            factory.RegisterType(typeof(global::_VL_Reactive_.Reactive.Merge_LnnZZkStd9UPhJSxj0GRf7<>), "Merge", "Reactive", null);
            factory.RegisterType(typeof(global::_VL_Xml_.System.XML.XmlReaderNode), "XmlReader", "System.XML", null);
            factory.RegisterType(typeof(global::_VL_Xml_.System.XML.XMLWriter_K3RuV8m5vRVMCM7TAI7w2R), "XMLWriter", "System.XML", null);
            factory.RegisterType(typeof(global::_System_Serialization_.System.Serialization.Persistent_Ordux5u8MUjPFUJ6OrYaW1), "Persistent", "System.Serialization", null);
            factory.RegisterType(typeof(global::VL.CoreLib.vl.Text.RegularExpressions.IsMatch_No3CCkpgB8zO94DQbGm6O4), "IsMatch", "Text.RegularExpressions", null);
        }
    }
}

namespace _VL_CoreLib_Experimental_.Control.TryCatch.Experimental
{
    public static class _Operations_
    {
        public static TryCatchStateful<TState> Create<TState>(NodeContext nodeContext) => new TryCatchStateful<TState>();
    }
}
