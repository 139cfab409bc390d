/*
 * Builds a SyncTCSettingsSerializer_C under a fixed sub-context of the default node context and
 * registers it with the given factory as the serializer for SyncTCSettings_C.
 */
using System;
using VL.Core;
using System.Runtime.CompilerServices;


namespace _Tilda_SyncTC_.Main
{
    [System.Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 147u)]
    public static class _Operations_
    {
        public static void RegisterServices(IVLFactory Factory_In)
        {
            var __ch_row1_0exp132 = NodeContext.Default.CreateSubContext(5138u);

            var __SyncTCSettingsSerializer_C_Create_result1302 = SyncTCSettingsSerializer_C.Create(
            __ch_row1_0exp132);



            var __ch_row1_3_1exp98 = VL.Core.Serialization.RegisterSerializer<SyncTCSettings_C,SyncTCSettingsSerializer_C>(
			   Factory_In, __SyncTCSettingsSerializer_C_Create_result1302);
        }
    }
}
