// Stand-in for VL.Lib.Experimental.StaticPatches<T>: one shared instance per type. Until one is
// set, the type's own default (its static CreateDefault()) is made on first read.
using System;
using System.Reflection;

namespace VL.Lib.Experimental
{
    public static class StaticPatches<T>
    {
        static T singleton;
        static bool hasValue;

        public static T Singleton
        {
            get
            {
                if (!hasValue)
                {
                    var createDefault = typeof(T).GetMethod("CreateDefault", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
                    singleton = createDefault != null && !createDefault.IsGenericMethodDefinition
                        ? (T)createDefault.Invoke(null, null)
                        : default(T);
                    hasValue = true;
                }
                return singleton;
            }
            set
            {
                singleton = value;
                hasValue = true;
            }
        }
    }
}
