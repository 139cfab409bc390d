/*
 * Runs, once per frame, a connection between a Tilda timeline and a TClient. Update builds a
 * host:port connection string and starts TClient.Connect on an async task when the Connect edge
 * detector or a plugin connect flag fires. It then feeds an edge of that task's state into a
 * streams node and on into a timeline node that pushes or pulls the timeline. A SyncRedis_C plugin
 * object supplies two spreads of int observables; each spread is read through per-index HoldLatest
 * loops kept in SubscriptionRegion and ReconnectRegion state, giving connect/disconnect and
 * pull/push flags. The plugin is also handed to a persistence node, triggered when its flag
 * changes or the file goes missing. Create must build the instance first, and each Update returns
 * the instance from __With__, which the caller has to keep for the next frame.
 */
namespace _Tilda_Sync_.VVVV.Tilda
{
    /// <summary>
    /// Holds every per-frame part of the sync as public fields. Update reads them, runs them in a
    /// fixed order and writes the results back through __With__.
    /// </summary>
    [System.Serializable]
    [global::VL.Core.ElementAttribute(TracingId = 198U, PersistentId = "F2AhJLfXl6IPqpF37V3BdL")]
    public class TimelineSync : global::VL.Core.VLObject, System.IDisposable
    {
        /// <summary>
        /// Stores each part as given, with no checks. Create and CreateDefault are the callers
        /// here, and the parameter order matches __With__ and the final return of Update.
        /// </summary>
        public TimelineSync(global::VL.Core.NodeContext context, uint identity, global::VL.Lib.Reactive.AsyncTask<string> ConnectTask, global::_Tilda_Sync_.VL.Tilda.Streams_VqFCvccMIjRNcf12EISOLe StreamsNode, global::_CoreLibBasics_.Control.OnOpenControl OpenHandler, global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr DisconnectEdge, global::VL.Lib.Reactive.Sampler<string> StatusSampler, global::_System_Serialization_.System.Serialization.Persistent_Ordux5u8MUjPFUJ6OrYaW1 PersistentPlugin, bool ReadyFlag, bool ConnectSignal, global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr ConnectEdge, global::_CoreLibBasics_.Control.SampleAndHold<global::VL.Lib.Collections.Spread<string>> StatusHold, global::_Tilda_Sync_.VL.Tilda.Timeline_ADthxMeYQG1LUhDaUCaoU5 TimelineNode, global::VL.Lib.Primitive.IfRegion.ImmutableManager<TimelineSync.ReconnectRegion> ReconnectRegionManager, global::VL.Lib.Primitive.IfRegion.ImmutableManager<TimelineSync.SubscriptionRegion> SubscriptionRegionManager, bool DisconnectSignal, global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr ConnectResultEdge, global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr MissingFileEdge, global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool> PullPushChanged, global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool> PluginFlagChanged, SyncRedis_C SyncRedis, global::Tilda.Sync.TClient TClient) : base(context, identity)
        {
            this.ConnectTask = ConnectTask;
            this.StreamsNode = StreamsNode;
            this.OpenHandler = OpenHandler;
            this.DisconnectEdge = DisconnectEdge;
            this.StatusSampler = StatusSampler;
            this.PersistentPlugin = PersistentPlugin;
            this.ReadyFlag = ReadyFlag;
            this.ConnectSignal = ConnectSignal;
            this.ConnectEdge = ConnectEdge;
            this.StatusHold = StatusHold;
            this.TimelineNode = TimelineNode;
            this.ReconnectRegionManager = ReconnectRegionManager;
            this.SubscriptionRegionManager = SubscriptionRegionManager;
            this.DisconnectSignal = DisconnectSignal;
            this.ConnectResultEdge = ConnectResultEdge;
            this.MissingFileEdge = MissingFileEdge;
            this.PullPushChanged = PullPushChanged;
            this.PluginFlagChanged = PluginFlagChanged;
            this.SyncRedis = SyncRedis;
            this.TClient = TClient;
        }
        
        /// <summary>
        /// Returns the state for the next frame. In an immutable context it builds a new
        /// TimelineSync, keeping Context and Identity, when any of the twenty arguments differs
        /// from its field under ==, and returns this when all match. Otherwise it overwrites the
        /// fields in place. Callers must use the returned object, because in the immutable case
        /// this stays as it was.
        /// </summary>
        public TimelineSync __With__(global::VL.Lib.Reactive.AsyncTask<string> ConnectTask, global::_Tilda_Sync_.VL.Tilda.Streams_VqFCvccMIjRNcf12EISOLe StreamsNode, global::_CoreLibBasics_.Control.OnOpenControl OpenHandler, global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr DisconnectEdge, global::VL.Lib.Reactive.Sampler<string> StatusSampler, global::_System_Serialization_.System.Serialization.Persistent_Ordux5u8MUjPFUJ6OrYaW1 PersistentPlugin, bool ReadyFlag, bool ConnectSignal, global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr ConnectEdge, global::_CoreLibBasics_.Control.SampleAndHold<global::VL.Lib.Collections.Spread<string>> StatusHold, global::_Tilda_Sync_.VL.Tilda.Timeline_ADthxMeYQG1LUhDaUCaoU5 TimelineNode, global::VL.Lib.Primitive.IfRegion.ImmutableManager<TimelineSync.ReconnectRegion> ReconnectRegionManager, global::VL.Lib.Primitive.IfRegion.ImmutableManager<TimelineSync.SubscriptionRegion> SubscriptionRegionManager, bool DisconnectSignal, global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr ConnectResultEdge, global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr MissingFileEdge, global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool> PullPushChanged, global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool> PluginFlagChanged, SyncRedis_C SyncRedis, global::Tilda.Sync.TClient TClient)
        {
            if (Context.IsImmutable)
                return !(
                    this.ConnectTask == ConnectTask &&
                    this.StreamsNode == StreamsNode &&
                    this.OpenHandler == OpenHandler &&
                    this.DisconnectEdge == DisconnectEdge &&
                    this.StatusSampler == StatusSampler &&
                    this.PersistentPlugin == PersistentPlugin &&
                    this.ReadyFlag == ReadyFlag &&
                    this.ConnectSignal == ConnectSignal &&
                    this.ConnectEdge == ConnectEdge &&
                    this.StatusHold == StatusHold &&
                    this.TimelineNode == TimelineNode &&
                    this.ReconnectRegionManager == ReconnectRegionManager &&
                    this.SubscriptionRegionManager == SubscriptionRegionManager &&
                    this.DisconnectSignal == DisconnectSignal &&
                    this.ConnectResultEdge == ConnectResultEdge &&
                    this.MissingFileEdge == MissingFileEdge &&
                    this.PullPushChanged == PullPushChanged &&
                    this.PluginFlagChanged == PluginFlagChanged &&
                    this.SyncRedis == SyncRedis &&
                    this.TClient == TClient) ? new TimelineSync(Context, Identity, ConnectTask, StreamsNode, OpenHandler, DisconnectEdge, StatusSampler, PersistentPlugin, ReadyFlag, ConnectSignal, ConnectEdge, StatusHold, TimelineNode, ReconnectRegionManager, SubscriptionRegionManager, DisconnectSignal, ConnectResultEdge, MissingFileEdge, PullPushChanged, PluginFlagChanged, SyncRedis, TClient) : this;
            else
            {
                // Mutable context: the same instance is updated and returned, so any other
                // reference to it sees the new values at once.
                this.ConnectTask = ConnectTask;
                this.StreamsNode = StreamsNode;
                this.OpenHandler = OpenHandler;
                this.DisconnectEdge = DisconnectEdge;
                this.StatusSampler = StatusSampler;
                this.PersistentPlugin = PersistentPlugin;
                this.ReadyFlag = ReadyFlag;
                this.ConnectSignal = ConnectSignal;
                this.ConnectEdge = ConnectEdge;
                this.StatusHold = StatusHold;
                this.TimelineNode = TimelineNode;
                this.ReconnectRegionManager = ReconnectRegionManager;
                this.SubscriptionRegionManager = SubscriptionRegionManager;
                this.DisconnectSignal = DisconnectSignal;
                this.ConnectResultEdge = ConnectResultEdge;
                this.MissingFileEdge = MissingFileEdge;
                this.PullPushChanged = PullPushChanged;
                this.PluginFlagChanged = PluginFlagChanged;
                this.SyncRedis = SyncRedis;
                this.TClient = TClient;
                return this;
            }
        }
        
