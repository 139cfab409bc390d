// Stand-in for the AutomataUI library's assembly initializer (_Tilda_AutomataUI_). The project only
// runs this initializer and uses nothing else from that library, so it registers nothing.
using VL.Core;
using VL.Core.CompilerServices;

namespace _Tilda_AutomataUI_
{
    public sealed class Nshzkczms0FMidXuLNrnqIInitializer : AssemblyInitializer<Nshzkczms0FMidXuLNrnqIInitializer>
    {
        protected override void RegisterServices(IVLFactory factory)
        {
        }
    }
}
