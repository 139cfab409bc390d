// Stand-in for the VL editing framework's assembly initializer (_VL_EditingFramework_): registers the
// editor nodes of _VL_Editors_ with the factory.
using VL.Core;
using VL.Core.CompilerServices;

namespace _VL_EditingFramework_
{
    public sealed class Tbxvcw7pDmdQapVBYd69LtInitializer : AssemblyInitializer<Tbxvcw7pDmdQapVBYd69LtInitializer>
    {
        protected override void RegisterServices(IVLFactory factory)
        {
            factory.RegisterType(typeof(global::_VL_Editors_.Editors._2D.BezierEditor_JSuW2sbD6X1MDCPp1QdsHz), "BezierEditor", "Editors.2D", default);
            factory.RegisterType(typeof(global::_VL_Editors_.Editors.Advanced.BezierEditorControls_BkvtkbxYthfP1wcZBRpDLX), "BezierEditorControls", "Editors.Advanced", default);
            factory.RegisterType(typeof(global::_VL_Editors_.Editors.Advanced.PointEditorControls_CfmJZxw2ZgxMXLlIxJ3jzg), "PointEditorControls", "Editors.Advanced", default);
            factory.RegisterType(typeof(global::_VL_Editors_.Editors._3D.Advanced.GizmoControls_FwMKMU2m58nOMS2ThuJF65), "GizmoControls", "Editors.3D.Advanced", default);
        }
    }
}
