/*
 * Screen base class; InterfaceController calls the empty OnOpen and OnClose hooks when it switches
 * screens.
 */
using UnityEngine;

public class BaseInterface : MonoBehaviour
{
	public virtual void OnOpen() { }
	public virtual void OnClose() { }
}
