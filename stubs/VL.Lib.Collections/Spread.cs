// Stand-in for VL.Lib.Collections: Spread<T> (VL's immutable list), its builder, and the
// Spread/Enumerable node classes the generated code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.InteropServices;

namespace VL.Lib.Collections
{
    /// <summary>An immutable list.</summary>
    [Serializable]
    public sealed class Spread<T> : IReadOnlyList<T>
    {
        public static readonly Spread<T> Empty = new Spread<T>(new T[0]);

        internal readonly T[] items;

        internal Spread(T[] items)
        {
            this.items = items;
        }

        public int Count => items.Length;
        public bool IsEmpty => items.Length == 0;
        public T this[int index] => items[index];

        public ImmutableArray<T> AsArray() => ImmutableCollectionsMarshal.AsImmutableArray(items);
        public Span<T> AsSpan() => new Span<T>(items);

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)items).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();

        public override string ToString() => $"Spread<{typeof(T).Name}> [{items.Length}]";
    }

    /// <summary>Builds a spread item by item.</summary>
    public class SpreadBuilder<T> : IReadOnlyList<T>
    {
        protected readonly List<T> list;

        public SpreadBuilder() : this(4) { }

        public SpreadBuilder(int capacity)
        {
            list = new List<T>(Math.Max(0, capacity));
        }

        public int Count => list.Count;
        public T this[int index] { get => list[index]; set => list[index] = value; }

        public void Add(T item) => list.Add(item);
        public void AddRange(IEnumerable<T> items) => list.AddRange(items);
        public void Clear() => list.Clear();
        public void Insert(int index, T item) => list.Insert(index, item);
        public void RemoveAt(int index) => list.RemoveAt(index);

        public virtual Spread<T> ToSpread() => list.Count == 0 ? Spread<T>.Empty : new Spread<T>(list.ToArray());
        public virtual Spread<T> Commit() => ToSpread();

        public IEnumerator<T> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public static class Spread
    {
        public static Spread<T> ToSpread<T>(this IEnumerable<T> items)
        {
            switch (items)
            {
                case null: return Spread<T>.Empty;
                case Spread<T> s: return s;
                default:
                    var array = items.ToArray();
                    return array.Length == 0 ? Spread<T>.Empty : new Spread<T>(array);
            }
        }

        public static Spread<T> Create<T>(params T[] items) => ToSpread(items);

        public static bool Contains<T>(Spread<T> input, T item) =>
            input != null && input.items.Contains(item, EqualityComparer<T>.Default);

        public static class SpreadGenerators
        {
            public static Spread<T> Repeat<T>(T item, int count) =>
                Enumerable.Repeat(item, Math.Max(0, count)).ToSpread();
        }
    }
}
