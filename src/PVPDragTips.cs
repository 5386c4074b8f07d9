/*
 * Dialog that returns itself to the object pool when its CloseBtn child is clicked.
 */
using UnityEngine;

/// <summary>
/// PVP拖动后提示框
/// </summary>
public class PVPDragTips : MonoBehaviour
{
	void Awake()
	{
		UIEventListener.Get(transform.FindChild("CloseBtn").gameObject).onClick = DoCloseUI;
	}
	
	void DoCloseUI(GameObject obj)
	{
		PoolManager.instrance.RecycleResource(gameObject);
	}
}
