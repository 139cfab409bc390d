// Stand-in for VL.Lib.Basics.Resources.Image (callers only name the type, as the alias IMAGE).
namespace VL.Lib.Basics.Resources
{
    /// <summary>An image: its pixel size.</summary>
    public class Image
    {
        public Image(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
    }
}
