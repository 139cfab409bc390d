/// <summary>
/// Entry point of the application
/// </summary>
internal sealed class Program
{
    /// <summary>
    /// Windows Forms requires a single-threaded apartment main thread; without this attribute the
    /// window host's UI and COM calls can fail.
    /// </summary>
    [global::System.STAThreadAttribute()]
    public static void Main()
    {
        // Run a WindowsFormsAppHost with your created application in a single STA thread
        using (var appHost = new VL.App.WindowsForms.WindowsFormsAppHost<_Tilda_Core_.VL.Tilda.Tilda_CoreApplication_Pu817ClDAhPOqvF24GR8Eh>(c => _Tilda_Core_.VL.Tilda.Tilda_CoreApplication_Pu817ClDAhPOqvF24GR8Eh.Create(c), s => _Tilda_Core_.VL.Tilda.Tilda_CoreApplication_Pu817ClDAhPOqvF24GR8Eh.__RunTilda_CoreApplication(s)))
            appHost.Run();
    }
}
