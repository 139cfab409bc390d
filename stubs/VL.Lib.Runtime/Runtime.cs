// Stand-in for VL.Lib.Runtime.ImmutableLifetimeManager<T>: keeps the per-iteration states of a
// ForEach/Repeat region between frames. States not carried over to the next frame are disposed.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using VL.Core;

namespace VL.Lib.Runtime
{
    public sealed class ImmutableLifetimeManager<T> : IDisposable
    {
        public static readonly ImmutableLifetimeManager<T> Default = new ImmutableLifetimeManager<T>(ImmutableList<T>.Empty);

        readonly ImmutableList<T> states;

        ImmutableLifetimeManager(ImmutableList<T> states)
        {
            this.states = states;
        }

        public int Count => states.Count;

        public Iterator GetIterator() => new Iterator(this);

        public void Dispose()
        {
            foreach (var state in states)
                CompilationHelper.SafeDispose(state);
        }

        /// <summary>
        /// Walks last frame's states: MoveNext hands out the next old state (false when there is
        /// none, then the caller creates one and Adds it); Update stores the current state for the
        /// next frame, Remove drops (disposes) it; Commit disposes the old states not reached.
        /// </summary>
        public sealed class Iterator
        {
            readonly ImmutableLifetimeManager<T> manager;
            readonly ImmutableList<T>.Builder next = ImmutableList.CreateBuilder<T>();
            int position;
            T current;
            bool hasCurrent;

            internal Iterator(ImmutableLifetimeManager<T> manager)
            {
                this.manager = manager;
            }

            public bool MoveNext(out T state)
            {
                KeepCurrent();
                if (position < manager.states.Count)
                {
                    state = manager.states[position++];
                    current = state;
                    hasCurrent = true;
                    return true;
                }
                state = default(T);
                return false;
            }

            public void Add(T state)
            {
                KeepCurrent();
                current = state;
                hasCurrent = true;
            }

            public void Update(T state)
            {
                next.Add(state);
                current = default(T);
                hasCurrent = false;
            }

            public void Remove()
            {
                if (hasCurrent)
                    CompilationHelper.SafeDispose(current);
                current = default(T);
                hasCurrent = false;
            }

            public ImmutableLifetimeManager<T> Commit()
            {
                KeepCurrent();
                for (int i = position; i < manager.states.Count; i++)
                    CompilationHelper.SafeDispose(manager.states[i]);
                position = manager.states.Count;
                return next.Count == 0 ? Default : new ImmutableLifetimeManager<T>(next.ToImmutable());
            }

            // A state handed out (or added) but neither updated nor removed stays as it is.
            void KeepCurrent()
            {
                if (hasCurrent)
                    next.Add(current);
                current = default(T);
                hasCurrent = false;
            }
        }
    }
}
