/*
 * Declares the contract for a clip object in VL that carries a name, a Guid, a Y position, a start
 * frame, a duration, fade-in and fade-out lengths, a variable, a category, an in point and a
 * source duration. Every member returns an IClip_I, so calls can be chained, and getters hand
 * their value back through an out parameter.
 */
using System;

namespace _Tilda_Core_.VL.Tilda
{
    [global::VL.Core.ElementAttribute(PersistentId = "Tyd8fWQE3viLCMgd4law2o", TracingId = 17979u)]
    public interface IClip_I : global::VL.Core.IVLObject
    {
        /// <summary>
        /// Takes the same eleven values, in the same order, that Split hands back, so a clip's
        /// state can be taken apart with Split and passed back into Create.
        /// </summary>
        IClip_I Create(global::VL.Core.NodeContext Node_Context, string Name_In, System.Guid GUID_In, int Y_In, int Startframe_In, int Duration_In, int FadeIn_In, int FadeOut_In, string Variable_In, string Category_In, int InPoint_In, int SourceDuration_In);

        IClip_I Update();

        IClip_I Split(out string Name_Out, out System.Guid GUID_Out, out int Y_Out, out int Startframe_Out, out int Duration_Out, out int FadeIn_Out, out int FadeOut_Out, out string Variable_Out, out string Category_Out, out int InPoint_Out, out int SourceDuration_Out);

        IClip_I SetOrder();
        IClip_I FadeValues();
        IClip_I SetStartframe(int Startframe_In);
        IClip_I SetYPos(int Y_In);
        IClip_I SetDuration(int Duration_In);
        IClip_I GetGUID(out System.Guid GUID_Out);
        IClip_I GetName(out string Name_Out);
        IClip_I SetFadeIn(int FadeIn_In);
        IClip_I SetFadeOut(int FadeOut_In);
        IClip_I SetVariable(string Variable_In);
        IClip_I SetName(string Name_In);
        IClip_I GetFadeOut(out int FadeOut_Out);
        IClip_I GetFadeIn(out int FadeIn_Out);
        IClip_I SetCategory(string Category_In);
        IClip_I GetCategory(out string Category_Out);
        IClip_I SetInPoint(int InPoint_In);
        IClip_I SetSourceDuration(int SourceDuration_In);
        IClip_I GetInPoint(out int InPoint_Out);
        IClip_I GetSourceDuration(out int SourceDuration_Out);
        IClip_I SetGUID(System.Guid GUID_In);

        IClip_I GetDelegate();
    }
}
