/*
 * Returns the timeline clips whose id, the first value Split yields, equals a given name. It
 * filters again only when the timeline's clip spread or the name changed since the last Update,
 * and otherwise returns the cached spread.
 */
using System;
using System.Collections.Generic;
using VL.Lib.Collections;
using System.Runtime.CompilerServices;
using VL.Lib.Basics.Resources;
using System.Linq;

namespace _Tilda_Core_.VL.Tilda
{
    /// <summary>
    /// Filters clips by exact name match. Caches the result spread.
    /// </summary>
    public class GetClipsByNameCached_HVmsprRIQBaNtbMpYsHSwr : System.IDisposable
    {
        public static GetClipsByNameCached_HVmsprRIQBaNtbMpYsHSwr Create(global::VL.Core.NodeContext Node_Context) => new GetClipsByNameCached_HVmsprRIQBaNtbMpYsHSwr();
        public static GetClipsByNameCached_HVmsprRIQBaNtbMpYsHSwr CreateDefault() => new GetClipsByNameCached_HVmsprRIQBaNtbMpYsHSwr();
        void System.IDisposable.Dispose() { }
        Spread<IClip_I> FLastClips;
        string FLastName;
        bool FInitialized;
        Spread<IClip_I> FCache = Spread<IClip_I>.Empty;

        public GetClipsByNameCached_HVmsprRIQBaNtbMpYsHSwr Update(TildaTimeline_C Timeline, string Name, out Spread<IClip_I> Clips)
        {
            Timeline.GetClips(out _, out var allClips);
            // For example, two calls with the same name and an unchanged clip spread filter once,
            // and the second returns FCache as is.
            var changed = !FInitialized
                || !EqualityComparer<Spread<IClip_I>>.Default.Equals(allClips, FLastClips)
                || Name != FLastName;
            FInitialized = true;
            FLastClips = allClips;
            FLastName = Name;

            if (changed)
            {
                // Matching is exact and case-sensitive; ToSpread stores the filtered result so
                // later unchanged calls do not run the query again.
                var result = allClips.Where(c => { c.Split(out var id, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _); return id == Name; });
                FCache = result.ToSpread();
            }
            Clips = FCache;
            return this;
        }
    }
}
