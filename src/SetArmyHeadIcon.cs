/*
 * Sets the child HeadIcon sprite to the head picture named in an army's template.
 */
using UnityEngine;

public class SetArmyHeadIcon : MonoBehaviour {

    private UISprite m_icon;
    private int id;

    void Awake() {
        m_icon = transform.FindChild("HeadIcon").GetComponent<UISprite>();
    }

    public void InitHeadData(int armyId) {
        m_icon.spriteName=XMLManager.GetArmyTplt(armyId).head_pic;
    }
}