        /// <summary>
        /// Async runner for TClient.Connect. Its observable of result strings feeds StatusSampler,
        /// and its bool state output feeds ConnectResultEdge.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 262U, IsManaged = true, IsAutoGenerated = true)]
        public global::VL.Lib.Reactive.AsyncTask<string> ConnectTask;
        
        /// <summary>
        /// Takes the connect-result edge, the shared client and the incoming timeline, and produces
        /// the connection flags and dictionaries that TimelineNode consumes in the same frame.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 318U, PersistentId = "ArLfHsUagbSMLuelBJocss", IsManaged = true, IsAutoGenerated = true)]
        public global::_Tilda_Sync_.VL.Tilda.Streams_VqFCvccMIjRNcf12EISOLe StreamsNode;
        
        /// <summary>
        /// Update calls it with Pulse false; its bool output masks plugin-flag changes out of the
        /// save trigger.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 1242U, PersistentId = "EYfKbtMNhujNvaaE1WE98C", IsManaged = true, IsAutoGenerated = true)]
        public global::_CoreLibBasics_.Control.OnOpenControl OpenHandler;
        
        /// <summary>
        /// Edge detector over Disconnect_In. Its first output is ORed with the plugin's disconnect
        /// flag to decide whether TClient.Disconnect runs.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 447U, PersistentId = "FdD90GA7yr0OmqEdWBDylP", IsManaged = true, IsAutoGenerated = true)]
        public global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr DisconnectEdge;
        
        /// <summary>
        /// Samples the connect task's result strings each frame, giving the latest strings and a
        /// bool that tells StatusHold whether to take them.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 430U, PersistentId = "GRN4mBkRrnRNfIFVmEGZA7", IsManaged = true, IsAutoGenerated = true)]
        public global::VL.Lib.Reactive.Sampler<string> StatusSampler;
        
        /// <summary>
        /// Handles the SyncRedis_C plugin against File_Path_In. Its ref output becomes Plugin_Out
        /// and, through __With__, the SyncRedis field for the next frame.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 555U, PersistentId = "GtfGsuegzaSLE76zqEes6k", IsManaged = true, IsAutoGenerated = true)]
        public global::_System_Serialization_.System.Serialization.Persistent_Ordux5u8MUjPFUJ6OrYaW1 PersistentPlugin;
        
        /// <summary>
        /// Receives Save_Database_In at the end of each Update.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 357U, PersistentId = "I8wyXuJuuWbLBbynJXwzP5")]
        public bool ReadyFlag;
        
        /// <summary>
        /// Holds the connect flag read at index 0 of the subscription spread in the last Update.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 416U, PersistentId = "IuI34sMLzIkQK1uUvIGr8W")]
        public bool ConnectSignal;
        
        /// <summary>
        /// Edge detector over Connect_In. Its first output, ORed with the plugin's connect flag, is
        /// the trigger handed to the connect task.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 435U, PersistentId = "KD1MqpkVDiLMAP8KrEiGUf", IsManaged = true, IsAutoGenerated = true)]
        public global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr ConnectEdge;
        
        /// <summary>
        /// Keeps the last taken status spread, so OnConnectionStatus_Out keeps its value on frames
        /// where the sampler brings nothing new. Starts from the empty InitialStatus.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 426U, PersistentId = "MGFY8VtJsXaLVdDOScVN40", IsManaged = true, IsAutoGenerated = true)]
        public global::_CoreLibBasics_.Control.SampleAndHold<global::VL.Lib.Collections.Spread<string>> StatusHold;
        
        /// <summary>
        /// Applies the push and pull requests to the timeline, using the outputs of StreamsNode and
        /// a bool from the plugin.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 364U, PersistentId = "NhT2BJP9EAUMRAlNa5MmHK", IsManaged = true, IsAutoGenerated = true)]
        public global::_Tilda_Sync_.VL.Tilda.Timeline_ADthxMeYQG1LUhDaUCaoU5 TimelineNode;
        
        /// <summary>
        /// Holds ReconnectRegion state between frames. A region is stored only on frames where the
        /// plugin's first observable spread has exactly ReconnectCount items.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 1099U, PersistentId = "OsC5G6IlwvHL4eBTn8OXvv", IsManaged = true, IsAutoGenerated = true)]
        public global::VL.Lib.Primitive.IfRegion.ImmutableManager<TimelineSync.ReconnectRegion> ReconnectRegionManager;
        
        /// <summary>
        /// Holds SubscriptionRegion state between frames. A region is stored only on frames where
        /// the plugin's second observable spread has exactly SubscriptionCount items.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 820U, PersistentId = "QcnMuf8xahCOrlkeCviMFu", IsManaged = true, IsAutoGenerated = true)]
        public global::VL.Lib.Primitive.IfRegion.ImmutableManager<TimelineSync.SubscriptionRegion> SubscriptionRegionManager;
        
        /// <summary>
        /// Holds the disconnect flag read at index 1 of the subscription spread in the last Update.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 404U, PersistentId = "QgtrpplghLrObzAudmSmaB")]
        public bool DisconnectSignal;
        
        /// <summary>
        /// Edge detector over the connect task's bool state. Its second output is the trigger
        /// StreamsNode receives.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 309U, PersistentId = "QJaCeqyw9i1PgydTn49YRG", IsManaged = true, IsAutoGenerated = true)]
        public global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr ConnectResultEdge;
        
        /// <summary>
        /// Edge detector over the file being absent. Its first output is one of the two terms of
        /// the trigger passed to PersistentPlugin.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 1347U, PersistentId = "SawAHeAxAgULTdA6I1ySLG", IsManaged = true, IsAutoGenerated = true)]
        public global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr MissingFileEdge;
        
        /// <summary>
        /// Change detector on PullDPush_OnConnect_In. Only on a change is the value copied into the
        /// plugin through SetPullPush.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 730U, PersistentId = "URby7YXai3ONpzoeA7PBcp", IsManaged = true, IsAutoGenerated = true)]
        public global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool> PullPushChanged;
        
