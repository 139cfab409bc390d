// Own code (missing from the first commit): the interval search that
// _Tilda_Core_.VL.Tilda.IntervalTree_NQ0LR8Ejbi2QQ196fE1P6Q calls to find the clips active at a timecode.
// A centered interval tree; intervals are half-open [Start, End), so a clip at 100 with duration 50
// is active for frames 100 to 149 (as the VVVV.Tilda GetClipsByName node counts it).
using System.Collections.Generic;
using System.Linq;
using VL.Lib.Collections;

namespace IntervalTree
{
    public class IntervalTree
    {
        public class Interval
        {
            public readonly int Start;
            public readonly int End;
            public readonly int ID;

            public Interval(int start, int end, int id)
            {
                Start = start;
                End = end;
                ID = id;
            }
        }

        class Node
        {
            public int Center;
            public Node Left, Right;
            public Interval[] ByStart; // intervals containing Center, sorted by Start ascending
            public Interval[] ByEnd;   // the same intervals, sorted by End descending
        }

        Node FRoot;

        public Interval CreateInterval(int start, int end, int id)
        {
            return new Interval(start, end, id);
        }

        public void CreateTree(IEnumerable<Interval> intervals)
        {
            FRoot = Build(intervals.Where(i => i != null && i.End > i.Start).ToList());
        }

        static Node Build(List<Interval> intervals)
        {
            if (intervals.Count == 0)
                return null;
            var points = intervals.SelectMany(i => new[] { i.Start, i.End - 1 }).OrderBy(p => p).ToList();
            var node = new Node { Center = points[points.Count / 2] };
            var left = new List<Interval>();
            var right = new List<Interval>();
            var here = new List<Interval>();
            foreach (var i in intervals)
            {
                if (i.End <= node.Center)
                    left.Add(i);
                else if (i.Start > node.Center)
                    right.Add(i);
                else
                    here.Add(i);
            }
            node.ByStart = here.OrderBy(i => i.Start).ToArray();
            node.ByEnd = here.OrderByDescending(i => i.End).ToArray();
            node.Left = Build(left);
            node.Right = Build(right);
            return node;
        }

        /// <summary>
        /// The ids of the intervals that contain tc, in ascending order.
        /// </summary>
        public Spread<int> Check(int tc)
        {
            var ids = new List<int>();
            var node = FRoot;
            while (node != null)
            {
                if (tc < node.Center)
                {
                    foreach (var i in node.ByStart)
                    {
                        if (i.Start > tc) break;
                        ids.Add(i.ID);
                    }
                    node = node.Left;
                }
                else
                {
                    foreach (var i in node.ByEnd)
                    {
                        if (i.End <= tc) break;
                        ids.Add(i.ID);
                    }
                    node = node.Right;
                }
            }
            ids.Sort();
            return ids.ToSpread();
        }
    }
}
