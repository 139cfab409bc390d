/*
 * Returns the clips whose category equals a given string, taken from VisibleClips when it is
 * non-empty and otherwise from the timeline. Filtering runs again only when the source spread or
 * the category differs from the previous Update; otherwise the cached spread is returned.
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
    /// Filters clips by category. When no VisibleClips is connected, uses all clips from the timeline. Caches the result spread.
    /// </summary>
    public class GetClipsByCategoryCached_NtUjOpiYwucLGWpwJqajhU : System.IDisposable
    {
        public static GetClipsByCategoryCached_NtUjOpiYwucLGWpwJqajhU Create(global::VL.Core.NodeContext Node_Context) => new GetClipsByCategoryCached_NtUjOpiYwucLGWpwJqajhU();
        public static GetClipsByCategoryCached_NtUjOpiYwucLGWpwJqajhU CreateDefault() => new GetClipsByCategoryCached_NtUjOpiYwucLGWpwJqajhU();
        void System.IDisposable.Dispose() { }
        Spread<IClip_I> FLastClips;
        string FLastCategory;
        /// <summary>
        /// Forces the first Update to filter even when both inputs equal these fields' default
        /// values.
        /// </summary>
        bool FInitialized;
        Spread<IClip_I> FCache = Spread<IClip_I>.Empty;

        public GetClipsByCategoryCached_NtUjOpiYwucLGWpwJqajhU Update(TildaTimeline_C Timeline, Spread<IClip_I> VisibleClips, string Category, out Spread<IClip_I> Clips)
        {
            // Use provided clips or fall back to timeline clips
            Timeline.GetClips(out _, out var timelineClips);
            // An empty VisibleClips spread counts as unconnected, so passing one filters all
            // timeline clips instead.
            var clips = VisibleClips.Count > 0 ? VisibleClips : timelineClips;
            var changed = !FInitialized
                || !EqualityComparer<Spread<IClip_I>>.Default.Equals(clips, FLastClips)
                || Category != FLastCategory;
            FInitialized = true;
            FLastClips = clips;
            FLastCategory = Category;

            if (changed)
            {
                // Category is the ninth value from Split; the match is exact and case-sensitive,
                // and ToSpread stores the result rather than the lazy query.
                var result = clips.Where(c => { c.Split(out _, out _, out _, out _, out _, out _, out _, out _, out var category, out _, out _); return category == Category; });
                FCache = result.ToSpread();
            }
            Clips = FCache;
            return this;
        }
    }
}
