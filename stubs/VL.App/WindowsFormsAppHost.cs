// Stand-in for VL.App's WindowsFormsAppHost<T>: the host program that runs a generated application.
// Run() calls every assembly initializer of the program with one factory, creates the application with
// a root NodeContext, steps it about 60 times a second on the WinForms UI thread and returns when the
// last window closes (at once if none was ever opened).
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VL.Core;
using VL.Core.CompilerServices;

namespace VL.App.WindowsForms
{
    public sealed class WindowsFormsAppHost<T> : IDisposable
    {
        readonly Func<NodeContext, T> create;
        readonly Func<T, T> step;
        T app;

        public WindowsFormsAppHost(Func<NodeContext, T> create, Func<T, T> step)
        {
            this.create = create;
            this.step = step;
        }

        public VLFactory Factory { get; } = new VLFactory();

        public void Run()
        {
            Init(Assembly.GetEntryAssembly() ?? typeof(T).Assembly, Factory);
            app = create(new NodeContext(new uint[0], false));
            using (var timer = new Timer { Interval = 16 })
            {
                timer.Tick += (s, e) =>
                {
                    app = step(app);
                    if (Application.OpenForms.Count == 0)
                    {
                        timer.Stop();
                        Application.ExitThread();
                    }
                };
                timer.Start();
                Application.Run();
            }
        }

        /// <summary>Calls the Init of every AssemblyInitializer that the assembly holds.</summary>
        public static void Init(Assembly assembly, IVLFactory factory)
        {
            foreach (var type in assembly.GetTypes().Where(t => !t.IsAbstract && typeof(AssemblyInitializer).IsAssignableFrom(t)))
            {
                var field = type.BaseType.GetField("Default", BindingFlags.Public | BindingFlags.Static);
                ((AssemblyInitializer)field.GetValue(null)).Init(factory);
            }
        }

        public void Dispose() => CompilationHelper.SafeDispose(app);
    }
}
