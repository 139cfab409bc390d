/*
 * Tracks four clip streams read from a TClient (added, removed, updated and all) and, on each
 * Update, reports which of them changed and hands out one chosen dictionary. Each stream's
 * dictionary goes through its own Changed_A8JGbead2bxNdnPybiEqVS instance. A change only counts
 * when the OnOpenControl flag is false and the client reports a connection. The four flags, plus a
 * constant false, are scanned in order, so the first true flag picks the matching dictionary.
 * Create or CreateDefault builds the node, and each Update returns the next state through
 * __With__, which either mutates this instance or copies it, depending on the context.
 */
using _CoreLibBasics_.Control;
using _CoreLibBasics_.Primitive.Advanced.Adaptive;
using System;
using System.Collections.Generic;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Collections;

#nullable enable

namespace _Tilda_Sync_.VL.Tilda
{
    using global::Tilda.Sync;

    /// <summary>
    /// Holds all state kept between Update calls: the child nodes that remember earlier stream
    /// values, and the two spreads handed back to the collection builders. Update assigns none of
    /// these fields itself and passes the new values to __With__ instead.
    /// </summary>
    [Serializable]
    public class SelectClipsStream_A38gLuSU7stPxu92F6dT2D : VLObject
    {
        /// <summary>
        /// Five dictionaries committed by the last Update, in the order added, removed, updated,
        /// all, empty. Update gives this spread to the builder as its cache.
        /// </summary>
        public Spread<Dictionary<string, string[]>> ClipStreamsCache;

        /// <summary>
        /// Five flags committed by the last Update, in the same order as ClipStreamsCache; Update
        /// always writes false into the fifth slot.
        /// </summary>
        public Spread<bool> StreamFlagsCache;

        /// <summary>
        /// Holds the last removed-clips dictionary so Update can read a change flag from it; the
        /// other three Changed_A8JGbead2bxNdnPybiEqVS fields do the same for their own streams.
        /// </summary>
        public Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>> RemovedClipsChanged;

        /// <summary>
        /// Update reads its second output into isFirstFrame, and while that is true all four change
        /// flags are forced to false.
        /// </summary>
        public OnOpenControl ConnectionOpenEdge;

        public Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>> AllClipsChanged;

        public Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>> UpdatedClipsChanged;

        public Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>> AddedClipsChanged;

        /// <summary>
        /// Stores the given children and caches as they are; Create and CreateDefault build those
        /// values.
        /// </summary>
        public SelectClipsStream_A38gLuSU7stPxu92F6dT2D(
            NodeContext context,
            uint identity,
            Spread<Dictionary<string, string[]>> ClipStreamsCache,
            Spread<bool> StreamFlagsCache,
            Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>> RemovedClipsChanged,
            OnOpenControl ConnectionOpenEdge,
            Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>> AllClipsChanged,
            Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>> UpdatedClipsChanged,
            Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>> AddedClipsChanged)
            : base(context, identity)
        {
            this.ClipStreamsCache = ClipStreamsCache;
            this.StreamFlagsCache = StreamFlagsCache;
            this.RemovedClipsChanged = RemovedClipsChanged;
            this.ConnectionOpenEdge = ConnectionOpenEdge;
            this.AllClipsChanged = AllClipsChanged;
            this.UpdatedClipsChanged = UpdatedClipsChanged;
            this.AddedClipsChanged = AddedClipsChanged;
        }

