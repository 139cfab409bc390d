/*
 * Converts a SyncRedis_C to serialized content and back, keeping only its PullPushOnConnect flag.
 * Serialize_ splits the value and writes that boolean under the key held in the static slot field.
 * Deserialize_ reads the boolean under the same key and builds a fresh SyncRedis_C from it. The
 * two ISerializer methods hand off to these and return only their out values. The serializer holds
 * no state of its own, so every method returns the same instance.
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
    [global::VL.Core.ElementAttribute(TracingId = 22900u, PersistentId = "DMsF7bDrDrbLNBHZY4G6Zf")]
    public class SyncRedisSerializer_C : global::VL.Core.VLObject, global::VL.Core.ISerializer<Tilda.SyncRedis_C>
    {
        /// <summary>
        /// The context is switched to mutable before the base constructor stores it, so instances
        /// are never marked immutable even when created from an immutable context.
        /// </summary>
        public SyncRedisSerializer_C(global::VL.Core.NodeContext context, uint identity)
         : 
            base(context.WithIsImmutable(false), identity)
        {
        }

        /// <summary>
        /// Both branches return this, so __With__ never produces a copy whatever the context says.
        /// </summary>
        public SyncRedisSerializer_C __With__()
        {
            if (this.Context.IsImmutable)
            {
                return this;
            }
            else
            {
                return this;
            }
        }

        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static _Tilda_Sync_.VVVV.Tilda.SyncRedisSerializer_C Create(global::VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when the stack is nearly exhausted,
            // before any instance is allocated.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new _Tilda_Sync_.VVVV.Tilda.SyncRedisSerializer_C(Node_Context, global::VL.Core.VLObject.NewIdentity());
        }

        // Update method
        public SyncRedisSerializer_C Update()
        {
            return this;
        }

        // Deserialize method
        public SyncRedisSerializer_C Deserialize_(global::VL.Core.SerializationContext Context_In, object Content_In, System.Type Type_In, out Tilda.SyncRedis_C Result_Out)
        {
            string PinID__BtONDYFzRIdOcK1KZjgXcT__;
            // Serialize_ and Deserialize_ both take the key from this one static field, so a
            // boolean written by one is found by the other.
            PinID__BtONDYFzRIdOcK1KZjgXcT__ = __slot_BtONDYFzRIdOcK1KZjgXcT;
            bool PullPushOnConnect_Out;
            PullPushOnConnect_Out = global::VL.Core.Serialization.Deserialize<System.Boolean>(Context_In, Content_In, PinID__BtONDYFzRIdOcK1KZjgXcT__);
            global::VL.Core.NodeContext nodeContext;
            // Each call makes a new sub-context and a new SyncRedis_C, so deserializing the same
            // content twice yields two distinct instances.
            nodeContext = Context.CreateSubContext(23026u);
            Tilda.SyncRedis_C local_Instance;
            // Only the flag comes from the content; every other setting of the result is whatever
            // Create gives by default.
            local_Instance = Tilda.SyncRedis_C.Create(nodeContext, PullPushOnConnect_Out);
            Result_Out = local_Instance;
            return this;
        }

        // Serialize method
        public SyncRedisSerializer_C Serialize_(global::VL.Core.SerializationContext Context_In, Tilda.SyncRedis_C Value_In, out object Result_Out)
        {
            Tilda.SyncRedis_C Value_Input_2_Out;
            System.Boolean PullPushOnConnect_Input_8_Out;
            // Split yields three outputs, but only the flag is written; the other two outputs are
            // dropped and are not restored by Deserialize_.
            Value_Input_2_Out = Value_In.Split(out PullPushOnConnect_Input_8_Out, out var Reconnect_X003F__Input_0003_Out, out var ReceiveChannels_Input_0004_Out);
            object local_Content;
            string PinID__BtONDYFzRIdOcK1KZjgXcT__;
            PinID__BtONDYFzRIdOcK1KZjgXcT__ = __slot_BtONDYFzRIdOcK1KZjgXcT;
            bool SerializeDefaultValue_U00f8_;
            SerializeDefaultValue_U00f8_ = false;
            // For example, a value whose flag is true becomes a boolean stored under the
            // "PullPushOnConnect" key, and Deserialize_ turns that back into an instance created
            // with true.
            local_Content = global::VL.Core.Serialization.Serialize<System.Boolean>(Context_In, PinID__BtONDYFzRIdOcK1KZjgXcT__, PullPushOnConnect_Input_8_Out, SerializeDefaultValue_U00f8_);
            Result_Out = local_Content;
            return this;
        }

        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static _Tilda_Sync_.VVVV.Tilda.SyncRedisSerializer_C CreateDefault()
        {
            // Unlike Create, this uses NodeContext.Default and skips the execution stack check.
            return new SyncRedisSerializer_C(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity());
        }

        /// <summary>
        /// Calls Update, then Deserialize_ with a default context, default content and no type,
        /// then Serialize_ on SyncRedis_C.CreateDefault(). Both produced values are discarded, and
        /// the instance returned is the input itself.
        /// </summary>
        public static SyncRedisSerializer_C __RunSyncRedisSerializer(SyncRedisSerializer_C Input_In)
        {
            SyncRedisSerializer_C Instance_Out;
            Instance_Out = Input_In.Update();
            global::VL.Core.SerializationContext null_In;
            null_In = default;
            object default_In3_In;
            default_In3_In = _CoreLibBasics_.Primitive.Object.Advanced._Operations_.CreateDefault();
            System.Type null_Type_In2_In;
            null_Type_In2_In = default;
            Tilda.SyncRedis_C Default_Out;
            _Tilda_Sync_.VVVV.Tilda.SyncRedisSerializer_C constructor;
            constructor = Instance_Out.Deserialize_(null_In, default_In3_In, null_Type_In2_In, out Default_Out);
            global::VL.Core.SerializationContext null_In2_In;
            null_In2_In = default;
            Tilda.SyncRedis_C Default_In5_In;
            Default_In5_In = Tilda.SyncRedis_C.CreateDefault();
            object default_In5_Out;
            _Tilda_Sync_.VVVV.Tilda.SyncRedisSerializer_C Instance_Out2;
            Instance_Out2 = constructor.Serialize_(null_In2_In, Default_In5_In, out default_In5_Out);
            return Instance_Out2;
        }

        /// <summary>
        /// Serialize_ returns this, so only its out value is passed back to the caller.
        /// </summary>
        object global::VL.Core.ISerializer<Tilda.SyncRedis_C>.Serialize(global::VL.Core.SerializationContext context, Tilda.SyncRedis_C value)
        {
            _Tilda_Sync_.VVVV.Tilda.SyncRedisSerializer_C constructor;
            object result;
            constructor = Serialize_(context, value, out result);
            return result;
        }

        /// <summary>
        /// Returns the instance built by Deserialize_; the serializer it returns is ignored.
        /// </summary>
        Tilda.SyncRedis_C global::VL.Core.ISerializer<Tilda.SyncRedis_C>.Deserialize(global::VL.Core.SerializationContext context, object content, System.Type type)
        {
            _Tilda_Sync_.VVVV.Tilda.SyncRedisSerializer_C constructor;
            Tilda.SyncRedis_C result;
            constructor = Deserialize_(context, content, type, out result);
            return result;
        }

        [global::VL.Core.ElementAttribute(TracingId = 23021u, PersistentId = "BtONDYFzRIdOcK1KZjgXcT")]
        public static string __slot_BtONDYFzRIdOcK1KZjgXcT = "PullPushOnConnect";
    }
}
