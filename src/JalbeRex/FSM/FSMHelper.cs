/*
 * Empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;

namespace JalbeRex.FSM {
	public class FSMHelper : MonoBehaviour
	{
	}
}