        /// <summary>
        /// Returns the state to use after an Update, given the new children and caches.
        /// </summary>
        public SelectClipsStream_A38gLuSU7stPxu92F6dT2D __With__(
            Spread<Dictionary<string, string[]>> ClipStreamsCache,
            Spread<bool> StreamFlagsCache,
            Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>> RemovedClipsChanged,
            OnOpenControl ConnectionOpenEdge,
            Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>> AllClipsChanged,
            Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>> UpdatedClipsChanged,
            Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>> AddedClipsChanged)
        {
            // In an immutable context, this instance is never altered, so a changed field means a
            // new object.
            if (Context.IsImmutable)
            {
                // The spreads are compared by reference. For example, if only AddedClipsChanged
                // differs, a new object with the same Context and Identity is returned and this
                // one stays as it was.
                return (ReferenceEquals(ClipStreamsCache, this.ClipStreamsCache)
                     && ReferenceEquals(StreamFlagsCache, this.StreamFlagsCache)
                     && RemovedClipsChanged == this.RemovedClipsChanged
                     && ConnectionOpenEdge == this.ConnectionOpenEdge
                     && AllClipsChanged == this.AllClipsChanged
                     && UpdatedClipsChanged == this.UpdatedClipsChanged
                     && AddedClipsChanged == this.AddedClipsChanged)
                ? this
                : new SelectClipsStream_A38gLuSU7stPxu92F6dT2D(
                    Context,
                    Identity,
                    ClipStreamsCache,
                    StreamFlagsCache,
                    RemovedClipsChanged,
                    ConnectionOpenEdge,
                    AllClipsChanged,
                    UpdatedClipsChanged,
                    AddedClipsChanged);
            }
            else
            {
                // In a mutable context, the fields are overwritten in place and the same instance
                // is returned.
                this.ClipStreamsCache = ClipStreamsCache;
                this.StreamFlagsCache = StreamFlagsCache;
                this.RemovedClipsChanged = RemovedClipsChanged;
                this.ConnectionOpenEdge = ConnectionOpenEdge;
                this.AllClipsChanged = AllClipsChanged;
                this.UpdatedClipsChanged = UpdatedClipsChanged;
                this.AddedClipsChanged = AddedClipsChanged;
                return this;
            }
        }

        /// <summary>
        /// Supplies the default value for each Changed_A8JGbead2bxNdnPybiEqVS instance: a new empty
        /// dictionary from the mutable dictionary operations.
        /// </summary>
        private struct __WITNESS__ : IAdaptiveCreateDefault<Dictionary<string, string[]>>
        {
            public void CreateDefault(out Dictionary<string, string[]> Output)
            {
                var dictionary = global::_VL_Collections_.Collections.Mutable.MutableDictionary.Advanced._Operations_.CreateDefault<string, string[]>();
                Output = dictionary;
            }
        }

        [CreateNew]
        public static SelectClipsStream_A38gLuSU7stPxu92F6dT2D Create(NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException when the stack is nearly exhausted,
            // before any child nodes are built.
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // Each child gets its own sub-context from a fixed id, and each of the four
            // Changed_A8JGbead2bxNdnPybiEqVS instances is created with an initial state of true.
            var updatedContext = Node_Context.CreateSubContext(16633u);
            var updatedInitialState = true;
            var updatedChanged = Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>>.Create<__WITNESS__>(updatedContext, updatedInitialState);
            var connectionContext = Node_Context.CreateSubContext(16448u);
            var connectionOpen = OnOpenControl.Create(connectionContext);
            var removedContext = Node_Context.CreateSubContext(16614u);
            var removedInitialState = true;
            var removedChanged = Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>>.Create<__WITNESS__>(removedContext, removedInitialState);
            var addedContext = Node_Context.CreateSubContext(16495u);
            var addedInitialState = true;
            var addedChanged = Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>>.Create<__WITNESS__>(addedContext, addedInitialState);
            var allContext = Node_Context.CreateSubContext(16654u);
            var allInitialState = true;
            var allChanged = Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>>.Create<__WITNESS__>(allContext, allInitialState);
            // Starts with empty spreads for both caches; the first Update fills them.
            var __result__ = new SelectClipsStream_A38gLuSU7stPxu92F6dT2D(
                Node_Context,
                NewIdentity(),
                global::_VL_Collections_.Collections.Spread._Operations_.CreateDefault<Dictionary<string, string[]>>(),
                global::_VL_Collections_.Collections.Spread._Operations_.CreateDefault<bool>(),
                removedChanged,
                connectionOpen,
                allChanged,
                updatedChanged,
                addedChanged
            );
            return __result__;
        }

