/*
 * Starts idleAnim. The button cross-fades to otherAnim, and Update fades back to idle. By default
 * that happens once otherAnim stops playing. With testPlayFPS set, it happens once otherAnim's
 * normalized time passes getNormalizedTime. All of this goes through the legacy animation
 * component.
 */
using UnityEngine;

public class TestAnimCrossFade : MonoBehaviour {

    public AnimationClip idleAnim;

    public AnimationClip otherAnim;

	void Start () {
        animation.Play(idleAnim.name);
	}

    public bool testPlayFPS = false;

    public float getNormalizedTime = 1;

	// Update is called once per frame
	void Update () {
        if (testPlayFPS)
        {
            // An exact 1.0 becomes 0.95 on the first checked frame, so the fade starts just before
            // the clip ends. Any other value is kept.
            if (getNormalizedTime == 1.0f)
            {
                getNormalizedTime = 0.95f;
            }

            if (animation[otherAnim.name].normalizedTime > getNormalizedTime)
            {
                animation.CrossFade(idleAnim.name); Debug.Log("testing");
            }
        }
        else 
        {
            if (!animation.IsPlaying(otherAnim.name))
            {
                animation.CrossFade(idleAnim.name);
            }
        }
	}

    void OnGUI() {
        if (GUI.Button(new Rect(10, 10, 80, 60), "Tes"))
        {
            animation.CrossFade(otherAnim.name);
        }
    }
}
