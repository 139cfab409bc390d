/*
 * Wraps a StackExchange.Redis connection so several app instances can share clip data. Batches of
 * key/value pairs are appended to Redis streams in database 0. A pub/sub message on
 * "{stream}_notifications" then carries the stream's previous last entry ID and the sender's GUID,
 * and other instances use it to read only the new entries into in-memory dictionaries. Connect
 * must run first, since it creates the multiplexer, the GUID and the four clip dictionaries, and
 * Subscribe then registers the handlers. Database 1 holds plain string keys forming a timeline,
 * and each timeline write also stamps a "Timestamp" key there.
 */
using System;
using System.Collections.Generic;
using StackExchange.Redis;
using System.Timers;
using System.Linq;
using System.Collections.Immutable;

namespace Tilda.Sync
{
    public class TClient
    {
        /// <summary>
        /// Kept after Connect so FlushDatabase can check AllowAdmin and GetTimeline can pick the
        /// first configured endpoint.
        /// </summary>
        private ConfigurationOptions _options;
        private ConnectionMultiplexer redis;
        /// <summary>
        /// Database 0, which holds the clip and category streams.
        /// </summary>
        private IDatabase streamDB;
        /// <summary>
        /// Database 1; the timeline methods fetch the same database again through
        /// redis.GetDatabase(1).
        /// </summary>
        private IDatabase timelineDB;
        /// <summary>
        /// Set by a push notification from another instance and cleared by Pull, so each push is
        /// reported once.
        /// </summary>
        private bool isPuller;
        private DateTimeOffset dateTime;
        /// <summary>
        /// Identifies this instance in every notification so handlers can skip messages it
        /// published itself; a new one is made on each successful Connect.
        /// </summary>
        private Guid guid;

        //List of Stacks that contains all the clips for Tilda
        // [0] = Added Clips
        // [1] = Updated Clips
        // [2] = Removed Clips
        // [3] = All Clips
        private List<Dictionary<string, string[]>> ClipsStreams = new List<Dictionary<string, string[]>>();
        /// <summary>
        /// Ordinals index ClipsStreams, and names double as stream keys and channel prefixes:
        /// AddedClips uses key "AddedClips" and channel "AddedClips_notifications". Reordering
        /// members changes which list slot each stream uses.
        /// </summary>
        public enum ClipStream 
        {
            AddedClips, 
            UpdatedClips, 
            RemovedClips, 
            AllClips
        }

        // Stack that contains the Categories that can be associated with a clip
        private Dictionary<string, string[]> Categories = new Dictionary<string, string[]>();
        private string debug = "Howdy partner";

        /// <summary>
        /// Cast to a Redis database number in FlushDatabase: Stream is 0 and Timeline is 1,
        /// matching GetDatabase(0) and GetDatabase(1) in Connect.
        /// </summary>
        public enum Database
        {
            Stream, Timeline

        }
        /// <summary>
        /// Names used as the categories stream key and as prefixes for the categories and push
        /// notification channels.
        /// </summary>
        public enum Stream
        {
            Categories,
            Push
        }

        /// <summary>
        /// Does nothing when already connected. Only RedisConnectionException is caught, with its
        /// text returned in Status; exceptions of other types, such as from parsing the options,
        /// propagate.
        /// </summary>
        public void Connect(out string Status, string options = "localhost:6379")
        {
            Status = "";
            debug = "Try to connect";
            if (redis == null || !redis.IsConnected)
            {
                // Runs before the connection attempt and appends four empty dictionaries, one per
                // ClipStream, so the handlers and GetClipsFromStream have slots to index.
                CreateListOfClipsStreams();

                try
                {

                    _options = ConfigurationOptions.Parse(options);
                    redis = ConnectionMultiplexer.Connect(_options);
                    streamDB = redis.GetDatabase(0);
                    timelineDB = redis.GetDatabase(1);
                    Status = "Connected to the " + options;
                    debug = "Hail the king! Connection is established";
                    guid = Guid.NewGuid();
                }
                catch (RedisConnectionException e)
                {
                    Status = e.ToString();
                }

            }
        }

