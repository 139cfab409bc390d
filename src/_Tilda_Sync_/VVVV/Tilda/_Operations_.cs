/*
 * Registers two serializers with the factory it is given: ClipSerializer_C for IClip_I values and
 * SyncRedisSerializer_C for SyncRedis_C values. Each serializer is created with its own
 * sub-context of NodeContext.Default, using ids 1898u and 1899u.
 */
using System;
using System.Collections.Immutable;
using System.Dynamic;
using System.IO;
using System.Runtime.CompilerServices;
using VL.Core;
using VL.Lib.Animation;
using VL.Lib.Collections;
using Xenko.Core.Mathematics;

namespace _Tilda_Sync_.VVVV.Tilda
{
    #pragma warning disable 1591

    [Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 186u)]
    public static class _Operations_
    {
        public static void RegisterServices(global::VL.Core.IVLFactory Factory_In)
        {
            global::VL.Core.NodeContext null_In;
            // This sub-context id differs from the 1899u used for the SyncRedis_C serializer, so
            // the two serializers do not share a context.
            null_In = global::VL.Core.NodeContext.Default.CreateSubContext(1898u);
            _Tilda_Sync_.VL.Tilda.ClipSerializer_C constructor;
            constructor = _Tilda_Sync_.VL.Tilda.ClipSerializer_C.Create(null_In);
            global::VL.Core.IVLFactory RegisterSerializer__SerializerRuntime_ClipSerializer_C__Out2;
            // Binds IClip_I values to this ClipSerializer_C instance in the given factory.
            RegisterSerializer__SerializerRuntime_ClipSerializer_C__Out2 = global::VL.Core.Serialization.RegisterSerializer<_Tilda_Core_.VL.Tilda.IClip_I, _Tilda_Sync_.VL.Tilda.ClipSerializer_C>(Factory_In, constructor);
            // TimelineSync saves its SyncRedis_C settings through Persistent, which needs this serializer.
            global::VL.Core.Serialization.RegisterSerializer<SyncRedis_C, SyncRedisSerializer_C>(Factory_In, SyncRedisSerializer_C.Create(global::VL.Core.NodeContext.Default.CreateSubContext(1899u)));
        }
    }
}
