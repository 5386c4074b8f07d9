using UnityEngine;

public class PosWithAspect : MonoBehaviour {
    private float aspect;
    private float targetAspect;
    private Vector3 basePos;
	// Use this for initialization
	void Awake () {
        // Integer division: a landscape screen below 2:1 (e.g. 1920x1080) gives 1, the target, so
        // only wider screens are moved.
        aspect = Screen.width / Screen.height;
        basePos = transform.localPosition;
        Debug.Log(Screen.width+"     "+Screen.height+"   "+aspect);
        targetAspect = 1f;
	}
    void OnEnable()
    {
        if (aspect != targetAspect)
        {
            // Rescales y from a 1920-high layout to the real screen height, e.g. y=960 on a
            // 1280-high screen becomes 640.
            float posY = basePos.y / 1920*Screen.height;
            Vector3 oriPos = transform.localPosition;
            transform.localPosition = new Vector3(oriPos.x, posY, oriPos.z);
        }
    }
}
