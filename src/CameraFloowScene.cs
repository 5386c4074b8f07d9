/*
 * Sets UICamera.currentCamera to this object's camera when it has one.
 */
using UnityEngine;

public class CameraFloowScene : MonoBehaviour
{
	void Awake ()
	{
		if (null != transform.GetComponent<Camera> ()) {
			UICamera.currentCamera = transform.GetComponent<Camera> ();
		}
	}
}