        /// <summary>
        /// Change detector on the bool that Split returns from the plugin after the client and
        /// pull/push steps. A change feeds the save trigger unless OpenHandler fires.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 1001U, PersistentId = "VvyLeWjwbclLUnGSPLYpvc", IsManaged = true, IsAutoGenerated = true)]
        public global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool> PluginFlagChanged;
        
        /// <summary>
        /// Plugin object carried from frame to frame. Update splits it for its signal spreads,
        /// gives it the client and the pull/push setting, and replaces it with what
        /// PersistentPlugin returns.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 605U, PersistentId = "MArAjIcwkXkN5FbOi1fup5")]
        public SyncRedis_C SyncRedis;
        
        /// <summary>
        /// The single client shared by the connect lambda, StreamsNode, the plugin, IsConnected,
        /// SaveDatabases and Disconnect. Update passes this same instance back through __With__.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 240U, PersistentId = "Q3P2nkkijV9QXtD5BAVFEK")]
        public global::Tilda.Sync.TClient TClient;
        
        /// <summary>
        /// Builds a working instance: one new TClient, each stateful part with its own sub-context
        /// of Node_Context, then the constructor with the three flags false and both region
        /// managers empty.
        /// </summary>
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        public static TimelineSync Create(global::VL.Core.NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException instead of overflowing the stack when
            // creation is nested too deeply.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            
            // Created first because the instance stores it and every network call in Update goes
            // through it.
            var TClient = new global::Tilda.Sync.TClient();
            var __IOSlotContext_262__ = Node_Context.CreateSubContext(262U);
            // The connect task works on string results, matching the Connect output that the work
            // lambda returns.
            global::VL.Lib.Reactive.AsyncTask<string> __TmpOutput_262__ = global::_VL_Reactive_.Reactive.AsyncTask._Operations_.Create<string>(__IOSlotContext_262__);
            var __IOSlotContext_309__ = Node_Context.CreateSubContext(309U);
            global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr __TmpOutput_309__ = global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr.Create(__IOSlotContext_309__);
            var __IOSlotContext_435__ = Node_Context.CreateSubContext(435U);
            global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr __TmpOutput_435__ = global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr.Create(__IOSlotContext_435__);
            var __IOSlotContext_426__ = Node_Context.CreateSubContext(426U);
            // The status hold starts from an empty string spread, so OnConnectionStatus_Out stays
            // empty until a connect result is taken.
            global::VL.Lib.Collections.Spread<string> Initial_Value26 = InitialStatus;
            global::_CoreLibBasics_.Control.SampleAndHold<global::VL.Lib.Collections.Spread<string>> __TmpOutput_426__ = global::_CoreLibBasics_.Control.SampleAndHold<global::VL.Lib.Collections.Spread<string>>.Create(__IOSlotContext_426__, Initial_Value26);
            var __IOSlotContext_1347__ = Node_Context.CreateSubContext(1347U);
            global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr __TmpOutput_1347__ = global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr.Create(__IOSlotContext_1347__);
            var __IOSlotContext_1001__ = Node_Context.CreateSubContext(1001U);
            bool ObserveErrorSignals_In = true;
            global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool> __TmpOutput_1001__ = global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool>.Create<__WITNESS__>(__IOSlotContext_1001__, ObserveErrorSignals_In);
            var __IOSlotContext_619__ = Node_Context.CreateSubContext(619U);
            // The plugin is created with its disconnect input set to false.
            bool Disconnect_In = false;
            SyncRedis_C __TmpOutput_619__ = SyncRedis_C.Create(__IOSlotContext_619__, Disconnect_In);
            var __IOSlotContext_364__ = Node_Context.CreateSubContext(364U);
            global::_Tilda_Sync_.VL.Tilda.Timeline_ADthxMeYQG1LUhDaUCaoU5 __TmpOutput_364__ = global::_Tilda_Sync_.VL.Tilda.Timeline_ADthxMeYQG1LUhDaUCaoU5.Create(__IOSlotContext_364__);
            var __IOSlotContext_447__ = Node_Context.CreateSubContext(447U);
            global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr __TmpOutput_447__ = global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr.Create(__IOSlotContext_447__);
            var __IOSlotContext_730__ = Node_Context.CreateSubContext(730U);
            bool ObserveOutputChanged_In = true;
            global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool> __TmpOutput_730__ = global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool>.Create<__WITNESS__>(__IOSlotContext_730__, ObserveOutputChanged_In);
            var __IOSlotContext_1242__ = Node_Context.CreateSubContext(1242U);
            global::_CoreLibBasics_.Control.OnOpenControl __TmpOutput_1242__ = global::_CoreLibBasics_.Control.OnOpenControl.Create(__IOSlotContext_1242__);
            var __IOSlotContext_555__ = Node_Context.CreateSubContext(555U);
            global::_System_Serialization_.System.Serialization.Persistent_Ordux5u8MUjPFUJ6OrYaW1 __TmpOutput_555__ = global::_System_Serialization_.System.Serialization.Persistent_Ordux5u8MUjPFUJ6OrYaW1.Create(__IOSlotContext_555__);
            // Unlike the other parts, the sampler is created without a sub-context.
            var __TmpOutput_430__ = global::_VL_Reactive_.Reactive.Sampler._Operations_.CreateDefault<string>();
            var __IOSlotContext_318__ = Node_Context.CreateSubContext(318U);
            global::_Tilda_Sync_.VL.Tilda.Streams_VqFCvccMIjRNcf12EISOLe __TmpOutput_318__ = global::_Tilda_Sync_.VL.Tilda.Streams_VqFCvccMIjRNcf12EISOLe.Create(__IOSlotContext_318__);
            
            // Arguments follow the constructor order. ReadyFlag, ConnectSignal and
            // DisconnectSignal start false, and both region managers start as Default, so their
            // regions are built on the first Update where the spread counts match.
            return new TimelineSync(Node_Context, global::VL.Core.VLObject.NewIdentity(), __TmpOutput_262__, __TmpOutput_318__, __TmpOutput_1242__, __TmpOutput_447__, __TmpOutput_430__, __TmpOutput_555__, false, false, __TmpOutput_435__, __TmpOutput_426__, __TmpOutput_364__, global::VL.Lib.Primitive.IfRegion.ImmutableManager<TimelineSync.ReconnectRegion>.Default, global::VL.Lib.Primitive.IfRegion.ImmutableManager<TimelineSync.SubscriptionRegion>.Default, false, __TmpOutput_309__, __TmpOutput_1347__, __TmpOutput_730__, __TmpOutput_1001__, __TmpOutput_619__, TClient);
        }
        
        /// <summary>
        /// Number of observables the plugin's second spread must hold for its values to be used.
        /// Update then reads indices 0 and 1, so a value below 2 would let a spread too short for
        /// those reads through. With any other count, SubscriptionDefaults is used instead.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 911U, PersistentId = "CbCQ9e4lfpLMdcq3FgblFa")]
        public static int SubscriptionCount = 2;
        
