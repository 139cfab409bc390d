/*
 * Keeps a timeline in step with a remote client, one call of Update per frame, with the previous
 * instance fed back in. A pull (requested, triggered by the client, or on connecting) reads the
 * client's flat key/value timeline. It drops the fixed header keys, parses the categories XML and
 * each remaining clip's XML, and writes GUID, name, framebase, categories and clips onto the
 * incoming timeline. The same call can upload categories, send or delete clips and trigger a push
 * through the uploader, recording server timestamps in the nested state classes. Every piece of
 * state reaches the next frame only through the slots returned by __With__.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Collections;
using VL.Lib.Primitive.IfRegion;
using _CoreLibBasics_.Control;
using _Tilda_Core_.VL.Tilda;
using UploadTimelineToServerInstantly_BX6UUlAjuRiOEiQAM1y88E = global::Tilda.UploadTimelineToServerInstantly;
#endregion Usings
#pragma warning disable 109

namespace _Tilda_Sync_.VL.Tilda
{
    /// <summary>
    /// Stateful sync node; its slots hold the connection edge detector, the uploader, four
    /// ImmutableManager state holders and the clip dictionaries and pull flag produced by the last
    /// Update.
    /// </summary>
    [Serializable]
    [Element(TracingId = 13819u, PersistentId = "ADthxMeYQG1LUhDaUCaoU5")]
    public class Timeline_ADthxMeYQG1LUhDaUCaoU5 : VLObject, IDisposable
    {
        #region CopyConstructors
        /// <summary>
        /// Stores the nine slot values as given, with no copying or validation; Create,
        /// CreateDefault and __With__ all go through here.
        /// </summary>
        public Timeline_ADthxMeYQG1LUhDaUCaoU5 (
            NodeContext context,
            uint identity,
            ImmutableManager<SetClipState> __slot_AdN07i0yhv1L8uRkA1repm,
            ImmutableDictionary<Guid, IClip_I> __slot_AYTT6NFmUvSMlJf9WSziJp,
            TogEdge_GJoUlOOEtqiM4g67HVecyr __slot_BGVkqq0gRrdNKG5xGYiLKF,
            ImmutableManager<CategoriesState> __slot_GJk3GPmmW8SMEyViF8lCiu,
            bool __slot_HEovvByv3bTQPZJwDEFeiw,
            ImmutableManager<TimelineKeys> __slot_KH7rRyZpuTsOVuL0pX4l78,
            ImmutableDictionary<Guid, IClip_I> __slot_Lmz6XfmylMgO62K5uj2PNc,
            ImmutableManager<RemoveClipState> __slot_PqSDmMnOGTSObxiFBW41r2,
            UploadTimelineToServerInstantly_BX6UUlAjuRiOEiQAM1y88E __slot_UyiG88T7MRpOqkZXWXjlgk
        ) : base(context, identity)
        {
            this.__slot_AdN07i0yhv1L8uRkA1repm = __slot_AdN07i0yhv1L8uRkA1repm;
            this.__slot_AYTT6NFmUvSMlJf9WSziJp = __slot_AYTT6NFmUvSMlJf9WSziJp;
            this.__slot_BGVkqq0gRrdNKG5xGYiLKF = __slot_BGVkqq0gRrdNKG5xGYiLKF;
            this.__slot_GJk3GPmmW8SMEyViF8lCiu = __slot_GJk3GPmmW8SMEyViF8lCiu;
            this.__slot_HEovvByv3bTQPZJwDEFeiw = __slot_HEovvByv3bTQPZJwDEFeiw;
            this.__slot_KH7rRyZpuTsOVuL0pX4l78 = __slot_KH7rRyZpuTsOVuL0pX4l78;
            this.__slot_Lmz6XfmylMgO62K5uj2PNc = __slot_Lmz6XfmylMgO62K5uj2PNc;
            this.__slot_PqSDmMnOGTSObxiFBW41r2 = __slot_PqSDmMnOGTSObxiFBW41r2;
            this.__slot_UyiG88T7MRpOqkZXWXjlgk = __slot_UyiG88T7MRpOqkZXWXjlgk;
        }
        
        /// <summary>
        /// Applies a new set of slots. In an immutable context it allocates a copy only if at least
        /// one argument differs from the current field by !=, otherwise it returns this, so a
        /// caller can see "nothing changed" by reference. In a mutable context it overwrites all
        /// nine fields in place and always returns this.
        /// </summary>
        public Timeline_ADthxMeYQG1LUhDaUCaoU5 __With__
        (
            ImmutableManager<SetClipState> __slot_AdN07i0yhv1L8uRkA1repm,
            ImmutableDictionary<Guid, IClip_I> __slot_AYTT6NFmUvSMlJf9WSziJp,
            TogEdge_GJoUlOOEtqiM4g67HVecyr __slot_BGVkqq0gRrdNKG5xGYiLKF,
            ImmutableManager<CategoriesState> __slot_GJk3GPmmW8SMEyViF8lCiu,
            bool __slot_HEovvByv3bTQPZJwDEFeiw,
            ImmutableManager<TimelineKeys> __slot_KH7rRyZpuTsOVuL0pX4l78,
            ImmutableDictionary<Guid, IClip_I> __slot_Lmz6XfmylMgO62K5uj2PNc,
            ImmutableManager<RemoveClipState> __slot_PqSDmMnOGTSObxiFBW41r2,
            UploadTimelineToServerInstantly_BX6UUlAjuRiOEiQAM1y88E __slot_UyiG88T7MRpOqkZXWXjlgk
        )
         {
            // This one flag chooses between copy-on-change and in-place mutation; both branches
            // must keep the same nine slots in the same order.
            if (Context.IsImmutable)
            {
                return (__slot_AdN07i0yhv1L8uRkA1repm != this.__slot_AdN07i0yhv1L8uRkA1repm || __slot_AYTT6NFmUvSMlJf9WSziJp != this.__slot_AYTT6NFmUvSMlJf9WSziJp || __slot_BGVkqq0gRrdNKG5xGYiLKF != this.__slot_BGVkqq0gRrdNKG5xGYiLKF || __slot_GJk3GPmmW8SMEyViF8lCiu != this.__slot_GJk3GPmmW8SMEyViF8lCiu || __slot_HEovvByv3bTQPZJwDEFeiw != this.__slot_HEovvByv3bTQPZJwDEFeiw || __slot_KH7rRyZpuTsOVuL0pX4l78 != this.__slot_KH7rRyZpuTsOVuL0pX4l78 || __slot_Lmz6XfmylMgO62K5uj2PNc != this.__slot_Lmz6XfmylMgO62K5uj2PNc || __slot_PqSDmMnOGTSObxiFBW41r2 != this.__slot_PqSDmMnOGTSObxiFBW41r2 || __slot_UyiG88T7MRpOqkZXWXjlgk != this.__slot_UyiG88T7MRpOqkZXWXjlgk)
                    ? new Timeline_ADthxMeYQG1LUhDaUCaoU5(Context, Identity, __slot_AdN07i0yhv1L8uRkA1repm, __slot_AYTT6NFmUvSMlJf9WSziJp, __slot_BGVkqq0gRrdNKG5xGYiLKF, __slot_GJk3GPmmW8SMEyViF8lCiu, __slot_HEovvByv3bTQPZJwDEFeiw, __slot_KH7rRyZpuTsOVuL0pX4l78, __slot_Lmz6XfmylMgO62K5uj2PNc, __slot_PqSDmMnOGTSObxiFBW41r2, __slot_UyiG88T7MRpOqkZXWXjlgk)
                    : this;
            }
            else
            {
                this.__slot_AdN07i0yhv1L8uRkA1repm = __slot_AdN07i0yhv1L8uRkA1repm;
                this.__slot_AYTT6NFmUvSMlJf9WSziJp = __slot_AYTT6NFmUvSMlJf9WSziJp;
                this.__slot_BGVkqq0gRrdNKG5xGYiLKF = __slot_BGVkqq0gRrdNKG5xGYiLKF;
                this.__slot_GJk3GPmmW8SMEyViF8lCiu = __slot_GJk3GPmmW8SMEyViF8lCiu;
                this.__slot_HEovvByv3bTQPZJwDEFeiw = __slot_HEovvByv3bTQPZJwDEFeiw;
                this.__slot_KH7rRyZpuTsOVuL0pX4l78 = __slot_KH7rRyZpuTsOVuL0pX4l78;
                this.__slot_Lmz6XfmylMgO62K5uj2PNc = __slot_Lmz6XfmylMgO62K5uj2PNc;
                this.__slot_PqSDmMnOGTSObxiFBW41r2 = __slot_PqSDmMnOGTSObxiFBW41r2;
                this.__slot_UyiG88T7MRpOqkZXWXjlgk = __slot_UyiG88T7MRpOqkZXWXjlgk;
                return this;
            }
        }
        #endregion CopyConstructors
        
        #region Constructors
        /// <summary>
        /// Builds a live instance. The sub-context ids 13863 and 15457 equal the TracingIds of the
        /// edge detector and uploader fields, which ties each child to its slot. Managers start at
        /// Default, both clip dictionaries start empty and the pull flag starts false.
        /// </summary>
        [CreateNew]
        public static Timeline_ADthxMeYQG1LUhDaUCaoU5 Create(NodeContext Node_Context)
        {
            // Throws InsufficientExecutionStackException rather than overflowing the stack when
            // nested node creation runs deep.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            NodeContext c = Node_Context.CreateSubContext(13863);
            
            TogEdge_GJoUlOOEtqiM4g67HVecyr s = TogEdge_GJoUlOOEtqiM4g67HVecyr.Create(c);
            NodeContext ac = Node_Context.CreateSubContext(15457);
            
            UploadTimelineToServerInstantly_BX6UUlAjuRiOEiQAM1y88E ad = UploadTimelineToServerInstantly_BX6UUlAjuRiOEiQAM1y88E.Create(ac);
            return new Timeline_ADthxMeYQG1LUhDaUCaoU5(Node_Context, NewIdentity(), ImmutableManager<SetClipState>.Default, _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<Guid, IClip_I>(), s, ImmutableManager<CategoriesState>.Default, false, ImmutableManager<TimelineKeys>.Default, _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<Guid, IClip_I>(), ImmutableManager<RemoveClipState>.Default, ad);
        }

        /// <summary>
        /// Same initial slot values as Create, but on NodeContext.Default and with default
        /// children, so no sub-contexts are made.
        /// </summary>
        [CreateDefault]
        public static Timeline_ADthxMeYQG1LUhDaUCaoU5 CreateDefault()
        {
            return new Timeline_ADthxMeYQG1LUhDaUCaoU5(NodeContext.Default, NewIdentity(), ImmutableManager<SetClipState>.Default, _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<Guid, IClip_I>(), TogEdge_GJoUlOOEtqiM4g67HVecyr.CreateDefault(), ImmutableManager<CategoriesState>.Default, false, ImmutableManager<TimelineKeys>.Default, _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<Guid, IClip_I>(), ImmutableManager<RemoveClipState>.Default, UploadTimelineToServerInstantly_BX6UUlAjuRiOEiQAM1y88E.CreateDefault());
        }
        #endregion Constructors

        /// <summary>
        /// Per-frame step, in a fixed order. It detects the connection edge, pulls, uploads
        /// categories, sends clips, runs the uploader, reads Timeline_In's clips, deletes clips,
        /// and finally stores the results through __With__. Later steps see the timestamps written
        /// by earlier ones.
        /// </summary>
        public Timeline_ADthxMeYQG1LUhDaUCaoU5 Update(TildaTimeline_C Timeline_In, global::Tilda.Sync.TClient TClient_In, bool SetClip_In, bool RemoveClip_In, ImmutableDictionary<string, string> SendedClips_In, bool SetCategoris_In, ImmutableDictionary<string, TildaCategory_R> Categories_In, bool PushTimeline_In, bool PullTimeline_In, bool PullDPush_OnConnect_In)
        {
            bool connectedEdge, disconnectedEdge;
            // The stored edge detector is fed the client's connection state each frame. Its
            // returned instance goes back into the slot so the next frame compares against this
            // one.
            TogEdge_GJoUlOOEtqiM4g67HVecyr connectionEdge = __slot_BGVkqq0gRrdNKG5xGYiLKF.Update(TClient_In.IsConnected(), out connectedEdge, out disconnectedEdge);
            UploadTimelineToServerInstantly_BX6UUlAjuRiOEiQAM1y88E uploader = __slot_UyiG88T7MRpOqkZXWXjlgk;
            ImmutableManager<TimelineKeys> keysManager = __slot_KH7rRyZpuTsOVuL0pX4l78;

            // PullDPush_OnConnect_In picks what a fresh connection does. False makes it pull here;
            // true makes it push at the push step below. A single connect never triggers both.
            bool pullOnConnect = connectedEdge & !PullDPush_OnConnect_In;
            // Non-short-circuit | means TClient_In.Pull() is evaluated every frame, even when a
            // pull is already requested.
            bool pull = PullTimeline_In | pullOnConnect | TClient_In.Pull();

            TildaTimeline_C pulledTimeline;
            if (pull)
            {
                TimelineKeys keys;
                // The keys state is created lazily the first time a pull happens, then kept by the
                // manager.
                if (!keysManager.GetState(out keys))
                {
                    keys = new TimelineKeys(Context, NewIdentity());
                }
                // The flat map holds header entries (GUID, Name, Framebase, Timestamp), one
                // Categories entry holding XML, and one entry per clip.
                ImmutableDictionary<string, string> elements = TClient_In.GetTimeline();
                string guidKey = "GUID";
                // Each header key is removed step by step, and each header value is later read
                // from the dictionary that still contained it. GUID is read from elements, Name
                // from withoutGuid, Framebase from withoutName.
                ImmutableDictionary<string, string> withoutGuid = elements.Remove(guidKey);
                string nameKey = "Name";
                ImmutableDictionary<string, string> withoutName = withoutGuid.Remove(nameKey);
                string framebaseKey = "Framebase";
                ImmutableDictionary<string, string> withoutFramebase = withoutName.Remove(framebaseKey);
                ImmutableDictionary<string, string> withoutTimestamp = withoutFramebase.Remove("Timestamp");
                string categoriesKey = "Categories";
                string categoriesXml;
                // The Categories entry must be present and hold well-formed XML, since
                // XElement.Parse below throws on malformed text.
                withoutTimestamp.TryGetValue(categoriesKey, out categoriesXml);
                XElement categoriesElement = XElement.Parse(categoriesXml, LoadOptions.None);
                // Removing Categories leaves only clip entries, so every remaining pair is treated
                // as a clip; adding any other header key on the server would make the loop try to
                // parse it as a clip.
                ImmutableDictionary<string, string> clipElements = withoutTimestamp.Remove(categoriesKey);

                ImmutableDictionary<Guid, IClip_I> clips = _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<Guid, IClip_I>();
                Guid clipGuid = default(Guid);
                // The entry key is not used; each clip's dictionary key comes from the GUID the
                // deserialized clip reports. Entries are visited in whatever order the immutable
                // dictionary gives.
                foreach (KeyValuePair<string, string> element in clipElements)
                {
                    // Backslashes in front of quotes are removed from each stored clip string before
                    // parsing, undoing the quote escaping of the upload.
                    string clipXml = _CoreLibBasics_.Primitive.String._Operations_.Replace(element.Value, "\\\"", "\"");
                    XElement clipElement = XElement.Parse(clipXml, LoadOptions.None);
                    IClip_I clip = Serialization.Deserialize<IClip_I>(ClipFactory, clipElement);
                    // Add rejects a second clip whose GUID is already present with a different
                    // value. Two server entries carrying the same clip GUID therefore fail the
                    // pull.
                    clip = clip.GetGUID(out clipGuid);
                    clips = clips.Add(clipGuid, clip);
                }

                // Categories use their own factory, separate from the clip factory and the one
                // used for serializing.
                ImmutableDictionary<string, TildaCategory_R> categories = Serialization.Deserialize<ImmutableDictionary<string, TildaCategory_R>>(CategoriesDeserializeFactory, categoriesElement);

                string guidText;
                elements.TryGetValue(guidKey, out guidText);
                Guid guid;
                // The parse result is not checked; a missing or malformed GUID leaves Guid.Empty,
                // which is then set on the timeline.
                Guid.TryParse(guidText, out guid);
                string name;
                withoutGuid.TryGetValue(nameKey, out name);
                string framebaseText;
                withoutName.TryGetValue(framebaseKey, out framebaseText);
                int framebase = default(int);
                // The success flag is ignored; framebase becomes whatever the parse writes out,
                // even for missing text.
                global::VL.Lib.Primitive.StringExtensions.TryParse(framebaseText, out framebase);

                // ClearClips comes before SetClips in the chain, so the pulled clips are applied
                // to a timeline that has just been cleared rather than merged with its previous
                // clips.
                pulledTimeline = Timeline_In.SetGUID(guid)
                    .SetName(name)
                    .SetFramebase(framebase)
                    .SetCategoriesSilently(categories)
                    .ClearClips()
                    .SetClips(clips);
                // Only re-stores the keys state; its __With__ returns the same object in both
                // branches.
                keysManager = keysManager.Update(keys.__With__());
            }
            else
            {
                // Without a pull a fresh default timeline is used. pulledClips then reflects that
                // default, not the last pulled timeline.
                pulledTimeline = TildaTimeline_C.CreateDefault();
            }
            ImmutableDictionary<Guid, IClip_I> pulledClips = default(ImmutableDictionary<Guid, IClip_I>);
            Spread<IClip_I> pulledClipSpread = default(Spread<IClip_I>);
            // pulledClips ends up in the slot that mirrors the pulled timeline, separate from the
            // Timeline_In clips read after the upload.
            pulledTimeline.GetClips(out pulledClips, out pulledClipSpread);

            ImmutableManager<CategoriesState> categoriesManager = __slot_GJk3GPmmW8SMEyViF8lCiu;
            // Category upload runs after the pull, so categories pulled this frame and categories
            // set this frame both reach the server in that order.
            if (SetCategoris_In)
            {
                CategoriesState categoriesState;
                if (!categoriesManager.GetState(out categoriesState))
                {
                    categoriesState = new CategoriesState(Context, NewIdentity());
                }
                string elementKey = "Categories";
                // Serialized categories go to the server under the same Categories key that the
                // pull reads back.
                XElement categoriesElement = Serialization.Serialize<ImmutableDictionary<string, TildaCategory_R>>(CategoriesSerializeFactory, Categories_In, false);
                string elementValue = global::VL.Lib.Primitive.Object.ObjectHelpers.ToString(categoriesElement);
                DateTimeOffset timestamp = default(DateTimeOffset);
                TClient_In.SetTimelineElement(in elementKey, in elementValue, out timestamp);
                // The server's timestamp for this write is stored on Timeline_In as text.
                Timeline_In.SetTimestamp(timestamp.ToString());
                categoriesManager = categoriesManager.Update(categoriesState.__With__());
            }

            // Mirrors the pull-on-connect case, covering the other value of
            // PullDPush_OnConnect_In.
            bool pushOnConnect = connectedEdge & PullDPush_OnConnect_In;
            bool push = PushTimeline_In | pushOnConnect;
            ImmutableManager<SetClipState> setClipManager = __slot_AdN07i0yhv1L8uRkA1repm;
            ImmutableManager<RemoveClipState> removeClipManager = __slot_PqSDmMnOGTSObxiFBW41r2;

            // Each entry of SendedClips_In is written as one timeline element, key and value
            // unchanged. Example: entries A, B, C answered with timestamps t1, t2, t3 leave
            // lastTimestamp = t3. An empty dictionary keeps the previously stored UTC, default on
            // first use, and writes that to the timeline.
            if (SetClip_In)
            {
                SetClipState setClipState;
                if (!setClipManager.GetState(out setClipState))
                {
                    setClipState = new SetClipState(Context, NewIdentity(), default(DateTimeOffset));
                }
                DateTimeOffset lastTimestamp = setClipState.UTC;
                DateTimeOffset timestamp = default(DateTimeOffset);
                foreach (KeyValuePair<string, string> sendedClip in SendedClips_In)
                {
                    string value = sendedClip.Value;
                    string key = sendedClip.Key;
                    TClient_In.SetTimelineElement(in key, in value, out timestamp);
                    lastTimestamp = timestamp;
                }
                Timeline_In.SetTimestamp(lastTimestamp.ToString());
                // The last send timestamp persists in SetClipState, so a later empty send reuses
                // it.
                setClipManager = setClipManager.Update(setClipState.__With__(lastTimestamp));
            }

            // The uploader runs after categories and clips are written, so a push in this frame
            // sees the timestamps just set on Timeline_In.
            UploadTimelineToServerInstantly_BX6UUlAjuRiOEiQAM1y88E uploaded = uploader.Update(Timeline_In, TClient_In, push);
            ImmutableDictionary<Guid, IClip_I> timelineClips = default(ImmutableDictionary<Guid, IClip_I>);
            Spread<IClip_I> timelineClipSpread = default(Spread<IClip_I>);
            // Clips are read from Timeline_In after the upload and stored in the clip slot
            // returned below.
            Timeline_In.GetClips(out timelineClips, out timelineClipSpread);

            // Deletion reuses the keys of SendedClips_In and ignores their values. With SetClip_In
            // and RemoveClip_In both true, the same keys are first written and then deleted in one
            // frame.
            if (RemoveClip_In)
            {
                RemoveClipState removeClipState;
                if (!removeClipManager.GetState(out removeClipState))
                {
                    removeClipState = new RemoveClipState(Context, NewIdentity(), default(DateTimeOffset));
                }
                // Same timestamp rule as for sending: the last deletion's timestamp wins, and an
                // empty dictionary keeps the stored one.
                DateTimeOffset lastTimestamp = removeClipState.UTC;
                DateTimeOffset timestamp = default(DateTimeOffset);
                foreach (KeyValuePair<string, string> sendedClip in SendedClips_In)
                {
                    string key = sendedClip.Key;
                    TClient_In.DeleteTimelineElement(key, out timestamp);
                    lastTimestamp = timestamp;
                }
                Timeline_In.SetTimestamp(lastTimestamp.ToString());
                removeClipManager = removeClipManager.Update(removeClipState.__With__(lastTimestamp));
            }

            // Slot order follows the field declarations. The pull flag becomes the bool slot,
            // pulledClips the second clip dictionary, timelineClips the first.
            return __With__(setClipManager, timelineClips, connectionEdge, categoriesManager, pull, keysManager, pulledClips, removeClipManager, uploaded);
        }

        /// <summary>
        /// Runs a single Update with a fresh default timeline, a new client, every trigger off,
        /// empty clip and category maps, and the on-connect mode set to push.
        /// </summary>
        public static Timeline_ADthxMeYQG1LUhDaUCaoU5 __RunTimeline(Timeline_ADthxMeYQG1LUhDaUCaoU5 Input_In)
        {
            TildaTimeline_C timeline = TildaTimeline_C.CreateDefault();
            global::Tilda.Sync.TClient client = new global::Tilda.Sync.TClient();
            return Input_In.Update(timeline, client, false, false, DefaultSendedClips, false, DefaultCategories, false, false, true);
        }

        /// <summary>
        /// Disposes the four ImmutableManager slots; the edge detector, uploader and clip
        /// dictionaries are not passed to SafeDispose here.
        /// </summary>
        void IDisposable.Dispose()
        {
            CompilationHelper.SafeDispose(__slot_AdN07i0yhv1L8uRkA1repm);
            CompilationHelper.SafeDispose(__slot_GJk3GPmmW8SMEyViF8lCiu);
            CompilationHelper.SafeDispose(__slot_KH7rRyZpuTsOVuL0pX4l78);
            CompilationHelper.SafeDispose(__slot_PqSDmMnOGTSObxiFBW41r2);
        }
        
        #region Fields
        /// <summary>
        /// Holds the SetClipState that keeps the last clip-send timestamp.
        /// </summary>
        [Element(TracingId = 14885u, PersistentId = "AdN07i0yhv1L8uRkA1repm", IsManaged = true, IsAutoGenerated = true)]
        public ImmutableManager<SetClipState> __slot_AdN07i0yhv1L8uRkA1repm;

        /// <summary>
        /// Clips of Timeline_In as read after the upload step.
        /// </summary>
        [Element(TracingId = 15895u, PersistentId = "AYTT6NFmUvSMlJf9WSziJp")]
        public ImmutableDictionary<Guid, IClip_I> __slot_AYTT6NFmUvSMlJf9WSziJp;

        /// <summary>
        /// Edge detector state carried between frames; created in a sub-context with this field's
        /// TracingId.
        /// </summary>
        [Element(TracingId = 13863u, PersistentId = "BGVkqq0gRrdNKG5xGYiLKF", IsManaged = true, IsAutoGenerated = true)]
        public TogEdge_GJoUlOOEtqiM4g67HVecyr __slot_BGVkqq0gRrdNKG5xGYiLKF;

        /// <summary>
        /// Holds the lazily created CategoriesState.
        /// </summary>
        [Element(TracingId = 15497u, PersistentId = "GJk3GPmmW8SMEyViF8lCiu", IsManaged = true, IsAutoGenerated = true)]
        public ImmutableManager<CategoriesState> __slot_GJk3GPmmW8SMEyViF8lCiu;
        
        /// <summary>
        /// True for an instance returned from a frame in which a pull ran.
        /// </summary>
        [Element(TracingId = 15934u, PersistentId = "HEovvByv3bTQPZJwDEFeiw")]
        public bool __slot_HEovvByv3bTQPZJwDEFeiw;

        /// <summary>
        /// Holds the lazily created TimelineKeys state.
        /// </summary>
        [Element(TracingId = 13882u, PersistentId = "KH7rRyZpuTsOVuL0pX4l78", IsManaged = true, IsAutoGenerated = true)]
        public ImmutableManager<TimelineKeys> __slot_KH7rRyZpuTsOVuL0pX4l78;

        /// <summary>
        /// Clips of the timeline built by the last pull, or of a default timeline on frames without
        /// one.
        /// </summary>
        [Element(TracingId = 15969u, PersistentId = "Lmz6XfmylMgO62K5uj2PNc")]
        public ImmutableDictionary<Guid, IClip_I> __slot_Lmz6XfmylMgO62K5uj2PNc;

        /// <summary>
        /// Holds the RemoveClipState that keeps the last deletion timestamp.
        /// </summary>
        [Element(TracingId = 15108u, PersistentId = "PqSDmMnOGTSObxiFBW41r2", IsManaged = true, IsAutoGenerated = true)]
        public ImmutableManager<RemoveClipState> __slot_PqSDmMnOGTSObxiFBW41r2;
        
        /// <summary>
        /// Uploader node, replaced each frame by the instance its Update returns.
        /// </summary>
        [Element(TracingId = 15457u, PersistentId = "UyiG88T7MRpOqkZXWXjlgk", IsManaged = true, IsAutoGenerated = true)]
        public UploadTimelineToServerInstantly_BX6UUlAjuRiOEiQAM1y88E __slot_UyiG88T7MRpOqkZXWXjlgk;
        
        [Element(TracingId = 15423u, PersistentId = "ODgTMpn29FDOxsoHF8pfB2")]
        public static string __slot_ODgTMpn29FDOxsoHF8pfB2 = "Oh, Baby, please don't cry";

        /// <summary>
        /// Three separate factory instances back clip deserialization, category deserialization and
        /// category serialization.
        /// </summary>
        private static IVLFactory ClipFactory = _System_Reflection_.System.Reflection.IVLFactory.Experimental._Operations_.CreateDefault();
        private static IVLFactory CategoriesDeserializeFactory = _System_Reflection_.System.Reflection.IVLFactory.Experimental._Operations_.CreateDefault();
        private static IVLFactory CategoriesSerializeFactory = _System_Reflection_.System.Reflection.IVLFactory.Experimental._Operations_.CreateDefault();
        /// <summary>
        /// Empty inputs used only by __RunTimeline.
        /// </summary>
        private static ImmutableDictionary<string, string> DefaultSendedClips = _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<string, string>();
        private static ImmutableDictionary<string, TildaCategory_R> DefaultCategories = _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<string, TildaCategory_R>();
        #endregion Fields
        
        #region Classes
        
        /// <summary>
        /// Carries the timeline key names as static strings. Update uses literal strings of the
        /// same values, so changing these fields does not change what Update reads.
        /// </summary>
        [Serializable]
        [Element(TracingId = 13882u)]
        public class TimelineKeys : VLObject
        {
            [Element(TracingId = 13931u, PersistentId = "TfwlmWkxzvlOgWpJOC1oI2")]
            public static string __slot_TfwlmWkxzvlOgWpJOC1oI2 = "Name";
            
            [Element(TracingId = 13939u, PersistentId = "SsFAcROTn35OHBeXACCObe")]
            public static string __slot_SsFAcROTn35OHBeXACCObe = "GUID";
            
            [Element(TracingId = 13987u, PersistentId = "Ts9rt8WXTEYPSopK0G7vlM")]
            public static string __slot_Ts9rt8WXTEYPSopK0G7vlM = "Timestamp";
            
            [Element(TracingId = 14119u, PersistentId = "BjTn1ScaWShMDVEwUNkusO")]
            public static string __slot_BjTn1ScaWShMDVEwUNkusO = "Framebase";
            
            [Element(TracingId = 14472u, PersistentId = "TERa2IErXKaO1GeGJSUGMr")]
            public static string __slot_TERa2IErXKaO1GeGJSUGMr = "Categories";
            
            /// <summary>
            /// The base receives the context with WithIsImmutable(false); the same is done in each
            /// of the nested state classes.
            /// </summary>
            public TimelineKeys(NodeContext context, uint identity) : base(context.WithIsImmutable(false), identity)
            {
            }
            
            /// <summary>
            /// Both branches return this; there is no state to copy.
            /// </summary>
            public TimelineKeys __With__() 
            {
                if (Context.IsImmutable)
                {
                    return this;
                }
                else
                {
                    return this;
                }
            }
        }
        
        /// <summary>
        /// Stores the server timestamp of the last clip element sent.
        /// </summary>
        [Serializable]
        [Element(TracingId = 14885u)]
        public class SetClipState : VLObject
        {
            [Element(TracingId = 15021u, PersistentId = "DkDQVYuMTVrP1e15AqrFVw")]
            public DateTimeOffset UTC;
            
            public SetClipState(NodeContext context, uint identity, DateTimeOffset UTC) : base(context.WithIsImmutable(false), identity)
            {
                this.UTC = UTC;
            }
            
            /// <summary>
            /// Immutable context: a new instance only when UTC differs. Example: passing a value
            /// equal to the stored UTC returns this. Otherwise UTC is overwritten in place.
            /// </summary>
            public SetClipState __With__(DateTimeOffset UTC) 
            {
                if (Context.IsImmutable)
                {
                    return !EqualityComparer<DateTimeOffset>.Default.Equals(UTC,this.UTC)
                        ? new SetClipState(Context, Identity, UTC)
                        : this;
                }
                else
                {
                    this.UTC = UTC;
                    return this;
                }
            }
        }
        
        /// <summary>
        /// Stores the server timestamp of the last clip element deleted.
        /// </summary>
        [Serializable]
        [Element(TracingId = 15108u)]
        public class RemoveClipState : VLObject
        {
            [Element(TracingId = 15345u, PersistentId = "BrxC1jeZ6vJNayx1F9lIBy")]
            public DateTimeOffset UTC;
            
            public RemoveClipState(NodeContext context, uint identity, DateTimeOffset UTC) : base(context.WithIsImmutable(false), identity)
            {
                this.UTC = UTC;
            }
            
            /// <summary>
            /// Same copy-or-mutate rule as SetClipState.__With__, applied to the deletion
            /// timestamp.
            /// </summary>
            public RemoveClipState __With__(DateTimeOffset UTC) 
            {
                if (Context.IsImmutable)
                {
                    return !EqualityComparer<DateTimeOffset>.Default.Equals(UTC,this.UTC)
                        ? new RemoveClipState(Context, Identity, UTC)
                        : this;
                }
                else
                {
                    this.UTC = UTC;
                    return this;
                }
            }
        }
        
        /// <summary>
        /// Marker state kept once categories have been uploaded; it has no instance fields.
        /// </summary>
        [Serializable]
        [Element(TracingId = 15497u)]
        public class CategoriesState : VLObject
        {
            [Element(TracingId = 15559u, PersistentId = "DNOPPhc9znVOXYRI59ZcxM")]
            public static string __slot_DNOPPhc9znVOXYRI59ZcxM = "Categories";
            
            public CategoriesState(NodeContext context, uint identity) : base(context.WithIsImmutable(false), identity)
            {
            }
            
            /// <summary>
            /// Both branches return this, so updating the manager with it keeps the same object.
            /// </summary>
            public CategoriesState __With__() 
            {
                if (Context.IsImmutable)
                {
                    return this;
                }
                else
                {
                    return this;
                }
            }
        }
        #endregion Classes
    }
}
