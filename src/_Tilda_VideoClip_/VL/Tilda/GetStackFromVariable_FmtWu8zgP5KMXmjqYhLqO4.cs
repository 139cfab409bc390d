/*
 * Lists the files directly inside a directory whose path arrives as a string, filtered by a
 * wildcard pattern, and reports them with their count. The pattern is the shared static prefix
 * followed by the caller's suffix. Update does all the work in one pass and returns the same
 * instance, so the node keeps no per-call state. Create, CreateDefault and __With__ only supply or
 * return instances.
 */
using System;
using VL.Core;
using VL.Core.CompilerServices;
using VL.Lib.Animation;
using VL.Lib.Basics.Resources;
using VL.Lib.Collections;
using VL.Lib.Control;
using VL.Lib.IO;
using VL.Lib.Mathematics;

namespace _Tilda_VideoClip_.VL.Tilda
{
    [System.Serializable]
    [Element(TracingId = 70324u, PersistentId = "FmtWu8zgP5KMXmjqYhLqO4")]
    public class GetStackFromVariable_FmtWu8zgP5KMXmjqYhLqO4 : VLObject
    {
        /// <summary>
        /// Static, so one value serves every instance; Update reads it on each call, and changing
        /// it alters the pattern for all nodes at once.
        /// </summary>
        [Element(TracingId = 70445u, PersistentId = "JtAl1HPoMGaMecyFaaiUWF")]
        public static string __slot_JtAl1HPoMGaMecyFaaiUWF = "*";
        
        public GetStackFromVariable_FmtWu8zgP5KMXmjqYhLqO4(NodeContext context,
                                                           uint identity) : base(context, identity)
        {
        }
        
        /// <summary>
        /// Both branches return this because the class has no fields that would need copying.
        /// </summary>
        public GetStackFromVariable_FmtWu8zgP5KMXmjqYhLqO4 __With__()
        {
            if (Context.IsImmutable)
            {
                return this;
            }
            else
            {
                return this;
            }
        }
        
        [CreateNewAttribute()]
        public static GetStackFromVariable_FmtWu8zgP5KMXmjqYhLqO4 Create(NodeContext Node_Context)
        {
            // If the stack is nearly exhausted, this throws InsufficientExecutionStackException
            // before construction rather than letting nested creation overflow.
            global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new GetStackFromVariable_FmtWu8zgP5KMXmjqYhLqO4(Node_Context, NewIdentity());
        }
        
        public GetStackFromVariable_FmtWu8zgP5KMXmjqYhLqO4 Update(
                                                                  string Search_Pattern_In,
                                                                  string Variable_In,
                                                                  out Spread<global::VL.Lib.IO.Path> Frames_Out,
                                                                  out int Count_Out)
        {
            global::VL.Lib.IO.Path path = global::VL.Lib.IO.PathExtension.ToPath(Variable_In);
            string search_Pattern = __slot_JtAl1HPoMGaMecyFaaiUWF;
            // Example: the prefix "*" plus ".png" gives "*.png", which matches every file whose
            // name ends in .png.
            string pattern = global::VL.Lib.Primitive.StringExtensions.Plus(search_Pattern, Search_Pattern_In);
            // Only the top level of the directory is searched, and hidden files are left out.
            bool includeSubdirectories = false;
            bool includeHidden = false;
            Spread<global::VL.Lib.IO.Path> files = path.GetFiles(pattern, includeSubdirectories, includeHidden);
            // The count comes from the same spread that is returned, so Count_Out always equals
            // Frames_Out.Count.
            int count = files.Count;
            Frames_Out = files;
            Count_Out = count;
            return this;
        }
        
        [CreateDefaultAttribute()]
        public static GetStackFromVariable_FmtWu8zgP5KMXmjqYhLqO4 CreateDefault()
        {
            return new GetStackFromVariable_FmtWu8zgP5KMXmjqYhLqO4(NodeContext.Default, NewIdentity());
        }
        
        /// <summary>
        /// Runs Update once with empty inputs, discards both outputs and returns only the instance.
        /// </summary>
        public static GetStackFromVariable_FmtWu8zgP5KMXmjqYhLqO4 __RunGetStackFromVariable(GetStackFromVariable_FmtWu8zgP5KMXmjqYhLqO4 Input_In)
        {
            string search_Pattern_In = "";
            string variable_In = "";
            GetStackFromVariable_FmtWu8zgP5KMXmjqYhLqO4 result;
            Spread<global::VL.Lib.IO.Path> frames_Out;
            int count_Out;
            result = Input_In.Update(search_Pattern_In, variable_In, out frames_Out, out count_Out);
            return result;
        }
    }
}