        /// <summary>
        /// Appended directly after the port, so it carries its own leading comma. With host
        /// 'localhost' and port 6379, the full string is 'localhost:6379,allowAdmin=True'.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 469U, PersistentId = "GBFIHY1bHYqOplT1Ccq2Yd")]
        public static string ConnectionOptions = ",allowAdmin=True";
        
        /// <summary>
        /// Runs one frame. The subscription flags are read before the connect task, so a plugin
        /// connect request acts in the same frame. The connect task and its edge run before
        /// StreamsNode, and the plugin gets the client and pull/push setting before it is split for
        /// the save trigger and persisted. SaveDatabases and Disconnect run last. Returns the
        /// instance to keep.
        /// </summary>
        public TimelineSync Update(global::_Tilda_Core_.VL.Tilda.TildaTimeline_C TildaTimeline_In, string IP_In, int Port_In, bool Connect_In, bool PushTimeline_In, bool PullTimeline_In, bool Disconnect_In, bool Save_Database_In, global::VL.Lib.IO.Path File_Path_In, bool PullDPush_OnConnect_In, out global::VL.Lib.Collections.Spread<string> OnConnectionStatus_Out, out bool Connected_Out, out SyncRedis_C Plugin_Out)
        {
            var streams = this.StreamsNode;
            var connectResultEdge = this.ConnectResultEdge;
            var connectTask = this.ConnectTask;
            var __auto_3 = this.TClient;
            // The string is IP, a colon, the port as text, then ConnectionOptions. For example,
            // host 'h' and port 7000 give 'h:7000,allowAdmin=True'.
            var hostPrefix = IP_In + ":";
            var portText = global::VL.Lib.Primitive.Object.ObjectHelpers.ToString((object)Port_In);
            var hostAndPort = hostPrefix + portText;
            var options = ConnectionOptions;
            var ConnectionString = hostAndPort + options;
            // State factory for the async task: a fresh object on each run, which the work lambda
            // hands straight back in its result tuple.
            System.Func<object> __IValue_11__ = ()=>{
                return new object();
            };
            // Work run by the connect task. It calls TClient.Connect with the string built above
            // and returns the client's output text as the task result.
            System.Func<object, System.Threading.CancellationToken, System.Tuple<object, string>> __IValue_12__ = (object state_11, System.Threading.CancellationToken Input_1_In_12) => {
                string Output_21;
                __auto_3.Connect(out Output_21, ConnectionString);
                return System.Tuple.Create<object, string>(state_11, Output_21);
            };
            var connectEdge = this.ConnectEdge;
            bool __Output_23__;
            bool __Output_24__;
            // The first edge output, __Output_23__, is ORed with the plugin's connect flag below
            // to form the connect trigger.
            global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr __Output_22__ = connectEdge.Update(Connect_In, out __Output_23__, out __Output_24__);
            var plugin = SyncRedis;
            bool Output_38;
            global::VL.Lib.Collections.Spread<System.IObservable<int>> Output_39;
            global::VL.Lib.Collections.Spread<System.IObservable<int>> Output_40;
            // Split yields a bool and two spreads of int observables. Only the second spread,
            // Output_40, drives the subscription block.
            SyncRedis_C __Output_37__ = plugin.Split(out Output_38, out Output_39, out Output_40);
            var subscriptionManager = this.SubscriptionRegionManager;
            System.Collections.Generic.IEnumerable<System.IObservable<int>> subscriptionSources = Output_40;
            var subscriptionSourceCount = global::VL.Lib.Collections.EnumerableNodes.Count<System.IObservable<int>>(subscriptionSources);
            var expectedSubscriptions = SubscriptionCount;
            // The loop runs only when the spread has exactly SubscriptionCount items. Otherwise
            // SubscriptionDefaults, two false values, are used, so the reads at indices 0 and 1
            // still find values.
            bool __Output_41__ = subscriptionSourceCount == expectedSubscriptions;
            global::VL.Lib.Collections.Spread<bool> subscriptionDefaults = SubscriptionDefaults;
            var subscriptionRegions = subscriptionManager;
            global::VL.Lib.Collections.Spread<bool> subscriptionSignals;
            if (__Output_41__)
            {
                global::VL.Lib.Collections.Spread<bool> Output_42;
                // No region stored yet, as on the first matching frame: start with an empty output
                // spread and no loops.
                if (!subscriptionRegions.GetState(out TimelineSync.SubscriptionRegion subscriptionRegion))
                    subscriptionRegion = new TimelineSync.SubscriptionRegion(Context, global::VL.Core.VLObject.NewIdentity(), _VL_Collections_.Collections.Spread._Operations_.CreateDefault<bool>(), global::VL.Lib.Runtime.ImmutableLifetimeManager<TimelineSync.SubscriptionLoop>.Default);
                var subscriptionLoops = subscriptionRegion.Loops;
                // The iterator walks the loops kept from the last frame in order, so index i of
                // the spread keeps the same HoldLatest across frames.
                var subscriptionIterator = subscriptionLoops.GetIterator();
                // The builder starts from the outputs kept in the region and collects one bool per
                // observable.
                var subscriptionBuilder = global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<bool>(subscriptionRegion.Outputs, 16);
                TimelineSync.SubscriptionLoop subscriptionLoop = default(TimelineSync.SubscriptionLoop);
                int __Ignore__ = default(int);
                bool Output_856__ = default(bool);
                try
                {
                    // For each observable in order: reuse or create its loop, feed the observable
                    // to its HoldLatest, and add that HoldLatest's bool output to the result
                    // spread.
                    foreach (System.IObservable<int> Input_858__ in global::VL.Core.CompilerServices.CollectionExtensions.AsArray<System.IObservable<int>>(Output_40))
                    {
                        System.IObservable<int> Input_Observable_854__ = Input_858__;
                        // More observables than stored loops: create a HoldLatest starting at 0
                        // and append its loop, so the list grows to match the spread.
                        if (!subscriptionIterator.MoveNext(out subscriptionLoop))
                        {
                            var __IOSlotContext_853__ = Context.CreateSubContext(853U);
                            var Initial_Value = 0;
                            global::VL.Lib.Reactive.HoldLatest<int> __TmpOutput_853__ = new global::VL.Lib.Reactive.HoldLatest<int>(Initial_Value);
                            
                            subscriptionLoop = new TimelineSync.SubscriptionLoop(Context, global::VL.Core.VLObject.NewIdentity(), __TmpOutput_853__);
                            
                            subscriptionIterator.Add(subscriptionLoop);
                        }
                        var holdLatest = subscriptionLoop.SubscriptionHoldLatest;
                        bool Reset_In = false;
                        // Reset stays false, so the held value carries over between frames.
                        holdLatest.Update(Input_Observable_854__, Reset_In);
                        // The int value is discarded. Only the bool output is collected, giving
                        // one flag per observable.
                        holdLatest.GetData(out __Ignore__, out Output_856__);
                        subscriptionBuilder.Add(Output_856__);
                        // Writes the loop back through the iterator, so the committed list holds
                        // the current HoldLatest.
                        subscriptionIterator.Update(subscriptionLoop.__With__(holdLatest));
                    }
                }
                finally
                {
                    // Commit runs in finally, so the loop list and output spread are finalized
                    // even if an update inside the loop throws.
                    subscriptionLoops = subscriptionIterator.Commit();
                    Output_42 = subscriptionBuilder.Commit();
                }
                subscriptionSignals = Output_42;
                // Stores the region with this frame's outputs and loops. The updated manager
                // reaches the field through __With__ at the end of Update.
                subscriptionRegions = subscriptionRegions.Update(subscriptionRegion.__With__(Output_42, subscriptionLoops));
            }
            else
                subscriptionSignals = subscriptionDefaults;
            // With SubscriptionCount at 2, both branches give exactly two values: index 0 is the
            // connect flag and index 1 the disconnect flag.
            var subscriptionFlags = _VL_Collections_.Collections.Spread._Operations_.Decons<bool>(subscriptionSignals);
            var connectSignal = subscriptionFlags[0];
            var disconnectSignal = subscriptionFlags[1];
            // Either source alone is enough to trigger the connect task: the Connect_In edge or
            // the plugin's connect flag.
            bool Input_1_In_5 = __Output_23__ | connectSignal;
            bool Pulse_In = false;
            bool Output_2 = default(bool);
            // The task gets the state factory, the Connect work and the trigger. It returns an
            // observable of result strings and writes its bool state to Output_2 by ref.
            System.IObservable<string> connectResults = connectTask.Update<object>(__IValue_11__, __IValue_12__, Input_1_In_5, Pulse_In, ref Output_2);
            bool __Output_26__;
            bool __Output_27__;
            // StreamsNode receives an edge of the task's bool state, not the level itself.
            global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr __Output_25__ = connectResultEdge.Update(Output_2, out __Output_26__, out __Output_27__);
            // StreamsNode gets the same client as the connect task. Its out values pass unchanged
            // into TimelineNode further down.
            var streamsNode = streams.Update(__Output_27__, __auto_3, TildaTimeline_In, out global::_Tilda_Core_.VL.Tilda.TildaTimeline_C TClient_Out, out global::Tilda.Sync.TClient Webclient_Out, out bool Is_Connected_TimeLine_Out, out bool Is_Connected_Local_TimeLine_Out, out System.Collections.Immutable.ImmutableDictionary<string, string> TildaDictionary_Dic_Out, out bool TildaDictionary_Changed_Out, out System.Collections.Immutable.ImmutableDictionary<string, _Tilda_Core_.VL.Tilda.TildaCategory_R> TildaTimeline_Dictionary_Out);
            // Hands the shared client to the plugin. The returned pluginWithClient, not the field,
            // goes on to the pull/push step and persistence.
            var pluginWithClient = plugin.SetTClient(__auto_3);
            var disconnectEdge = this.DisconnectEdge;
            var pullPushChanged = this.PullPushChanged;
            bool __Output_31__;
            bool Output_32;
            // SetPullPush is called only when PullDPush_OnConnect_In changes. On other frames the
            // plugin passes through as it is, so the setting is written once per change.
            global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool> __Output_30__ = pullPushChanged.Update(PullDPush_OnConnect_In, out __Output_31__, out Output_32);
            SyncRedis_C Output_33;
            if (__Output_31__)
            {
                var __ReturningExpression1510__ = pluginWithClient.SetPullPush(PullDPush_OnConnect_In);
                Output_33 = __ReturningExpression1510__;
            }
            else
                Output_33 = pluginWithClient;
            // Checked every frame. The result feeds both the missing-file edge and the persistence
            // node.
            var fileExists = _CoreLibBasics_.IO.Path._Operations_.FileExists(File_Path_In);
            bool Output_50;
            global::VL.Lib.Collections.Spread<System.IObservable<int>> Output_51;
            global::VL.Lib.Collections.Spread<System.IObservable<int>> Output_52;
            // Split again on the plugin field, not on pluginWithClient. Its bool goes to
            // TimelineNode, and its first spread, Output_51, drives the reconnect block.
            SyncRedis_C __Output_49__ = plugin.Split(out Output_50, out Output_51, out Output_52);
            var reconnectManager = this.ReconnectRegionManager;
            System.Collections.Generic.IEnumerable<System.IObservable<int>> reconnectSources = Output_51;
            var reconnectSourceCount = global::VL.Lib.Collections.EnumerableNodes.Count<System.IObservable<int>>(reconnectSources);
            var expectedReconnects = ReconnectCount;
            // Same rule as the subscription block, using ReconnectCount and ReconnectDefaults.
            bool __Output_53__ = reconnectSourceCount == expectedReconnects;
            global::VL.Lib.Collections.Spread<bool> reconnectDefaults = ReconnectDefaults;
            var reconnectRegions = reconnectManager;
            global::VL.Lib.Collections.Spread<bool> reconnectSignals;
            if (__Output_53__)
            {
                global::VL.Lib.Collections.Spread<bool> Output_54;
                // First matching frame: empty outputs and no loops.
                if (!reconnectRegions.GetState(out TimelineSync.ReconnectRegion reconnectRegion))
                    reconnectRegion = new TimelineSync.ReconnectRegion(Context, global::VL.Core.VLObject.NewIdentity(), _VL_Collections_.Collections.Spread._Operations_.CreateDefault<bool>(), global::VL.Lib.Runtime.ImmutableLifetimeManager<TimelineSync.ReconnectLoop>.Default);
                var reconnectLoops = reconnectRegion.Loops;
                var reconnectIterator = reconnectLoops.GetIterator();
                var reconnectBuilder = global::VL.Core.CompilerServices.CollectionBuilders.GetBuilder<bool>(reconnectRegion.Outputs, 16);
                TimelineSync.ReconnectLoop reconnectLoop = default(TimelineSync.ReconnectLoop);
                int __Ignore__ = default(int);
                bool Output_1121__ = default(bool);
                try
                {
                    // One HoldLatest per observable, kept by position and created at 0 when the
                    // spread grows. Its bool output becomes the flag for that index.
                    foreach (System.IObservable<int> Input_1124__ in global::VL.Core.CompilerServices.CollectionExtensions.AsArray<System.IObservable<int>>(Output_51))
                    {
                        System.IObservable<int> Input_Observable_1119__ = Input_1124__;
                        if (!reconnectIterator.MoveNext(out reconnectLoop))
                        {
                            var __IOSlotContext_1120__ = Context.CreateSubContext(1120U);
                            var Initial_Value = 0;
                            global::VL.Lib.Reactive.HoldLatest<int> __TmpOutput_1120__ = new global::VL.Lib.Reactive.HoldLatest<int>(Initial_Value);
                            
                            reconnectLoop = new TimelineSync.ReconnectLoop(Context, global::VL.Core.VLObject.NewIdentity(), __TmpOutput_1120__);
                            
                            reconnectIterator.Add(reconnectLoop);
                        }
                        var holdLatest = reconnectLoop.ReconnectHoldLatest;
                        bool Reset_In = false;
                        holdLatest.Update(Input_Observable_1119__, Reset_In);
                        holdLatest.GetData(out __Ignore__, out Output_1121__);
                        reconnectBuilder.Add(Output_1121__);
                        reconnectIterator.Update(reconnectLoop.__With__(holdLatest));
                    }
                }
                finally
                {
                    // Finalized in finally, as in the subscription block.
                    reconnectLoops = reconnectIterator.Commit();
                    Output_54 = reconnectBuilder.Commit();
                }
                reconnectSignals = Output_54;
                reconnectRegions = reconnectRegions.Update(reconnectRegion.__With__(Output_54, reconnectLoops));
            }
            else
                reconnectSignals = reconnectDefaults;
            // Index 0 is the pull flag and index 1 the push flag.
            var reconnectFlags = _VL_Collections_.Collections.Spread._Operations_.Decons<bool>(reconnectSignals);
            var pullSignal = reconnectFlags[0];
            var pushSignal = reconnectFlags[1];
            // A pull is requested by PullTimeline_In or by the plugin's pull flag.
            bool Input_1_In_55 = PullTimeline_In | pullSignal;
            var statusHold = this.StatusHold;
            var statusSampler = this.StatusSampler;
            global::VL.Lib.Collections.Spread<string> Output_60;
            bool Output_58;
            // Sampled every frame from the connect task's results. Output_58 tells the hold
            // whether to take Output_60.
            global::VL.Lib.Reactive.Sampler<string> __Output_57__ = statusSampler.Sample(connectResults, out Output_60, out Output_58);
            var heldStatusNode = statusHold.SetValue(Output_60, Output_58);
            // heldStatus is the spread returned as OnConnectionStatus_Out.
            var statusHoldOut = heldStatusNode.GetValue(out global::VL.Lib.Collections.Spread<string> heldStatus);
            // Read after the connect task update and before any Disconnect below, so Connected_Out
            // reflects the client at that point of the frame.
            var isConnected = __auto_3.IsConnected();
            var fileMissing = !fileExists;
            // A push is requested by PushTimeline_In or by the plugin's push flag.
            bool Input_1_In_73 = PushTimeline_In | pushSignal;
            var openHandler = this.OpenHandler;
            bool Pulse_In_63 = false;
            bool __Output_64__;
            // Pulse stays false. __Output_64__ is the open-control output used to mask the save
            // trigger.
            global::_CoreLibBasics_.Control.OnOpenControl __Output_62__ = openHandler.Update(Pulse_In_63, out __Output_64__);
            var missingFileEdge = this.MissingFileEdge;
            var pluginFlagChanged = this.PluginFlagChanged;
            bool Output_126;
            global::VL.Lib.Collections.Spread<System.IObservable<int>> Output_127;
            global::VL.Lib.Collections.Spread<System.IObservable<int>> Output_128;
            // Split on the plugin after SetTClient and SetPullPush. Only its bool, Output_126, is
            // used, for change detection.
            SyncRedis_C __Output_125__ = Output_33.Split(out Output_126, out Output_127, out Output_128);
            bool __Output_130__;
            bool __Output_131__;
            global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool> __Output_127b__ = pluginFlagChanged.Update(Output_126, out __Output_130__, out __Output_131__);
            var timeline = this.TimelineNode;
            bool __Output_71__;
            bool __Output_72__;
            // Run here so its first output can be combined with the plugin's disconnect flag
            // below.
            global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr __Output_70__ = disconnectEdge.Update(Disconnect_In, out __Output_71__, out __Output_72__);
            var persistent = this.PersistentPlugin;
            // A change in the plugin flag leads to persistence, except on the opening frame
            // (the open-control output), so the start does not overwrite the kept setting.
            bool Input_4_In_116 = __Output_130__ & !__Output_64__;
            bool __Output_133__;
            bool __Output_134__;
            // The first output of the missing-file edge goes into the save trigger.
            global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr __Output_132__ = missingFileEdge.Update(fileMissing, out __Output_133__, out __Output_134__);
            // Save trigger. A flag change on a normal frame gives true. A flag change on the
            // opening frame gives false. A newly missing file gives true either way.
            bool Input_5_In_117 = Input_4_In_116 | __Output_133__;
            // The static LoadFlag (false) is passed after the save trigger, and the saving and
            // loading state inputs below are both false.
            var loadFlag = LoadFlag;
            bool IsSaving_In_118 = false;
            bool IsLoading_In_119 = false;
            SyncRedis_C CurrentSyncClass_Out = default(SyncRedis_C);
            // Hands Output_33, the plugin with client and pull/push applied, to persistence.
            // CurrentSyncClass_Out starts at default and receives the plugin that becomes
            // Plugin_Out and the next SyncRedis.
            global::_System_Serialization_.System.Serialization.Persistent_Ordux5u8MUjPFUJ6OrYaW1 __Output_115__ = persistent.Update<SyncRedis_C>(Output_33, File_Path_In, Input_5_In_117, loadFlag, fileExists, IsSaving_In_118, IsLoading_In_119, ref CurrentSyncClass_Out);
            // A disconnect is requested by the plugin's disconnect flag or by the Disconnect_In
            // edge.
            bool disconnectRequested = disconnectSignal | __Output_71__;
            // The timeline gets the streams outputs, the push and pull requests, and the bool from
            // the second Split of the plugin field.
            var __TmpOutput_66__ = timeline.Update(TClient_Out, Webclient_Out, Is_Connected_TimeLine_Out, Is_Connected_Local_TimeLine_Out, TildaDictionary_Dic_Out, TildaDictionary_Changed_Out, TildaTimeline_Dictionary_Out, Input_1_In_73, Input_1_In_55, Output_50);
            // SaveDatabases runs on every frame where Save_Database_In is true, not only on its
            // edge.
            if (Save_Database_In)
            {
                __auto_3.SaveDatabases();
            }
            else
            {
            }
            // Disconnect runs after the timeline and persistence steps of this frame.
            if (disconnectRequested)
            {
                __auto_3.Disconnect();
            }
            else
            {
            }
            OnConnectionStatus_Out = heldStatus;
            Connected_Out = isConnected;
            Plugin_Out = CurrentSyncClass_Out;
            
            // Writes back this frame's parts. ReadyFlag takes Save_Database_In, ConnectSignal and
            // DisconnectSignal take the plugin flags, and SyncRedis takes the plugin returned by
            // persistence, so the next frame splits that one.
            return __With__(connectTask, streamsNode, __Output_62__, __Output_70__, __Output_57__, __Output_115__, Save_Database_In, connectSignal, __Output_22__, statusHoldOut, __TmpOutput_66__, reconnectRegions, subscriptionRegions, disconnectSignal, __Output_25__, __Output_132__, __Output_30__, __Output_127b__, CurrentSyncClass_Out, __auto_3);
        }
        
