/*
 * Moves the object each frame from its start position by the mouse offset from screen center,
 * scaled by _sensitivity.
 */
using UnityEngine;

public class MouseMove : MonoBehaviour {

	private Vector3 _originalPos;

    [SerializeField]
    private float _sensitivity = 0.5f;

	// Use this for initialization
	void Start () {
        _originalPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 mousePos = Input.mousePosition;

        mousePos.x /= Screen.width;
        mousePos.y /= Screen.height;

        // Centered values run from -0.5 to 0.5. With sensitivity 0.5 the factor is 1, so the mouse
        // at the right edge shifts x by 0.5. z stays 0, so depth never changes.
        mousePos.x = (mousePos.x - 0.5f);
        mousePos.y = (mousePos.y - 0.5f);

        mousePos *= (2 * _sensitivity);

        transform.position = (_originalPos + mousePos);
	}
}
