// Stand-in for the generated VL.Collections library (_VL_Collections_): the Spread, Dictionary,
// HashSet, Sequence, mutable collection and builder operations the patches call, and the
// LinearSpread and Queue nodes.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using VL.Core;
using VL.Lib.Collections;

namespace _VL_Collections_.Collections
{
    public static class _Operations_
    {
        /// <summary>
        /// Searches a list sorted ascending. Found is the first item not below the value (the last
        /// item if all are below); lower/upper are the indices bracketing the value (equal when it is
        /// found exactly, which sets isCorrectIndex). An empty list gives defaults and -1 indices.
        /// Returns the item at the lower index: callers take it as the neighbour below, found as the one above.
        /// </summary>
        public static T BinarySearch<TWitness, T>(IReadOnlyList<T> input, T value, out T found, out int lowerIndex, out int upperIndex, out bool isCorrectIndex)
        {
            var count = input?.Count ?? 0;
            if (count == 0)
            {
                found = default(T);
                lowerIndex = upperIndex = -1;
                isCorrectIndex = false;
                return found;
            }
            var comparer = Comparer<T>.Default;
            int lo = 0, hi = count;
            while (lo < hi)
            {
                var mid = lo + (hi - lo) / 2;
                if (comparer.Compare(input[mid], value) < 0)
                    lo = mid + 1;
                else
                    hi = mid;
            }
            if (lo < count && comparer.Compare(input[lo], value) == 0)
            {
                lowerIndex = upperIndex = lo;
                isCorrectIndex = true;
            }
            else
            {
                upperIndex = Math.Min(lo, count - 1);
                lowerIndex = Math.Max(lo - 1, 0);
                isCorrectIndex = false;
            }
            found = input[upperIndex];
            return input[lowerIndex];
        }
    }
}

namespace _VL_Collections_.Collections.Builder.SpreadBuilder
{
    public static class _Operations_
    {
        public static SpreadBuilder<T> __CreateDefault__<T>() => new SpreadBuilder<T>();
    }
}

namespace _VL_Collections_.Collections.Common.KeyValuePair
{
    public static class _Operations_
    {
        public static TKey Split<TKey, TValue>(KeyValuePair<TKey, TValue> input, out TValue value)
        {
            value = input.Value;
            return input.Key;
        }
    }
}

namespace _VL_Collections_.Collections.Dictionary
{
    public static class _Operations_
    {
        public static ImmutableDictionary<TKey, TValue> Create<TKey, TValue>(NodeContext nodeContext) => ImmutableDictionary<TKey, TValue>.Empty;
        public static ImmutableDictionary<TKey, TValue> CreateDefault<TKey, TValue>() => ImmutableDictionary<TKey, TValue>.Empty;
    }
}

namespace _VL_Collections_.Collections.HashSet
{
    public static class _Operations_
    {
        public static ImmutableHashSet<T> Create<T>(NodeContext nodeContext) => ImmutableHashSet<T>.Empty;
        public static ImmutableHashSet<T> CreateDefault<T>() => ImmutableHashSet<T>.Empty;
    }
}

namespace _VL_Collections_.Collections.Mutable.MutableArray
{
    public static class _Operations_
    {
        public static T[] __Create__<T>(NodeContext nodeContext) => new T[0];
    }
}

namespace _VL_Collections_.Collections.Mutable.MutableArray.Advanced
{
    public static class _Operations_
    {
        /// <summary>A new array holding the items.</summary>
        public static T[] Cons<T>(IEnumerable<T> input) => input?.ToArray() ?? new T[0];
    }
}

namespace _VL_Collections_.Collections.Mutable.MutableDictionary.Advanced
{
    public static class _Operations_
    {
        public static Dictionary<TKey, TValue> CreateDefault<TKey, TValue>() => new Dictionary<TKey, TValue>();
    }
}

namespace _VL_Collections_.Collections.Mutable.MutableList.Advanced
{
    public static class _Operations_
    {
        public static List<T> CreateDefault<T>() => new List<T>();
    }
}

namespace _VL_Collections_.Collections.Sequence
{
    public static class _Operations_
    {
        public static bool Contains<TWitness, T>(IEnumerable<T> input, T item) => input != null && input.Contains(item);
        public static IEnumerable<T> CreateDefault<T>() => Spread<T>.Empty;
    }
}

namespace _VL_Collections_.Collections.Spread
{
    public static class _Operations_
    {
        public static Spread<T> CreateDefault<T>() => Spread<T>.Empty;

        /// <summary>The input spread, or the default spread if the input is empty.</summary>
        public static Spread<T> AvoidEmpty<T>(Spread<T> input, Spread<T> @default, out bool isEmpty)
        {
            isEmpty = input == null || input.Count == 0;
            return isEmpty ? @default ?? Spread<T>.Empty : input;
        }

