using UnityEngine;

public class PosWithAspect : MonoBehaviour {
    private float aspect;
    private float targetAspect;
	// Use this for initialization
	void Awake () {
        // Integer division: 1080x1920 gives 0, not 0.5625, so aspect is only ever a whole number.
        aspect = Screen.width / Screen.height;
        Debug.Log(Screen.width+"     "+Screen.height+"   "+aspect);
        targetAspect = 1f;
	}
    void OnEnable()
    {
        if (aspect != targetAspect)
        {
            // Rescales y from a 1920-high layout to the real screen height, e.g. y=960 on a
            // 1280-high screen becomes 640.
            float posY = transform.localPosition.y / 1920*Screen.height;
            Vector3 oriPos = transform.localPosition;
            transform.localPosition = new Vector3(oriPos.x, posY, oriPos.z);
        }
    }
}