        /// <summary>
        /// Passed to PersistentPlugin on every frame. It is false and nothing here changes it.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 633U, PersistentId = "S0Wqo8BAFGrNnFL5SEXg4g")]
        public static bool LoadFlag = false;
        
        /// <summary>
        /// Two false values used when the subscription spread has the wrong count. It must keep at
        /// least two entries for the reads at indices 0 and 1.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 920U, PersistentId = "RP8XpEX9PFRLOCQU6aDHwr")]
        public static global::VL.Lib.Collections.Spread<bool> SubscriptionDefaults = global::VL.Core.CompilationHelper.Deserialize<global::VL.Lib.Collections.Spread<bool>>("False, False");
        
        /// <summary>
        /// Two false values used when the reconnect spread has the wrong count. It must keep at
        /// least two entries for the pull and push reads.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 1176U, PersistentId = "SlK2wRyeiXWNHKi30wZn54")]
        public static global::VL.Lib.Collections.Spread<bool> ReconnectDefaults = global::VL.Core.CompilationHelper.Deserialize<global::VL.Lib.Collections.Spread<bool>>("False, False");
        
        /// <summary>
        /// Exact number of observables the plugin's first spread must hold for the reconnect loop
        /// to run. Below 2, the pull/push reads at index 1 could fail.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId = 1169U, PersistentId = "V6RiPJBdi5vLyrWoLIA2I2")]
        public static int ReconnectCount = 2;
        
