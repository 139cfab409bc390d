/// <summary>
/// Starts the program by giving a Windows Forms host one delegate that creates the application from
/// a node context and one that runs it.
/// </summary>
internal sealed class Program
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment on its UI thread.
    /// </summary>
    [System.STAThreadAttribute()]
    public static void Main()
    {
        using (var host = new VL.App.WindowsForms.WindowsFormsAppHost<_Tilda_vvvv_.VVVV.Tilda.Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh>(
            (VL.Core.NodeContext c) => _Tilda_vvvv_.VVVV.Tilda.Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh.Create(c),
            (_Tilda_vvvv_.VVVV.Tilda.Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh s) => _Tilda_vvvv_.VVVV.Tilda.Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh.__RunTilda_vvvvApplication(s)))
        {
            host.Run();
        }
    }
}
