/*
 * Applies a caller-supplied clip transformation to every selected timeline clip whenever a named
 * WinForms control's text differs from a previously seen text. Update looks the control up by name
 * and reads its text. It then loops over the selected clip ids, fetching each clip, passing it and
 * the text to the function, and handing the result to SetClip. Finally it stores the function, the
 * name and the read text through __With__. Those three slot fields are the only state the node
 * carries from one call to the next.
 */
namespace _Tilda_Forms_.VL.Tilda
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;

    [System.SerializableAttribute()]
    [global::VL.Core.ElementAttribute(TracingId=97315u, PersistentId="HMv3oW87A8YMKQTWVy9ED9", IsImmutable=true)]
    public class ApplyForm_R : global::VL.Core.VLObject
    {
        /// <summary>
        /// Holds the function from the last Update that found its control; Create and CreateDefault
        /// start it as a function that returns default.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId=97541u, PersistentId="EepTUuGjgTpNRQ1Vfx6Qvs")]
        public System.Func<_Tilda_Core_.VL.Tilda.IClip_I, string, _Tilda_Core_.VL.Tilda.IClip_I> __slot_EepTUuGjgTpNRQ1Vfx6Qvs;
        
        /// <summary>
        /// Holds the control name from the last Update that found its control; an Update whose name
        /// is missing leaves all three slots unchanged.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId=97356u, PersistentId="MWYpqb4PIjLN1aCaekrKWB")]
        public string __slot_MWYpqb4PIjLN1aCaekrKWB;
        
        /// <summary>
        /// Holds the control text read during the last Update that found its control, starting as
        /// an empty string.
        /// </summary>
        [global::VL.Core.ElementAttribute(TracingId=97538u, PersistentId="QJBqeRw8xg8P7YhGCq4NWa")]
        public string __slot_QJBqeRw8xg8P7YhGCq4NWa;
        
        public ApplyForm_R(global::VL.Core.NodeContext context, uint identity, System.Func<_Tilda_Core_.VL.Tilda.IClip_I, string, _Tilda_Core_.VL.Tilda.IClip_I> __slot_EepTUuGjgTpNRQ1Vfx6Qvs, string __slot_MWYpqb4PIjLN1aCaekrKWB, string __slot_QJBqeRw8xg8P7YhGCq4NWa) : 
                base(context.WithIsImmutable(true), identity)
        {
            this.__slot_EepTUuGjgTpNRQ1Vfx6Qvs = __slot_EepTUuGjgTpNRQ1Vfx6Qvs;
            this.__slot_MWYpqb4PIjLN1aCaekrKWB = __slot_MWYpqb4PIjLN1aCaekrKWB;
            this.__slot_QJBqeRw8xg8P7YhGCq4NWa = __slot_QJBqeRw8xg8P7YhGCq4NWa;
        }
        
        /// <summary>
        /// In an immutable context a new instance is built only if some argument differs from the
        /// stored one; otherwise this same object is returned. Strings compare by value here and
        /// delegates by delegate equality. In a mutable context the fields are overwritten in place
        /// and this is returned.
        /// </summary>
        public ApplyForm_R __With__(System.Func<_Tilda_Core_.VL.Tilda.IClip_I, string, _Tilda_Core_.VL.Tilda.IClip_I> __slot_EepTUuGjgTpNRQ1Vfx6Qvs, string __slot_MWYpqb4PIjLN1aCaekrKWB, string __slot_QJBqeRw8xg8P7YhGCq4NWa)
        {
            if (Context.IsImmutable)
            {
                return (((__slot_EepTUuGjgTpNRQ1Vfx6Qvs != this.__slot_EepTUuGjgTpNRQ1Vfx6Qvs) 
                            || ((__slot_MWYpqb4PIjLN1aCaekrKWB != this.__slot_MWYpqb4PIjLN1aCaekrKWB) 
                            || (__slot_QJBqeRw8xg8P7YhGCq4NWa != this.__slot_QJBqeRw8xg8P7YhGCq4NWa))) 
                            ? new ApplyForm_R(Context, Identity, __slot_EepTUuGjgTpNRQ1Vfx6Qvs, __slot_MWYpqb4PIjLN1aCaekrKWB, __slot_QJBqeRw8xg8P7YhGCq4NWa) 
                            : this);
            }
            else
            {
                this.__slot_EepTUuGjgTpNRQ1Vfx6Qvs = __slot_EepTUuGjgTpNRQ1Vfx6Qvs;
                this.__slot_MWYpqb4PIjLN1aCaekrKWB = __slot_MWYpqb4PIjLN1aCaekrKWB;
                this.__slot_QJBqeRw8xg8P7YhGCq4NWa = __slot_QJBqeRw8xg8P7YhGCq4NWa;
                return this;
            }
        }
        
        [global::VL.Core.CompilerServices.CreateNewAttribute()]
        public static ApplyForm_R Create(global::VL.Core.NodeContext Node_Context)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            // Starts from a function that yields default and empty name and text, so an Update
            // before any real input still has every slot set.
            return new ApplyForm_R(Node_Context, global::VL.Core.VLObject.NewIdentity(), (p1, p2) => default(_Tilda_Core_.VL.Tilda.IClip_I), "", "");
        }
        
        public ApplyForm_R Update(System.Collections.Immutable.ImmutableDictionary<string, System.Windows.Forms.Control> Controls_In, 

        string Name_In, 

        _Tilda_Core_.VL.Tilda.TildaTimeline_C TildaTimeline_In, 

        System.Func<_Tilda_Core_.VL.Tilda.IClip_I, string, _Tilda_Core_.VL.Tilda.IClip_I> Function_In, 

        string PreviousTexts_In, 

        System.Collections.Immutable.ImmutableHashSet<System.Guid> SelectedClips_In)
        {
            bool Controls_In_TryGetValue_7E3C4DF000E542C6B2B2EC45BFD;
            System.Windows.Forms.Control Controls_In_TryGetValue_7E3C4DF000E542C6B2B2EC45BFD_ControlElementaryType;
            Controls_In_TryGetValue_7E3C4DF000E542C6B2B2EC45BFD = Controls_In.TryGetValue(Name_In, out Controls_In_TryGetValue_7E3C4DF000E542C6B2B2EC45BFD_ControlElementaryType);
            string Controls_In_TryGetValue_7E3C4DF000E542C6B2B2EC45BFD_Text;
            // A Name_In with no control skips the update.
            if (!Controls_In_TryGetValue_7E3C4DF000E542C6B2B2EC45BFD) return this;
            // The text is read once, before the loop, so every selected clip receives the same
            // value.
            Controls_In_TryGetValue_7E3C4DF000E542C6B2B2EC45BFD_Text = Controls_In_TryGetValue_7E3C4DF000E542C6B2B2EC45BFD_ControlElementaryType.Text;
            foreach ( System.Guid _forloop_SelectedClipGuid_E2B4BF4E054F49A69B2FD29FC7C in SelectedClips_In)
            {
                System.Guid SelectedClips_Where;
                SelectedClips_Where = _forloop_SelectedClipGuid_E2B4BF4E054F49A69B2FD29FC7C;
                System.Boolean If_0C3945EE46564DCF8E7DCF43E0B;
                // The comparison does not depend on the loop variable, so it gives the same answer
                // for every clip. For example, with previous text "a" and control text "b", every
                // selected clip is transformed. With "b" and "b", none is touched, though the loop
                // still runs.
                If_0C3945EE46564DCF8E7DCF43E0B = PreviousTexts_In != Controls_In_TryGetValue_7E3C4DF000E542C6B2B2EC45BFD_Text;
                if (If_0C3945EE46564DCF8E7DCF43E0B) {
                    _Tilda_Core_.VL.Tilda.TildaTimeline_C TildaTimeline_GetClip_BC899E4A46AE4179A6D50A9523C;
                    _Tilda_Core_.VL.Tilda.IClip_I TildaTimeline_GetClip_BC899E4A46AE4179A6D50A9523C_Clip;
                    System.Boolean TildaTimeline_GetClip_BC899E4A46AE4179A6D50A9523C_Success;
                    // Only the clip from the out parameter is used; the timeline returned by
                    // GetClip is not.
                    TildaTimeline_GetClip_BC899E4A46AE4179A6D50A9523C = TildaTimeline_In.GetClip(SelectedClips_Where, out TildaTimeline_GetClip_BC899E4A46AE4179A6D50A9523C_Clip, out TildaTimeline_GetClip_BC899E4A46AE4179A6D50A9523C_Success);
                    _Tilda_Core_.VL.Tilda.IClip_I Function_Invoke_23B3AA7112FE47E6ABF35320F49;
                    // The function receives the fetched clip and the current control text and
                    // returns the clip to write back.
                    Function_Invoke_23B3AA7112FE47E6ABF35320F49 = Function_In(TildaTimeline_GetClip_BC899E4A46AE4179A6D50A9523C_Clip, Controls_In_TryGetValue_7E3C4DF000E542C6B2B2EC45BFD_Text);
                    _Tilda_Core_.VL.Tilda.TildaTimeline_C TildaTimeline_SetClip_5200A842C6494E2BAB5106B0C65;
                    // Each transformed clip is passed to SetClip on the same input timeline,
                    // TildaTimeline_In.
                    TildaTimeline_SetClip_5200A842C6494E2BAB5106B0C65 = TildaTimeline_In.SetClip(Function_Invoke_23B3AA7112FE47E6ABF35320F49);
                } else {
                }
            }
            // Storing the freshly read text means that, in an immutable context, a changed text
            // produces a new instance while unchanged inputs return this.
            return this.__With__(Function_In, Name_In, Controls_In_TryGetValue_7E3C4DF000E542C6B2B2EC45BFD_Text);
        }
        
        /// <summary>
        /// Static dictionary shared as the controls input by __RunApplyForm.
        /// </summary>
        private static System.Collections.Immutable.ImmutableDictionary<string, System.Windows.Forms.Control> __Controls4 = _VL_Collections_.Collections.Dictionary._Operations_.CreateDefault<string, System.Windows.Forms.Control>();
        
        /// <summary>
        /// Static set shared as the selection input by __RunApplyForm.
        /// </summary>
        private static System.Collections.Immutable.ImmutableHashSet<System.Guid> __SelectedClips5 = _VL_Collections_.Collections.HashSet._Operations_.CreateDefault<System.Guid>();
        
        [global::VL.Core.CompilerServices.CreateDefaultAttribute()]
        public static ApplyForm_R CreateDefault()
        {
            // The first call builds the instance and stores it in __DEFAULT__; later calls return
            // that same cached object.
            return __DEFAULT__ ?? (__DEFAULT__ = new ApplyForm_R(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity(), (p1, p2) => default(_Tilda_Core_.VL.Tilda.IClip_I), "", ""));
        }
        
        /// <summary>
        /// Runs Update once with fixed inputs: the key "name", a default timeline, a function
        /// returning default and an empty previous text. If __Controls4 has no "name" entry, Update
        /// returns Input_In unchanged.
        /// </summary>
        public static ApplyForm_R __RunApplyForm(ApplyForm_R Input_In)
        {
            System.Collections.Immutable.ImmutableDictionary<string, System.Windows.Forms.Control> Controls = __Controls4;
            string Name = "name";
            _Tilda_Core_.VL.Tilda.TildaTimeline_C TildaTimeline = _Tilda_Core_.VL.Tilda.TildaTimeline_C.CreateDefault();
            System.Func<_Tilda_Core_.VL.Tilda.IClip_I, string, _Tilda_Core_.VL.Tilda.IClip_I> Function = (_Tilda_Core_.VL.Tilda.IClip_I p1, string p2) => default(_Tilda_Core_.VL.Tilda.IClip_I);
            string PreviousTexts = "";
            System.Collections.Immutable.ImmutableHashSet<System.Guid> SelectedClips = __SelectedClips5;
            ApplyForm_R ApplyForm;
            ApplyForm = Input_In.Update(Controls, Name, TildaTimeline, Function, PreviousTexts, SelectedClips);
            return ApplyForm;
        }
        
        /// <summary>
        /// Cache filled lazily by CreateDefault.
        /// </summary>
        private static ApplyForm_R __DEFAULT__;
    }
}