        /// <summary>
        /// Empty string spread used as the status hold's start value in Create.
        /// </summary>
        private static global::VL.Lib.Collections.Spread<string> InitialStatus = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<string>();
        
        /// <summary>
        /// Supplies default values to the generic Changed and SampleAndHold nodes: false for bool
        /// and an empty spread for string spreads.
        /// </summary>
        private struct __WITNESS__ : _CoreLibBasics_.Primitive.Advanced.Adaptive.IAdaptiveCreateDefault<bool> , _CoreLibBasics_.Primitive.Advanced.Adaptive.IAdaptiveCreateDefault<global::VL.Lib.Collections.Spread<string>>
        {
            public void CreateDefault(out bool Output)
            {
                bool __Output__ = global::VL.Core.CompilationHelper.DEFAULT<bool>();
                Output = __Output__;
            }
            public void CreateDefault(out global::VL.Lib.Collections.Spread<string> Output)
            {
                global::VL.Lib.Collections.Spread<string> __Output__ = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<string>();
                Output = _VL_Collections_.Collections.Spread._Operations_.CreateDefault<string>();
            }
        }
        
        /// <summary>
        /// Builds a placeholder with NodeContext.Default, default parts and a null TClient. Create,
        /// not this, gives an instance with a client and its own sub-contexts.
        /// </summary>
        [global::VL.Core.CompilerServices.CreateDefaultAttribute()]
        public static TimelineSync CreateDefault()
        {
            return new TimelineSync(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), default(global::VL.Lib.Reactive.AsyncTask<string>), global::_Tilda_Sync_.VL.Tilda.Streams_VqFCvccMIjRNcf12EISOLe.CreateDefault(), global::_CoreLibBasics_.Control.OnOpenControl.CreateDefault(), global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr.CreateDefault(), _VL_Reactive_.Reactive.Sampler._Operations_.CreateDefault<string>(), global::_System_Serialization_.System.Serialization.Persistent_Ordux5u8MUjPFUJ6OrYaW1.CreateDefault(), false, false, global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr.CreateDefault(), global::_CoreLibBasics_.Control.SampleAndHold<global::VL.Lib.Collections.Spread<string>>.CreateDefault<__WITNESS__>(), global::_Tilda_Sync_.VL.Tilda.Timeline_ADthxMeYQG1LUhDaUCaoU5.CreateDefault(), global::VL.Lib.Primitive.IfRegion.ImmutableManager<TimelineSync.ReconnectRegion>.Default, global::VL.Lib.Primitive.IfRegion.ImmutableManager<TimelineSync.SubscriptionRegion>.Default, false, global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr.CreateDefault(), global::_CoreLibBasics_.Control.TogEdge_GJoUlOOEtqiM4g67HVecyr.CreateDefault(), global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool>.CreateDefault<__WITNESS__>(), global::_CoreLibBasics_.Control.Changed_A8JGbead2bxNdnPybiEqVS<bool>.CreateDefault<__WITNESS__>(), SyncRedis_C.CreateDefault(), null);
        }
        
