/*
 * Declares a VL object type with no fields of its own, whose methods all hand back the same
 * instance unchanged. Create uses a supplied node context and CreateDefault uses the default one,
 * and each draws a fresh identity. The run entry point calls Update, which returns the instance.
 */
namespace _Tilda_Automation_
{
	namespace VVVV
	{
		namespace Tilda
		{
			[global::System.Serializable]
			[global::VL.Core.ElementAttribute(TracingId = 140148u, PersistentId = "RPdR28XIvxFLiaZNYnpcBv")]
			public class Tilda_AutomationApplication : global::VL.Core.VLObject
			{
				public Tilda_AutomationApplication(global::VL.Core.NodeContext context, uint identity) : base(context, identity)
				{
				}

				public  Tilda_AutomationApplication __With__()
				{
					// Both branches return this, so immutable and mutable contexts behave alike
					// and no copy is made.
					if (Context.IsImmutable)
					{
						return this;
					}
					else
					{
						return this;
					}
				}

				[global::VL.Core.CompilerServices.CreateNewAttribute]
				public static  Tilda_AutomationApplication Create(global::VL.Core.NodeContext Node_Context)
				{
					// Throws InsufficientExecutionStackException before constructing when the
					// stack is nearly exhausted.
					global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
					return new Tilda_AutomationApplication(Node_Context, global::VL.Core.VLObject.NewIdentity());
				}

				public  Tilda_AutomationApplication Update()
				{
					return this;
				}

				[global::VL.Core.CompilerServices.CreateDefaultAttribute]
				public static  Tilda_AutomationApplication CreateDefault()
				{
					return new Tilda_AutomationApplication(global::VL.Core.NodeContext.Default, global::VL.Core.VLObject.NewIdentity());
				}

				public static Tilda_AutomationApplication __RunTilda_AutomationApplication(Tilda_AutomationApplication Input_In)
				{
					// Yields Input_In itself, since Update returns this.
					var Node_Update = Input_In.Update();
					return Node_Update;
				}
			}
		}
	}
}
