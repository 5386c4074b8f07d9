/*
 * The button under Panel/Btn leaves for the ladder view: it sets the switch target and record
 * flag, stops sound, clears battle delegates, loads the Loading scene and destroys this tip.
 */
using UnityEngine;

public class BackToLadderTip : MonoBehaviour {

	// Use this for initialization
	void Awake () 
    {
        UIEventListener.Get(transform.FindChild("Panel/Btn").gameObject).onClick = Back;
	}

    private void Back(GameObject obj)
    {
        GameManager.instrance.switchId = SwitchView.Ladder;
        NGUITools.StopSound();
        MyBattleTool.ClearAllGameDelegate();
        GameManager.instrance.isShowLadderRecord = true;
        GameManager.instrance.JumpScene(GameState.Loading);
        Destroy(gameObject);
    }
}
