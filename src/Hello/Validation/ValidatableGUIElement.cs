using KnodSequences;

namespace Hello.Validation
{
	public abstract class ValidatableGUIElement : ValidatableMonoBehaviour
	{
		protected KnodSequencePlayer ValidateKnodSequencePlayer(string pName)
		{
			return GetElement<KnodSequencePlayer>(pName);
		}
	}
}
