// Stand-in for VL.Lib.Collections' node classes: EnumerableNodes (sequence operations) and
// SpreadNodes (operations on Spread<T>). Results are new spreads; inputs are never changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VL.Lib.Collections
{
    public static class EnumerableNodes
    {
        public static bool AND(IEnumerable<bool> input) => input == null || input.All(b => b);
        public static bool OR(IEnumerable<bool> input) => input != null && input.Any(b => b);

        public static Spread<T> Concat<T>(IEnumerable<T> input, IEnumerable<T> input2) =>
            (input ?? Spread<T>.Empty).Concat(input2 ?? Spread<T>.Empty).ToSpread();

        public static int Count<T>(IEnumerable<T> input) => input?.Count() ?? 0;

        public static void FirstOrDefault<T, TCollection>(TCollection input, T defaultValue, out T result) where TCollection : IEnumerable<T>
        {
            result = defaultValue;
            if (input == null)
                return;
            foreach (var item in input)
            {
                result = item;
                return;
            }
        }

        public static Spread<T> OfType<T>(IEnumerable input) => input == null ? Spread<T>.Empty : input.OfType<T>().ToSpread();

        /// <summary>The first item (or the default if empty) and the rest.</summary>
        public static void SplitFirst<T>(IEnumerable<T> input, T defaultValue, ref IEnumerable<T> remainder, ref T first)
        {
            var items = input?.ToArray() ?? new T[0];
            first = items.Length > 0 ? items[0] : defaultValue;
            remainder = items.Skip(1).ToSpread();
        }

        /// <summary>The last item (or the default if empty) and the items before it.</summary>
        public static void SplitLast<T>(IEnumerable<T> input, T defaultValue, ref IEnumerable<T> remainder, ref T last)
        {
            var items = input?.ToArray() ?? new T[0];
            last = items.Length > 0 ? items[items.Length - 1] : defaultValue;
            remainder = items.Take(Math.Max(0, items.Length - 1)).ToSpread();
        }

        public static Spread<T> Take<T>(IEnumerable<T> input, int count) => (input ?? Spread<T>.Empty).Take(count).ToSpread();

        public static T[] ToArray<T>(IEnumerable<T> input) => input?.ToArray() ?? new T[0];

        /// <summary>The items for which the predicate (item, index) holds.</summary>
        public static Spread<T> Where<T>(IEnumerable<T> input, Func<T, int, bool> predicate) =>
            (input ?? Spread<T>.Empty).Where(predicate).ToSpread();
    }

    public static class SpreadNodes
    {
        public static Spread<T> Add<T>(Spread<T> input, T item) => (input ?? Spread<T>.Empty).Concat(new[] { item }).ToSpread();

        public static Spread<T> Concat<T>(Spread<T> input, IEnumerable<T> input2) =>
            (input ?? Spread<T>.Empty).Concat(input2 ?? Spread<T>.Empty).ToSpread();

        /// <summary>The item at index (the index wraps around the count, so -1 is the last); the default value for an empty spread.</summary>
        public static T GetSlice<T>(Spread<T> input, T defaultValue, int index) =>
            input == null || input.Count == 0 ? defaultValue : input[((index % input.Count) + input.Count) % input.Count];

        /// <summary>count items from offset on (fewer if the spread ends first).</summary>
        public static Spread<T> GetSpread<T>(Spread<T> input, int offset, int count) =>
            (input ?? Spread<T>.Empty).Skip(Math.Max(0, offset)).Take(Math.Max(0, count)).ToSpread();

        /// <summary>Inserts the item at index (clamped to 0..Count).</summary>
        public static Spread<T> InsertSlice<T>(Spread<T> input, int index, T item)
        {
            var list = (input ?? Spread<T>.Empty).ToList();
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), item);
            return list.ToSpread();
        }

        public static Spread<T> OrderBy<T, TKey>(Spread<T> input, bool descending, Func<T, TKey> keySelector)
        {
            var items = input ?? Spread<T>.Empty;
            return (descending ? items.OrderByDescending(keySelector) : items.OrderBy(keySelector)).ToSpread();
        }

        /// <summary>Cuts or grows the spread to count items; new items come from create.</summary>
        public static Spread<T> Resize<T>(Spread<T> input, int count, Func<T> create)
        {
            var items = (input ?? Spread<T>.Empty).Take(Math.Max(0, count)).ToList();
            while (items.Count < count)
                items.Add(create != null ? create() : default(T));
            return items.ToSpread();
        }

        public static Spread<T> Reverse<T>(Spread<T> input) => Enumerable.Reverse(input ?? Spread<T>.Empty).ToSpread();

        /// <summary>Replaces the item at index; the index wraps around the count (an empty spread stays empty).</summary>
        public static Spread<T> SetSlice<T>(Spread<T> input, T value, int index)
        {
            var items = (input ?? Spread<T>.Empty).ToArray();
            if (items.Length == 0)
                return Spread<T>.Empty;
            items[((index % items.Length) + items.Length) % items.Length] = value;
            return items.ToSpread();
        }

        public static void SplitFirst<T>(Spread<T> input, T defaultValue, ref Spread<T> remainder, ref T first)
        {
            var items = input ?? Spread<T>.Empty;
            first = items.Count > 0 ? items[0] : defaultValue;
            remainder = items.Skip(1).ToSpread();
        }

        public static Spread<T> Where<T>(Spread<T> input, Func<T, int, bool> predicate) =>
            (input ?? Spread<T>.Empty).Where(predicate).ToSpread();
    }
}
