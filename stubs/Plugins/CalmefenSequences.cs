// Stand-in for the CalmefenSequences animation plug-in: only the component type is used.
using UnityEngine;

namespace CalmefenSequences
{
	public class CalmefenSequence : MonoBehaviour
	{
	}
}
