/*
 * Gives behaviours an overridable click handler that does nothing by default.
 */
using UnityEngine;

public class BaseMonoBheviour : MonoBehaviour
{
	public virtual void OnButtonClick (GameObject gameObj)
	{
	}
}
