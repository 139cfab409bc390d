/*
 * Starts the program in a Windows Forms host, giving it a factory that creates the sellavex
 * application and a delegate that steps it through its run method; the host is disposed whether
 * Run returns or throws.
 */
using System;
using VL.Core;

internal sealed class Program
{
    [STAThread]
    public static void Main()
    {
        var appHost = new VL.App.WindowsForms.WindowsFormsAppHost<_Lorrafen_sellavex_.sellavex.Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT>(
            (context) => _Lorrafen_sellavex_.sellavex.Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT.Create(context),
            (s) => _Lorrafen_sellavex_.sellavex.Lorrafen_sellavexApplication_CIYzoHIDLdVNpXPD6kiXrT.__RunLorrafen_sellavexApplication(s));
        try
        {
            appHost.Run();
        }
        finally
        {
            (appHost as IDisposable)?.Dispose();
        }
    }
}