        public void Disconnect()
        {
            if (redis != null && redis.IsConnected)
                redis.Close();
        }

        /// <summary>
        /// Returns false before the first Connect, and otherwise the multiplexer's current state.
        /// </summary>
        public bool IsConnected()
        {
            bool isConnected = false;
            if (redis != null)
                isConnected = redis.IsConnected;

            return isConnected;
        }

        /// <summary>
        /// Needs a prior successful Connect, since it dereferences redis. Registers six literal
        /// channels: one per ClipStream, plus Categories_notifications and Push_notifications. Each
        /// handler expects the message form "entryId,guid".
        /// </summary>
        public void Subscribe(out string Status)
        {
            Status = "";
            debug = "Subscribe to notifications";
            //Subscribe({Stream}_notifications)
            var subscriber = redis.GetSubscriber();

            foreach (var stream in (ClipStream[])Enum.GetValues(typeof(ClipStream)))
            {
                // The foreach variable is a fresh copy each iteration, so each handler reads its
                // own stream.
                subscriber.Subscribe(new RedisChannel(stream.ToString() + "_notifications", RedisChannel.PatternMode.Literal), (channel, message) =>
                {
                    ReadClipsStream(stream, channel, message);

                });

            }

            subscriber.Subscribe(new RedisChannel(Stream.Categories.ToString() + "_notifications", RedisChannel.PatternMode.Literal), (channel, message) =>
            {
                ReadCategoriesStream(Stream.Categories, channel, message);

            });

            subscriber.Subscribe(new RedisChannel(Stream.Push.ToString() + "_notifications", RedisChannel.PatternMode.Literal), (channel, message) =>
            {
                OnPushNotificationReceived(channel, message);

            });

            Status = "Success";


        }

        /// <summary>
        /// Timestamp is the time of the last append, or default when Clips is empty.
        /// </summary>
        public void PopulateClipsStream(in ClipStream stream, in ImmutableDictionary<string, string> Clips, out DateTimeOffset Timestamp, out string Status)
        {
            string streamKey = stream.ToString();
            PopulateStream(in streamKey, in Clips, out Timestamp, out Status);
        }

