using VL.Core;

namespace _Tilda_vvvv_.VVVV.Tilda
{
    /// <summary>
    /// Application root that the host runs from Program.cs.
    /// </summary>
    [System.Serializable]
    [ElementAttribute(TracingId = 29633u, PersistentId = "Pu817ClDAhPOqvF24GR8Eh")]
    public class Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh : VLObject
    {
        public Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh(NodeContext context, uint identity) :
            base(context, identity)
        {
        }

        public Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh __With__()
        {
            return this;
        }

        [global::VL.Core.CompilerServices.CreateNewAttribute]
        public static Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh Create(NodeContext Node_Context)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
            return new Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh(Node_Context, global::VL.Core.VLObject.NewIdentity());
        }

        public Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh Update()
        {
            return this;
        }

        [global::VL.Core.CompilerServices.CreateDefaultAttribute]
        public static Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh CreateDefault()
        {
            return new Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh(NodeContext.Default, global::VL.Core.VLObject.NewIdentity());
        }

        public static Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh __RunTilda_vvvvApplication(Tilda_vvvvApplication_Pu817ClDAhPOqvF24GR8Eh Input_In)
        {
            return Input_In.Update();
        }
    }
}