        /// <summary>A spread of the (pin group's) items.</summary>
        public static Spread<T> Cons<T>(Spread<T> input) => input ?? Spread<T>.Empty;

        /// <summary>The items, to be taken apart by index.</summary>
        public static Spread<T> Decons<T>(Spread<T> input) => input ?? Spread<T>.Empty;

        public static Spread<T> FromValue<T>(Spread<T> input) => input ?? Spread<T>.Empty;

        public static Spread<T> Flatten<T>(IEnumerable<IEnumerable<T>> input) =>
            input == null ? Spread<T>.Empty : input.Where(s => s != null).SelectMany(s => s).ToSpread();

        public static Spread<T> Flatten<T>(Spread<Spread<T>> input) =>
            input == null ? Spread<T>.Empty : input.Where(s => s != null).SelectMany(s => s).ToSpread();

        public static Spread<T> Flatten<T>(Spread<IEnumerable<T>> input) =>
            input == null ? Spread<T>.Empty : input.Where(s => s != null).SelectMany(s => s).ToSpread();

        /// <summary>The items whose flag (same index) is true.</summary>
        public static IEnumerable<T> Select<TWitness, T>(IEnumerable<T> input, IEnumerable<bool> select) =>
            input.Zip(select, (item, take) => (item, take)).Where(p => p.take).Select(p => p.item).ToSpread();
    }

    /// <summary>Count values spread over width around center; phase shifts them (wrapping).</summary>
    public class LinearSpread_UXyN8H5ad7xPndIfMqu94V : VLObject
    {
        Spread<float> last = Spread<float>.Empty;

        LinearSpread_UXyN8H5ad7xPndIfMqu94V(NodeContext context) : base(context, NewIdentity()) { }

        public static LinearSpread_UXyN8H5ad7xPndIfMqu94V Create(NodeContext nodeContext) => new LinearSpread_UXyN8H5ad7xPndIfMqu94V(nodeContext);
        public static LinearSpread_UXyN8H5ad7xPndIfMqu94V CreateDefault() => new LinearSpread_UXyN8H5ad7xPndIfMqu94V(NodeContext.Default);

        public LinearSpread_UXyN8H5ad7xPndIfMqu94V Update(float center, float width, float phase, int count, out Spread<float> output)
        {
            var result = Advanced._Operations_.CreateLinearSpread(center, width, phase, count);
            if (!result.SequenceEqual(last))
                last = result;
            output = last;
            return this;
        }
    }

    /// <summary>Keeps the last frameCount inserted items, newest first; reset empties it (before an insert of the same call).</summary>
    public class Queue_Dsg6LDbSTKKNmL4xybMFXh<T> : VLObject
    {
        Spread<T> items = Spread<T>.Empty;

        Queue_Dsg6LDbSTKKNmL4xybMFXh(NodeContext context) : base(context, NewIdentity()) { }

        public static Queue_Dsg6LDbSTKKNmL4xybMFXh<T> Create<TWitness>(NodeContext nodeContext) => new Queue_Dsg6LDbSTKKNmL4xybMFXh<T>(nodeContext);
        public static Queue_Dsg6LDbSTKKNmL4xybMFXh<T> CreateDefault<TWitness>() => new Queue_Dsg6LDbSTKKNmL4xybMFXh<T>(NodeContext.Default);

        public Queue_Dsg6LDbSTKKNmL4xybMFXh<T> Update(T item, int frameCount, bool reset, bool insert, out Spread<T> output)
        {
            if (reset)
                items = Spread<T>.Empty;
            if (insert)
                items = new[] { item }.Concat(items).Take(Math.Max(0, frameCount)).ToSpread();
            output = items;
            return this;
        }
    }
}

namespace _VL_Collections_.Collections.Spread.Advanced
{
    public static class _Operations_
    {
        /// <summary>count integers from start on.</summary>
        public static Spread<int> CreateISpread(int start, int count) =>
            Enumerable.Range(start, Math.Max(0, count)).ToSpread();

        public static Spread<float> CreateLinearSpread(float center, float width, float phase, int count)
        {
            var builder = new SpreadBuilder<float>(Math.Max(0, count));
            for (int i = 0; i < count; i++)
            {
                var position = (i + 0.5) / count + phase;
                position -= Math.Floor(position);
                builder.Add((float)(center + width * (position - 0.5)));
            }
            return builder.ToSpread();
        }

        /// <summary>Four bytes from startIndex as an Int32 (missing bytes count as 0).</summary>
        public static int ToInt32(Spread<byte> input, int startIndex, bool bigEndian)
        {
            var bytes = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                var index = startIndex + i;
                bytes[i] = input != null && index >= 0 && index < input.Count ? input[index] : (byte)0;
            }
            if (bigEndian == BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }
    }
}
