namespace RenvaTra.InCommon
{
	public delegate void OperationResultHandler(OperationResultMessage pMessage);

	public class OperationResultMessage
	{
		public string message;
		public UnityEngine.Object source;
		public bool success;
	}
}