        /// <summary>
        /// Default path handed to Update by __RunSync.
        /// </summary>
        private static global::VL.Lib.IO.Path DefaultFilePath = _CoreLibBasics_.IO.Path._Operations_.CreateDefault();
        
        /// <summary>
        /// Runs one Update with fixed inputs: a default timeline, 'localhost', port 6379, every
        /// trigger false and the default path. All outputs are discarded and the next instance is
        /// returned.
        /// </summary>
        public static TimelineSync __RunSync(TimelineSync Input_In)
        {
            var TildaTimeline_TimeOut_In = _Tilda_Core_.VL.Tilda.TildaTimeline_C.CreateDefault();
            var IP_In = "localhost";
            var Port_In = 6379;
            var Connect_In = false;
            var PushTimeline_In = false;
            var PullTimeLine_In = false;
            var Open_In = false;
            var Save_Database_In = false;
            var File_Path_In = DefaultFilePath;
            var PullDPUsh_On_Connect_In = false;
            // Open_In fills the Disconnect_In position, and the status spread lands in
            // Plugin_Out_Out.
            return Input_In.Update(TildaTimeline_TimeOut_In, IP_In, Port_In, Connect_In, PushTimeline_In, PullTimeLine_In, Open_In, Save_Database_In, File_Path_In, PullDPUsh_On_Connect_In, out global::VL.Lib.Collections.Spread<string> Plugin_Out_Out, out bool Connected_Out, out SyncRedis_C Plugin_Out);
        }
        
