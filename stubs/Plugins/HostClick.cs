// Stand-in for a tk2d UI touch: Host.Click(item) presses and releases a tk2dUIItem when the UI would accept it.
namespace UnityEngine
{
	public static partial class Host
	{
		public static bool Click(tk2dUIItem pItem)
		{
			if (!pItem.enabled || !pItem.gameObject.activeInHierarchy)
				return false;
			for (Transform xNode = pItem.transform; xNode != null; xNode = xNode.parent)
			{
				tk2dUICamera xCamera = xNode.GetComponent<tk2dUICamera>();
				if (xCamera != null)
				{
					if (!xCamera.enabled)
						return false;
					break;
				}
			}
			if (!tk2dUIManager.Instance.enabled)
				return false;
			pItem.RaiseClick();
			return true;
		}
	}
}
