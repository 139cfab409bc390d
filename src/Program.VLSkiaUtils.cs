/*
 * Entry point that builds a Windows Forms host around the application type and runs it, disposing
 * the host once Run returns.
 */
using System;
using VL.App.WindowsForms;
using VL.Core;

internal sealed class Program
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the main thread.
    /// </summary>
    [STAThread]
    public static void Main()
    {
        using (var app = new WindowsFormsAppHost<_VL_Skia_Utils_.Graphics.Skia.Utils.VL_Skia_UtilsApplication_TZ6lzElx0k5NjMSHBKjvJR>(context => _VL_Skia_Utils_.Graphics.Skia.Utils.VL_Skia_UtilsApplication_TZ6lzElx0k5NjMSHBKjvJR.Create(context), _VL_Skia_Utils_.Graphics.Skia.Utils.VL_Skia_UtilsApplication_TZ6lzElx0k5NjMSHBKjvJR.__RunVL_Skia_UtilsApplication))
        {
            app.Run();
        }
    }

}