        /// <summary>
        /// Passes the async task, StreamsNode, the sampler, the persistence node, TimelineNode and
        /// both region managers to SafeDispose. The edge and change detectors, status hold, open
        /// handler, plugin and client are not handled here.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            global::VL.Core.CompilationHelper.SafeDispose((System.IDisposable)ConnectTask);
            global::VL.Core.CompilationHelper.SafeDispose((System.IDisposable)StreamsNode);
            global::VL.Core.CompilationHelper.SafeDispose((System.IDisposable)StatusSampler);
            global::VL.Core.CompilationHelper.SafeDispose((System.IDisposable)PersistentPlugin);
            global::VL.Core.CompilationHelper.SafeDispose((System.IDisposable)TimelineNode);
            global::VL.Core.CompilationHelper.SafeDispose((System.IDisposable)ReconnectRegionManager);
            global::VL.Core.CompilationHelper.SafeDispose((System.IDisposable)SubscriptionRegionManager);
        }
        
        /// <summary>
        /// State of the subscription loop between frames: the last output spread and one loop per
        /// spread index.
        /// </summary>
        [System.Serializable]
        [global::VL.Core.ElementAttribute(TracingId = 820U)]
        public class SubscriptionRegion : global::VL.Core.VLObject, System.IDisposable
        {
            /// <summary>
            /// The context goes through WithIsImmutable(false). With IsImmutable then false,
            /// __With__ below takes the in-place branch.
            /// </summary>
            public SubscriptionRegion(global::VL.Core.NodeContext context, uint identity, global::VL.Lib.Collections.Spread<bool> Outputs, global::VL.Lib.Runtime.ImmutableLifetimeManager<TimelineSync.SubscriptionLoop> Loops) : base(context.WithIsImmutable(false), identity)
            {
                this.Outputs = Outputs;
                this.Loops = Loops;
            }
            
            /// <summary>
            /// Same rule as TimelineSync.__With__, applied to Outputs and Loops.
            /// </summary>
            public SubscriptionRegion __With__(global::VL.Lib.Collections.Spread<bool> Outputs, global::VL.Lib.Runtime.ImmutableLifetimeManager<TimelineSync.SubscriptionLoop> Loops)
            {
                if (Context.IsImmutable)
                    return !(
                        this.Outputs == Outputs &&
                        this.Loops == Loops) ? new SubscriptionRegion(Context, Identity, Outputs, Loops) : this;
                else
                {
                    this.Outputs = Outputs;
                    this.Loops = Loops;
                    return this;
                }
            }
            
            /// <summary>
            /// Last frame's flags, passed to GetBuilder as the starting collection.
            /// </summary>
            [global::VL.Core.ElementAttribute(TracingId = 873U, PersistentId = "PSJGUP7WJxpPcqsfGLDSfV", IsAutoGenerated = true)]
            public global::VL.Lib.Collections.Spread<bool> Outputs;
            
            /// <summary>
            /// One SubscriptionLoop per spread index, in order.
            /// </summary>
            [global::VL.Core.ElementAttribute(TracingId = 834U, PersistentId = "EOt6CazmbTEMhtf02i90Pv", IsManaged = true, IsAutoGenerated = true)]
            public global::VL.Lib.Runtime.ImmutableLifetimeManager<TimelineSync.SubscriptionLoop> Loops;
            
            void System.IDisposable.Dispose()
            {
                global::VL.Core.CompilationHelper.SafeDispose((System.IDisposable)Loops);
            }
        }
        
        /// <summary>
        /// Holds the HoldLatest for one index of the subscription spread.
        /// </summary>
        [System.Serializable]
        [global::VL.Core.ElementAttribute(TracingId = 834U)]
        public class SubscriptionLoop : global::VL.Core.VLObject, System.IDisposable
        {
            public SubscriptionLoop(global::VL.Core.NodeContext context, uint identity, global::VL.Lib.Reactive.HoldLatest<int> SubscriptionHoldLatest) : base(context.WithIsImmutable(false), identity)
            {
                this.SubscriptionHoldLatest = SubscriptionHoldLatest;
            }
            
            /// <summary>
            /// In an immutable context, a new loop is built only when a different HoldLatest is
            /// given. Update passes back the same one it read.
            /// </summary>
            public SubscriptionLoop __With__(global::VL.Lib.Reactive.HoldLatest<int> SubscriptionHoldLatest)
            {
                if (Context.IsImmutable)
                    return this.SubscriptionHoldLatest != SubscriptionHoldLatest ? new SubscriptionLoop(Context, Identity, SubscriptionHoldLatest) : this;
                else
                {
                    this.SubscriptionHoldLatest = SubscriptionHoldLatest;
                    return this;
                }
            }
            
            [global::VL.Core.ElementAttribute(TracingId = 853U, PersistentId = "SfZviaTWf38Qa9AL0txVBm", IsManaged = true, IsAutoGenerated = true)]
            public global::VL.Lib.Reactive.HoldLatest<int> SubscriptionHoldLatest;
            
            void System.IDisposable.Dispose()
            {
                global::VL.Core.CompilationHelper.SafeDispose((System.IDisposable)SubscriptionHoldLatest);
            }
        }
        
        /// <summary>
        /// State of the reconnect loop between frames: the last pull/push output spread and one
        /// loop per spread index.
        /// </summary>
        [System.Serializable]
        [global::VL.Core.ElementAttribute(TracingId = 1099U)]
        public class ReconnectRegion : global::VL.Core.VLObject, System.IDisposable
        {
            public ReconnectRegion(global::VL.Core.NodeContext context, uint identity, global::VL.Lib.Collections.Spread<bool> Outputs, global::VL.Lib.Runtime.ImmutableLifetimeManager<TimelineSync.ReconnectLoop> Loops) : base(context.WithIsImmutable(false), identity)
            {
                this.Outputs = Outputs;
                this.Loops = Loops;
            }
            
            /// <summary>
            /// Same rule as TimelineSync.__With__, applied to Outputs and Loops.
            /// </summary>
            public ReconnectRegion __With__(global::VL.Lib.Collections.Spread<bool> Outputs, global::VL.Lib.Runtime.ImmutableLifetimeManager<TimelineSync.ReconnectLoop> Loops)
            {
                if (Context.IsImmutable)
                    return !(
                        this.Outputs == Outputs &&
                        this.Loops == Loops) ? new ReconnectRegion(Context, Identity, Outputs, Loops) : this;
                else
                {
                    this.Outputs = Outputs;
                    this.Loops = Loops;
                    return this;
                }
            }
            
            /// <summary>
            /// Last frame's pull/push flags, passed to GetBuilder as the starting collection.
            /// </summary>
            [global::VL.Core.ElementAttribute(TracingId = 1145U, PersistentId = "Vnt20EhIODDO1q17VnMEqi", IsAutoGenerated = true)]
            public global::VL.Lib.Collections.Spread<bool> Outputs;
            
            [global::VL.Core.ElementAttribute(TracingId = 1105U, PersistentId = "CyKqDeEdaa2N9DjiJ9Icok", IsManaged = true, IsAutoGenerated = true)]
            public global::VL.Lib.Runtime.ImmutableLifetimeManager<TimelineSync.ReconnectLoop> Loops;
            
            void System.IDisposable.Dispose()
            {
                global::VL.Core.CompilationHelper.SafeDispose((System.IDisposable)Loops);
            }
        }
        
        /// <summary>
        /// Holds the HoldLatest for one index of the reconnect spread.
        /// </summary>
        [System.Serializable]
        [global::VL.Core.ElementAttribute(TracingId = 1105U)]
        public class ReconnectLoop : global::VL.Core.VLObject, System.IDisposable
        {
            public ReconnectLoop(global::VL.Core.NodeContext context, uint identity, global::VL.Lib.Reactive.HoldLatest<int> ReconnectHoldLatest) : base(context.WithIsImmutable(false), identity)
            {
                this.ReconnectHoldLatest = ReconnectHoldLatest;
            }
            
            /// <summary>
            /// In an immutable context, a new loop is built only when a different HoldLatest is
            /// given.
            /// </summary>
            public ReconnectLoop __With__(global::VL.Lib.Reactive.HoldLatest<int> ReconnectHoldLatest)
            {
                if (Context.IsImmutable)
                    return this.ReconnectHoldLatest != ReconnectHoldLatest ? new ReconnectLoop(Context, Identity, ReconnectHoldLatest) : this;
                else
                {
                    this.ReconnectHoldLatest = ReconnectHoldLatest;
                    return this;
                }
            }
            
            [global::VL.Core.ElementAttribute(TracingId = 1120U, PersistentId = "Scg4svTHMxkPqCcwJFy4ma", IsManaged = true, IsAutoGenerated = true)]
            public global::VL.Lib.Reactive.HoldLatest<int> ReconnectHoldLatest;
            
            void System.IDisposable.Dispose()
            {
                global::VL.Core.CompilationHelper.SafeDispose((System.IDisposable)ReconnectHoldLatest);
            }
        }
    }
}