        public void PopulateCategoriesStream(in ImmutableDictionary<string, string> Clips, out DateTimeOffset Timestamp, out string Status)
        {
            var stream = Stream.Categories;
            string streamKey = stream.ToString();
            PopulateStream(in streamKey, in Clips, out Timestamp, out Status);
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, and a new empty one before Connect has
        /// created the slots. Handlers replace a slot wholesale, so a dictionary returned earlier
        /// keeps the older batch.
        /// </summary>
        public Dictionary<string, string[]> GetClipsFromStream(ClipStream stream)
        {
            if (ClipsStreams.Count > 0)
                return ClipsStreams[(int)stream];
            else return new Dictionary<string, string[]>();

        }

        public Dictionary<string, string[]> GetCategoriesStream()
        {
            return Categories;
        }

        /// <summary>
        /// The ID read before appending is the point readers start after. If the stream's last
        /// entry is 5-0 and two pairs are added, the notification carries 5-0, and StreamRead from
        /// 5-0 returns just those two entries. A missing key gives 0-0, so readers get every entry.
        /// </summary>
        private void PopulateStream(in string streamKey, in ImmutableDictionary<string, string> keyValuePairs, out DateTimeOffset Timestamp, out string Status)
        {
            Status = "";
            Timestamp = default(DateTimeOffset);

            string newEntryID = "0-0";
            //Check to see if the key exists then the lastEntry exists
            if (redis.GetDatabase(0).KeyExists(streamKey))
            {
                //If the channel exists and a lastEntry exists then we need to set the currentEntryID
                newEntryID = redis.GetDatabase(0).StreamInfo(streamKey).LastEntry.Id;
            }

            //Send Clips to stream
            foreach (KeyValuePair<string, string> Clip in keyValuePairs)
            {
                // Each pair becomes its own stream entry with one field, named by the pair's key
                // and holding its value.
                SendClipToStream(in streamKey, Clip.Key, Clip.Value);
                // Runs once per pair, so the Timestamp key in database 1 is rewritten for each
                // one.
                SetTimestamp(out Timestamp);
            }
            //Publish the message incase any subscribers are listening
            Publish(streamKey + "_notifications", newEntryID + "," + guid.ToString());
            Status = "Published to " + streamKey + "_notifications";
        }

        /// <summary>
        /// Ignores messages whose GUID part is this instance's own. Otherwise the slot is replaced
        /// by only the entries after the message's ID, not merged with what it held.
        /// </summary>
        private void ReadClipsStream(ClipStream stream, RedisChannel channel, RedisValue message)
        {
            string[] parts = message.ToString().Split(',');
            if (parts[1] != guid.ToString())
            {
                debug = "Read Clips Stream";
                ClipsStreams[(int)stream] = ReadStream(stream.ToString(), channel, parts[0]);
            }

        }

        /// <summary>
        /// Works like ReadClipsStream, but replaces the whole Categories dictionary.
        /// </summary>
        private void ReadCategoriesStream(Stream stream, RedisChannel channel, RedisValue message)
        {
            string[] parts = message.ToString().Split(',');
            if (parts[1] != guid.ToString())
            {
                debug = "Read Categories Stream";
                Categories = ReadStream(stream.ToString(), channel, parts[0]);
            }

        }

        /// <summary>
        /// message is the start ID, and entries with greater IDs are returned keyed by entry ID.
        /// Only each entry's first field is kept, as [name, value], which matches the one-field
        /// entries that SendClipToStream writes.
        /// </summary>
        private Dictionary<string, string[]> ReadStream(string channelName, RedisChannel channel, RedisValue message)
        {
            debug = "Read Stream";
            Dictionary<string, string[]> Results = new Dictionary<string, string[]>();


            StreamEntry[] streamMessages = streamDB.StreamRead(channelName, message);

            //Parse through the streamMessages and Deserialize them back into Clip objects
            foreach (StreamEntry streamMessage in streamMessages)
            {

                var streamEntryVal = streamMessage.Values[0];

                string[] strArray = { streamEntryVal.Name, streamEntryVal.Value };
                Results.Add(streamMessage.Id, strArray);

            }
            //Once all valid Clips have be read from the stream then return it back to the application
            return Results;
        }

        /// <summary>
        /// Every subscriber of the channel receives the message, this instance included, which is
        /// why the handlers compare GUIDs.
        /// </summary>
        private void Publish(string notificationsChannel, string message)
        {
            redis.GetSubscriber().Publish(notificationsChannel, message);
            
        }

        private void SendClipToStream(in string streamKey, in string key, in string value)
        {
            /*
                Send to stream with the type of key:id and value of a clip object
            */

            streamDB.StreamAdd(streamKey, key, value);

        }

        /// <summary>
        /// Appends rather than replaces, in ClipStream order, so index 0 is AddedClips and index 3
        /// is AllClips.
        /// </summary>
        private void CreateListOfClipsStreams()
        {
            var addedClips = new Dictionary<string, string[]>();
            var updatedClips = new Dictionary<string, string[]>();
            var removedClips = new Dictionary<string, string[]>();
            var allClips = new Dictionary<string, string[]>();
            ClipsStreams.Add(addedClips);
            ClipsStreams.Add(updatedClips);
            ClipsStreams.Add(removedClips);
            ClipsStreams.Add(allClips);
        }

        /// <summary>
        /// Receivers ignore the text before the comma; only the GUID after it is checked.
        /// </summary>
        public void PushNotification()
        {
            Publish(Stream.Push.ToString() + "_notifications", "Oopsie! I did the do. I meant I've pushed," + guid.ToString());
        }

        /// <summary>
        /// Part 1 of the split is the sender's GUID, and a push from any other instance sets the
        /// flag.
        /// </summary>
        private void OnPushNotificationReceived(RedisChannel channel, RedisValue message)
        {
            if (message.ToString().Split(',')[1] != guid.ToString())
            {
                isPuller = true;
            }
        }

        /// <summary>
        /// Returns true once per received push and clears the flag, so the next call returns false
        /// until another push arrives.
        /// </summary>
        public bool Pull()
        {
            bool needsUpdate = false;
            if (isPuller)
            {
                needsUpdate = isPuller;
                isPuller = false;
            }

            return needsUpdate;
        }

        //Timeline

        private void SetKey(string key, string value)
        {
            // Fire-and-forget: the call does not wait for Redis' reply, so write errors are not
            // reported to the caller.
            redis.GetDatabase(1).StringSet(key, value, null, When.Always, CommandFlags.FireAndForget);
        }


        /// <summary>
        /// Requests a background save on the first endpoint and does not wait for the returned
        /// task.
        /// </summary>
        public void SaveDatabases()
        {
            debug = "Save Databasess";

            redis.GetServer(redis.GetEndPoints()[0]).SaveAsync(SaveType.BackgroundSave);
        }

        /// <summary>
        /// Runs only when the connection options enabled admin commands; otherwise the call does
        /// nothing.
        /// </summary>
        public void FlushDatabase(Database database)
        {
            debug = "Flush Database: " + database.ToString();
            if (_options.AllowAdmin)
            {
                if (redis == null)
                    debug = "WTF";
                redis.GetServer(redis.GetEndPoints()[0]).FlushDatabase((int)database);
            }
        }

        /// <summary>
        /// Writes the key to database 1, then stamps the Timestamp key; Timestamp is the UTC time
        /// of that stamp.
        /// </summary>
        public void SetTimelineElement(in string key, in string value, out DateTimeOffset Timestamp)
        {
            SetKey(key, value);
            SetTimestamp(out Timestamp);

        }

        /// <summary>
        /// Reads from database 1; a missing key gives a null RedisValue, which converts to a null
        /// string.
        /// </summary>
        public string GetTimelineElement(string key)
        {
            return redis.GetDatabase(1).StringGet(key);
        }

        /// <summary>
        /// Stamps Timestamp even if the key did not exist, since the delete is fire-and-forget and
        /// its result is not checked.
        /// </summary>
        public void DeleteTimelineElement(string key, out DateTimeOffset Timestamp)
        {
            DeleteKey(in key);
            SetTimestamp(out Timestamp);
        }

        /// <summary>
        /// The result includes the Timestamp key written by SetTimestamp, since it lives in the
        /// same database.
        /// </summary>
        public ImmutableDictionary<string, string> GetTimeline()
        {
            //The reason why we don't want to use the ImmutableDictionary to create our Dictionary
            //is because we don't actually want to keep our Strings immutable

            Dictionary<string, string> Timeline = new Dictionary<string, string>();
            IDatabase timeLine = redis.GetDatabase(1);
            // Enumerates database 1 on the first endpoint in the parsed options, so with several
            // servers only that one is scanned.
            foreach (RedisKey key in redis.GetServer(_options.EndPoints[0]).Keys(1))
            {
                Timeline.Add(key, timeLine.StringGet(key));
            }

            ImmutableDictionary<string, string> ConvertedTimeline = Timeline.ToImmutableDictionary();

            return ConvertedTimeline;
      
        }

        /// <summary>
        /// Stores the time in dateTime, hands it back, and writes it as text under the Timestamp
        /// key in database 1.
        /// </summary>
        private void SetTimestamp(out DateTimeOffset timestamp)
        {
            dateTime = DateTimeOffset.UtcNow;
            timestamp = dateTime;

            // DateTimeOffset.ToString uses the current culture's format, so the stored text
            // depends on locale.
            string timeString = dateTime.ToString();

            SetKey("Timestamp", timeString);
        }

        private void DeleteKey(in string key)
        {
            redis.GetDatabase(1).KeyDelete(key, CommandFlags.FireAndForget);
        }

    }
}
