/*
 * Writes a timeline's ID, name, framebase, categories and clips to a TClient as string elements,
 * one key per element, each time Update runs. Static flags choose which elements are sent on every
 * call. A value read from the delay field previousFlush forces all of them to be sent. When
 * Upload_In is true, the database named by databaseName is flushed.
 */
using System;
using VL.Core;
using VL.Lib.Basics.Resources;
using VL.Lib.Collections;
using System.Xml.Serialization;
using System.Collections.Immutable;
using VL.CoreLib;
using Tilda.Sync;
using IVLFactoryExperimental = _System_Reflection_.System.Reflection.IVLFactory.Experimental._Operations_;

namespace Tilda
{
    using VL = global::_Tilda_Core_.VL;
    [ProcessNode]
    public class UploadTimelineToServerInstantly
    {
        /// <summary>
        /// These keys and upload flags are static, so changing one affects every instance of this
        /// node.
        /// </summary>
        public static string ID = "GUID";
        public static string name = "Name";
        public static string framebase = "Framebase";
        public static string categories = "Categories";
        public static bool uploadID = false;
        public static bool uploadname = false;
        public static bool uploadFramebase = false;
        public static bool uploadCategories = false;
        public static bool uploadClips = false;
        public static TClient.Database databaseName = TClient.Database.Timeline;

        /// <summary>
        /// Categories and clips each use their own static factory when serialized.
        /// </summary>
        private static IVLFactory categoriesFactory = IVLFactoryExperimental.CreateDefault();
        private static IVLFactory clipsFactory = IVLFactoryExperimental.CreateDefault();

        public _CoreLibBasics_.Control.FrameDelay_VYPkCl1PIexL9IROxeL6ju<bool> previousFlush;

        public UploadTimelineToServerInstantly(NodeContext nodeContext)
        {
            // The delay starts holding false.
            previousFlush = _CoreLibBasics_.Control.FrameDelay_VYPkCl1PIexL9IROxeL6ju<bool>.Create(nodeContext, false);
        }

        public static UploadTimelineToServerInstantly Create(NodeContext nodeContext) => new UploadTimelineToServerInstantly(nodeContext);

        public static UploadTimelineToServerInstantly CreateDefault() => new UploadTimelineToServerInstantly(NodeContext.Default);

        /// <summary>
        /// Sends the selected timeline parts through TClient_In and returns this same instance.
        /// </summary>
        public UploadTimelineToServerInstantly Update(VL.Tilda.TildaTimeline_C Timeline_In, TClient TClient_In, bool Upload_In)
        {
            Guid timelineID = default;
            string timelineName = default;
            int unusedValue1 = default, unusedValue2 = default;
            ImmutableDictionary<Guid, VL.Tilda.IClip_I> clips = default;
            IObservable<VL.Tilda.IClip_I> clipStream1 = default, clipStream2 = default, clipStream3 = default;
            ImmutableDictionary<string, VL.Tilda.TildaCategory_R> timelineCategories = default;
            int timelineFramebase = default;
            IObservable<VL.Tilda.IClip_I> clipStream4 = default;
            string unusedText = default;
            // Of the values Split yields, only the ID, name, clips, categories and framebase are
            // sent below.
            Timeline_In.Split(out timelineID, out timelineName, out unusedValue1, out unusedValue2, out clips, out clipStream1, out clipStream2, out clipStream3, out timelineCategories, out timelineFramebase, out clipStream4, out unusedText);

            //set up
            var delay = previousFlush.GetValue(out var frame);

            var idKey = ID;
            var nameKey = name;
            var framebaseKey = framebase;
            var categoriesKey = categories;

            // Each element is sent if its flag is set or frame is true. For example, with
            // uploadname false and frame true, sendName is true.
            var sendName = uploadname | frame;
            var sendClips = uploadClips | frame;
            var sendID = uploadID | frame;
            var sendCategories = uploadCategories | frame;
            var sendFramebase = uploadFramebase | frame;

            // frame was read before Upload_In is stored, so this call's Upload_In does not change
            // which elements are sent in this same call.
            previousFlush = delay.SetValue(Upload_In);

            #region Setting all the elements to the Database
            if (Upload_In)
            {
                // The flush depends on Upload_In directly, while the sends above depend on flags
                // or frame.
                TClient_In.FlushDatabase(databaseName);
            }

            if (sendFramebase)
            {
                var framebaseText = timelineFramebase.ToString();
                var framebaseTime = default(DateTimeOffset);
                TClient_In.SetTimelineElement(in framebaseKey, in framebaseText, out framebaseTime);
            }

            if (sendName)
            {
                var nameTime = default(DateTimeOffset);
                TClient_In.SetTimelineElement(in nameKey, in timelineName, out nameTime);
            }

            if (sendID)
            {
                var idText = timelineID.ToString();
                var idTime = default(DateTimeOffset);
                TClient_In.SetTimelineElement(in idKey, in idText, out idTime);
            }

            if (sendCategories)
            {
                // A null serialization result becomes an empty string, so the key is still
                // written.
                var categoriesText = global::VL.Core.Serialization.Serialize<ImmutableDictionary<string, VL.Tilda.TildaCategory_R>>(categoriesFactory, timelineCategories, false)?.ToString() ?? string.Empty;
                var categoriesTime = default(DateTimeOffset);
                TClient_In.SetTimelineElement(in categoriesKey, in categoriesText, out categoriesTime);
            }

            if (sendClips)
            {
                var clipTime = default(DateTimeOffset);
                // An empty clips dictionary sends nothing. clipTime is overwritten by each clip.
                foreach (var clip in clips)
                {
                    var clipKey = clip.Key.ToString();
                    // Each clip is keyed by its Guid string, and its text has every quote escaped
                    // with a backslash, so a"b is sent as a\"b.
                    var clipText = (global::VL.Core.Serialization.Serialize<VL.Tilda.IClip_I>(clipsFactory, clip.Value, false)?.ToString() ?? string.Empty).Replace("\"", "\\\"");
                    TClient_In.SetTimelineElement(in clipKey, in clipText, out clipTime);
                }
            }

            // Fires only on the frame after a flush request, after the full re-upload is sent.
            if (frame)
            {
                // Runs after all the sets above in the same call.
                TClient_In.PushNotification();
            }
            #endregion

            return this;
        }
    }
}
