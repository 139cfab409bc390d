/*
 * Registers this assembly's node types with a VL factory when its assembly initializer runs.
 * RegisterServices first initializes two dependency assemblies through their own default
 * initializers. It then registers each local node type under a display name and the category
 * "VVVV.Tilda", except Throttle, which goes under "Reactive". Finally it hands the same factory to
 * _Tilda_Sync_'s _Operations_ class.
 */
using VL.Core;
using System.Collections.Immutable;
namespace _Tilda_vvvv_
{
    public sealed class Otb5JmblH0JPwH2dgD0qnLInitializer : VL.Core.CompilerServices.AssemblyInitializer<Otb5JmblH0JPwH2dgD0qnLInitializer>
    {
        protected sealed override void RegisterServices(VL.Core.IVLFactory factory)
        {
            // Both dependency initializers get the same factory before any local type is
            // registered, so their registrations come before this assembly's.
            VL.Core.CompilerServices.AssemblyInitializer<_VL_CoreLib_.LMFQrbYrtQvO4pn4vSywS3Initializer>.Default.Init(factory);
            VL.Core.CompilerServices.AssemblyInitializer<_Tilda_Core_.Crwt2kreE1lQNWC9cnMHzcInitializer>.Default.Init(factory);
            // Each call passes the type, the name it is listed under, its category, and null as
            // the final argument.
            factory.RegisterType(typeof(VVVV.Tilda.GetForwardClips_BBC8VRUqXP8PSzIugwl4gh), "GetForwardClips", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.ChangeCategoryForSelectedClips_CFNsZ40Om4KORGH1W3yizn), "ChangeCategoryForSelectedClips", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.GetAccumulatedStacks_Lcg82ArrPqFOOoMbNBwXSR), "GetAccumulatedStacks", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.GetClipsByName_S798NweVgmeQZWxBebxR2g), "GetClipsByName", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.GetClipsByCategory_HPRMFHL9oWxNLiS8gXncd9), "GetClipsByCategory", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.CalculateFade_R73rirqxAnZNbcXocL06ny), "CalculateFade", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.TildaNode), "Tilda", "VVVV.Tilda", null);
            // typeof with empty angle brackets gives the open generic definition, so Throttle is
            // registered without a fixed type argument.
            factory.RegisterType(typeof(_Tilda_vvvv_.Reactive.Advanced.Throttle_UvSZXq7iR3QLRZ6MSYP9hk<>), "Throttle", "Reactive", null);
            factory.RegisterType(typeof(VVVV.Tilda.Renderer_I5ElhOKbFiyNOyn4m3xE5o), "Renderer", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.GoToClip), "GoToClip", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.TimeController_PZxflH9HdWLM01CXrHCVWj), "TimeController", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.SetVariable_RSfuAGZxZr5NhX76iV91BG), "SetVariable", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.StopOnStopClip_Eos0tIuUbqqPr6uDFD6TF8), "StopOnStopClip", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.GetEnvelope_TIpk7JsEmOQPsGLGywO93W), "GetEnvelope", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.GetSetKeyframe_Cc2QwPER5KaNbOfTlGuIgF), "GetSetKeyframe", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.ResolveFrames_VspwU2O3SXLMpnWchB3XFf), "ResolveFrames", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.StackClipsPlayback_QPowdld5t1SQM2pI6ICNWM), "StackClipsPlayback", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.GetClipsByRegex_CWO3aSu9N3IMQ2gqw90Iuw), "GetClipsByRegex", "VVVV.Tilda", null);
            factory.RegisterType(typeof(VVVV.Tilda.GetKeyframeClipValue_VdzVLGHayaNN6BYMcG0uah), "GetKeyframeClipValue", "VVVV.Tilda", null);
            // The application class that Program.cs hosts is registered here too, under the name
            // Tilda.vvvvApplication.
            factory.RegisterType(typeof(VVVV.Tilda.Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh), "Tilda.vvvvApplication", "VVVV.Tilda", null);
            // The factory is passed on last, so any registrations made there follow all of the
            // ones above.
            global::_Tilda_Sync_.VVVV.Tilda._Operations_.RegisterServices(factory);
        }
    }
}
