namespace _Tilda_Core_.VL.Tilda
{
    /// <summary>
    /// Marks a clip that has its own editor (EnvelopeClip_R); RenderClipEditor casts to it to
    /// decide whether to open one. No members are called on it.
    /// </summary>
    public interface IEditable_I : global::VL.Core.IVLObject
    {
    }
}
