// Stand-in for VL.Core.CompilerServices' collection helpers: the spread builders that generated
// loops fill (reusing the previous spread when nothing changed) and the array/span views of spreads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using VL.Lib.Collections;

namespace VL.Core.CompilerServices
{
    public static class CollectionBuilders
    {
        /// <summary>A builder that hands back the previous spread if the same items were added again.</summary>
        public sealed class SpreadBuilder<T> : VL.Lib.Collections.SpreadBuilder<T>
        {
            readonly Spread<T> previous;

            public SpreadBuilder(Spread<T> previous, int capacity) : base(capacity)
            {
                this.previous = previous;
            }

            public override Spread<T> Commit()
            {
                if (previous != null && previous.Count == list.Count)
                {
                    var comparer = EqualityComparer<T>.Default;
                    var same = true;
                    for (int i = 0; i < list.Count && same; i++)
                        same = comparer.Equals(previous[i], list[i]);
                    if (same)
                        return previous;
                }
                return ToSpread();
            }
        }

        public static SpreadBuilder<T> GetBuilder<T>(Spread<T> previous, int capacity) =>
            new SpreadBuilder<T>(previous, capacity);

        /// <summary>Builds an array (a mutable-array pin group); hands back the previous one if the same items were added again.</summary>
        public sealed class ArrayBuilder<T>
        {
            readonly T[] previous;
            readonly List<T> list;

            public ArrayBuilder(T[] previous, int capacity)
            {
                this.previous = previous;
                list = new List<T>(Math.Max(0, capacity));
            }

            public int Count => list.Count;

            public void Add(T item) => list.Add(item);

            public T[] Commit()
            {
                if (previous != null && previous.Length == list.Count)
                {
                    var comparer = EqualityComparer<T>.Default;
                    var same = true;
                    for (int i = 0; i < list.Count && same; i++)
                        same = comparer.Equals(previous[i], list[i]);
                    if (same)
                        return previous;
                }
                return list.ToArray();
            }
        }

        public static ArrayBuilder<T> GetBuilder<T>(T[] previous, int capacity) =>
            new ArrayBuilder<T>(previous, capacity);
    }

    public static class CollectionExtensions
    {
        public static ImmutableArray<T> AsArray<T>(this Spread<T> spread) =>
            (spread ?? Spread<T>.Empty).AsArray();

        public static Span<T> AsSpan<T>(this Spread<T> spread) =>
            (spread ?? Spread<T>.Empty).AsSpan();
    }
}