        /// <summary>
        /// Reads all four streams on every call, so each Changed_A8JGbead2bxNdnPybiEqVS instance
        /// gets the current dictionary even when no flag ends up set.
        /// </summary>
        public SelectClipsStream_A38gLuSU7stPxu92F6dT2D Update(
            global::Tilda.Sync.TClient TClient_In,
            out bool AddClips_Out,
            out bool RemoveClips_Out,
            out bool UpdateClips_Out,
            out bool UpdateAllClips_Out,
            out bool ReadStream_Out,
            out Dictionary<string, string[]> ClipsStream_Out)
        {
            var removedChanged = RemovedClipsChanged;
            var removedStream = RemovedClipsStream;
            var removedClips = TClient_In.GetClipsFromStream(removedStream);
            var removedChangedNext = removedChanged.Update(
                removedClips,
                out var removedHasChanged,
                out _);
            var connectionOpen = ConnectionOpenEdge;
            // The input to OnOpenControl is always false here; only its second output is used.
            var openIn = false;
            var connectionOpenNext = connectionOpen.Update(
                openIn,
                out var isFirstFrame);
            var notFirstFrame = !isFirstFrame;
            // The non-short-circuit & combines the three conditions. For example,
            // removedHasChanged true, isFirstFrame false and IsConnected true give removeClips
            // true; if any one of these fails, the result is false.
            var removedAfterFirstFrame = removedHasChanged & notFirstFrame;
            var isConnected = TClient_In.IsConnected();
            var removeClips = removedAfterFirstFrame & isConnected;

            // Same gating as for removed clips, applied to the updated stream.
            var updatedChanged = UpdatedClipsChanged;
            var updatedStream = UpdatedClipsStream;
            var updatedClips = TClient_In.GetClipsFromStream(updatedStream);
            var updatedChangedNext = updatedChanged.Update(
                updatedClips,
                out var updatedHasChanged,
                out _);
            var updatedAfterFirstFrame = updatedHasChanged & notFirstFrame;
            var updateClips = updatedAfterFirstFrame & isConnected;

            // Same gating again for the added stream; note that the state field is read after the
            // stream here, which changes nothing.
            var addedStream = AddedClipsStream;
            var addedChanged = AddedClipsChanged;
            var addedClips = TClient_In.GetClipsFromStream(addedStream);
            var addedChangedNext = addedChanged.Update(
                addedClips,
                out var addedHasChanged,
                out _);
            var addedAfterFirstFrame = addedHasChanged & notFirstFrame;
            var addClips = addedAfterFirstFrame & isConnected;

            // Same gating for the whole-clip stream; its flag is reported as UpdateAllClips_Out.
            var allChanged = AllClipsChanged;
            var allStream = AllClipsStream;
            var allClips = TClient_In.GetClipsFromStream(allStream);
            var allChangedNext = allChanged.Update(
                allClips,
                out var allHasChanged,
                out _);
            var allAfterFirstFrame = allHasChanged & notFirstFrame;
            var updateAllClips = allAfterFirstFrame & isConnected;

            var noneSelected = false;
            // The order of these adds sets the priority of the scan below: added, removed,
            // updated, all, then a constant false.
            var flagsBuilder = CollectionBuilders.GetBuilder<bool>(StreamFlagsCache, 5);
            flagsBuilder.Add(addClips);
            flagsBuilder.Add(removeClips);
            flagsBuilder.Add(updateClips);
            flagsBuilder.Add(updateAllClips);
            // The constant false makes sure the scan below ends at index 4 when no real flag is
            // set.
            flagsBuilder.Add(noneSelected);
            var flagsSpread = flagsBuilder.Commit();
            var flags = global::_VL_Collections_.Collections.Spread._Operations_.Cons<bool>(flagsSpread);

            // Takes the index of the first true flag. For example, if removeClips and updateClips
            // are both true, index 0 is false, index 1 is true, so selectedIndex becomes 1 and the
            // loop breaks. If all flags are false, the last assignment leaves selectedIndex at 4.
            var selectedIndex = 0;
            var index = 0;
            foreach (var flag in global::VL.Core.CompilerServices.CollectionExtensions.AsArray<bool>(flags))
            {
                selectedIndex = index;
                if (flag)
                    break;
                index++;
            }

            // ReadStream_Out is true when any of the four gated flags is true, whichever one was
            // selected.
            var addedOrRemoved = addClips | removeClips;
            var addedRemovedOrUpdated = addedOrRemoved | updateClips;
            var anyChanged = addedRemovedOrUpdated | updateAllClips;

            // Slot 4 holds a fresh empty dictionary, so a call with no flags set returns an empty
            // clip set.
            var emptyClips = global::_VL_Collections_.Collections.Mutable.MutableDictionary.Advanced._Operations_.CreateDefault<string, string[]>();
            // The streams are added in the same order as the flags, so selectedIndex picks the
            // dictionary whose flag won the scan.
            var streamsBuilder = CollectionBuilders.GetBuilder<Dictionary<string, string[]>>(ClipStreamsCache, 5);
            streamsBuilder.Add(addedClips);
            streamsBuilder.Add(removedClips);
            streamsBuilder.Add(updatedClips);
            streamsBuilder.Add(allClips);
            streamsBuilder.Add(emptyClips);
            var streamsSpread = streamsBuilder.Commit();
            var streams = global::_VL_Collections_.Collections.Spread._Operations_.Cons<Dictionary<string, string[]>>(streamsSpread);
            // Fallback passed to GetSlice; selectedIndex stays within 0 to 4, and the spread has
            // five entries.
            var fallbackClips = global::_VL_Collections_.Collections.Mutable.MutableDictionary.Advanced._Operations_.CreateDefault<string, string[]>();
            var selectedClips = global::VL.Lib.Collections.SpreadNodes.GetSlice<Dictionary<string, string[]>>(
                streams,
                fallbackClips,
                selectedIndex);

            AddClips_Out = addClips;
            RemoveClips_Out = removeClips;
            UpdateClips_Out = updateClips;
            UpdateAllClips_Out = updateAllClips;
            ReadStream_Out = anyChanged;
            ClipsStream_Out = selectedClips;
            // The committed spreads become the next caches, and the updated children replace the
            // old ones.
            return __With__(
                streamsSpread,
                flagsSpread,
                removedChangedNext,
                connectionOpenNext,
                allChangedNext,
                updatedChangedNext,
                addedChangedNext);
        }

