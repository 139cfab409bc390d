/*
 * Registers services with a factory: first the initializers of the two libraries this assembly
 * builds on, then this assembly's own two types under their display names and category.
 */
namespace _VL_Skia_Utils_
{
    public sealed class SkiaUtilsInitializer : VL.Core.CompilerServices.AssemblyInitializer<SkiaUtilsInitializer>
    {
        ///<summary>Called by vvvv to register the exposed services</summary>
        ///<param name="factory">The factory to use for registering services</param>
        protected sealed override void RegisterServices(VL.Core.IVLFactory factory)
        {
            // Dependencies are initialized through their shared Default instances before this
            // assembly's own types are registered.
            VL.Core.CompilerServices.AssemblyInitializer<_VL_CoreLib_.LMFQrbYrtQvO4pn4vSywS3Initializer>.Default.Init(factory);
            VL.Core.CompilerServices.AssemblyInitializer<_VL_Skia_.TTuiw20kKkCQVOiomg84XZInitializer>.Default.Init(factory);

            // Each type is registered with a display name and the category Graphics.Skia.Utils,
            // and the trailing type argument is null.
            factory.RegisterType(typeof(Graphics.Skia.Utils.VSync_MPC2hDpGifCOc6YsAoB4VJ), "VSync", "Graphics.Skia.Utils", (global::System.Type)null);
            factory.RegisterType(typeof(Graphics.Skia.Utils.VL_Skia_UtilsApplication_TZ6lzElx0k5NjMSHBKjvJR), "VL.Skia.UtilsApplication", "Graphics.Skia.Utils", (global::System.Type)null);
        }
    }
}
