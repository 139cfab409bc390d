// Stand-in for the Elementa library's assembly initializer (_Elementa_): registers the Elementa node
// types that this stand-in provides with the factory.
using VL.Core;
using VL.Core.CompilerServices;

namespace _Elementa_
{
    public sealed class RFpVcPNN2izOKCgwQWWU6QInitializer : AssemblyInitializer<RFpVcPNN2izOKCgwQWWU6QInitializer>
    {
        protected override void RegisterServices(IVLFactory factory)
        {
            factory.RegisterType(typeof(_Elementa_Core_.Elementa.ToSkiaLayer_NWqgyuhQQTlP7ceJFFotDZ), "ToSkiaLayer", "Elementa", default);
            factory.RegisterType(typeof(_Elementa_Core_.Elementa.Core.Layout.StackX_Spectral_JrG9tXJt7u2PvkqTQl8ivy), "StackX (Spectral)", "Elementa.Core.Layout", default);
            factory.RegisterType(typeof(_Elementa_Core_.Elementa.Core.Layout.StackY_Spectral_C), "StackY (Spectral)", "Elementa.Core.Layout", default);
            factory.RegisterType(typeof(_Elementa_Core_.Elementa.Core.Layout.Group_C), "Group", "Elementa.Core.Layout", default);
            factory.RegisterType(typeof(_Elementa_Core_.Elementa.Core.Style.DefaultStyleCatalog_C), "DefaultStyleCatalog", "Elementa.Core.Style", default);
            factory.RegisterType(typeof(_Elementa_Core_.Elementa.Core.Style.AddDescriptorToCatalog_NMXIpzzfv3hOLfWLRTSktL), "AddDescriptorToCatalog", "Elementa.Core.Style", default);
            factory.RegisterType(typeof(_Elementa_Core_.Elementa.Core.Style.SetStyleSheet_JKmlIxYW7JDLzUbtio7PKX), "SetStyleSheet", "Elementa.Core.Style", default);
            factory.RegisterType(typeof(_Elementa_Widgets_Bang_.Elementa.Widgets.Bang_C), "Bang", "Elementa.Widgets", default);
            factory.RegisterType(typeof(_Elementa_Widgets_Toggle_.Elementa.Widgets.Toggle_C), "Toggle", "Elementa.Widgets", default);
            factory.RegisterType(typeof(_Elementa_Widgets_Value_.Elementa.Widgets.Value_C), "Value", "Elementa.Widgets", default);
            factory.RegisterType(typeof(_Elementa_Widgets_Label_.Elementa.Widgets.Label_B8Zp6x6JOPyMw2Jx2sNO8v), "Label", "Elementa.Widgets", default);
            factory.RegisterType(typeof(_Elementa_Widgets_StylableObject_.Elementa.Widgets.StyleableText_KxAZvl6nkPQPrQ30dgnlHN), "StyleableText", "Elementa.Widgets", default);
        }
    }
}