        /// <summary>
        /// Builds a node on NodeContext.Default with default children and empty caches, without
        /// creating sub-contexts.
        /// </summary>
        [CreateDefault]
        public static SelectClipsStream_A38gLuSU7stPxu92F6dT2D CreateDefault()
        {
            return new SelectClipsStream_A38gLuSU7stPxu92F6dT2D(
                NodeContext.Default,
                NewIdentity(),
                global::_VL_Collections_.Collections.Spread._Operations_.CreateDefault<Dictionary<string, string[]>>(),
                global::_VL_Collections_.Collections.Spread._Operations_.CreateDefault<bool>(),
                Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>>.CreateDefault<__WITNESS__>(),
                OnOpenControl.CreateDefault(),
                Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>>.CreateDefault<__WITNESS__>(),
                Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>>.CreateDefault<__WITNESS__>(),
                Changed_A8JGbead2bxNdnPybiEqVS<Dictionary<string, string[]>>.CreateDefault<__WITNESS__>());
        }

        /// <summary>
        /// Runs one Update against a newly constructed TClient, discards all outputs, and returns
        /// the next state.
        /// </summary>
        public static SelectClipsStream_A38gLuSU7stPxu92F6dT2D __RunSelectClipsStream(SelectClipsStream_A38gLuSU7stPxu92F6dT2D Input_In)
        {
            global::Tilda.Sync.TClient client = new global::Tilda.Sync.TClient();
            var __result__ = Input_In.Update(
                client,
                out var AddClips_Out,
                out var RemoveClips_Out,
                out var UpdateClips_Out,
                out var UpdateAllClips_Out,
                out var ReadStream_Out,
                out var ClipsStream_Out);
            return __result__;
        }

        /// <summary>
        /// These four stream selectors are deserialized from their names once, when the type is
        /// initialized; Update passes each one to GetClipsFromStream.
        /// </summary>
        public static global::Tilda.Sync.TClient.ClipStream AddedClipsStream = global::VL.Core.CompilationHelper.Deserialize<global::Tilda.Sync.TClient.ClipStream>("AddedClips");

        public static global::Tilda.Sync.TClient.ClipStream RemovedClipsStream = global::VL.Core.CompilationHelper.Deserialize<global::Tilda.Sync.TClient.ClipStream>("RemovedClips");

        public static global::Tilda.Sync.TClient.ClipStream UpdatedClipsStream = global::VL.Core.CompilationHelper.Deserialize<global::Tilda.Sync.TClient.ClipStream>("UpdatedClips");

        public static global::Tilda.Sync.TClient.ClipStream AllClipsStream = global::VL.Core.CompilationHelper.Deserialize<global::Tilda.Sync.TClient.ClipStream>("AllClips");
    }
}
