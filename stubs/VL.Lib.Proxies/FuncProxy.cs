// Stand-in for VL.Lib.Proxies.FuncProxy<T>: a function value (callers only name the type).
using System;

namespace VL.Lib.Proxies
{
    public class FuncProxy<T>
    {
        public FuncProxy(Func<T> func)
        {
            Func = func;
        }

        public Func<T> Func { get; }
        public T Invoke() => Func();
    }
}
