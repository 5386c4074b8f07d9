/*
 * Shows the copter battle's condition text and icon, sets the battle time limit from that
 * condition, and two seconds after Awake enables control and starts the countdown. Awake schedules
 * OpenBattle, and Start runs before that invoke fires, so the countdown uses the LiveTime that
 * Start chose.
 */
using UnityEngine;

public class BattleCopterCondition : MonoBehaviour
{
    public UILabel uLabel;
    public UISprite uSprite;

    void Awake()
    {
        Invoke("OpenBattle", 2.0f);
    }

    void Start()
    {
        // Conditions other than 1 and 2 leave LiveTime and the label unchanged, and the int cast
        // on the next line truncates any fraction.
        switch (GameManager.instrance.copterInfo.condition)
        {
            case 1:
                uLabel.text = XMLManager.GetContentDSTplt(1003);
                uSprite.spriteName = "tip_1";
                GlobelManager.LiveTime = 180;
                break;
            case 2:
                uLabel.text = XMLManager.GetContentDSTplt(1005);
                uSprite.spriteName = "tip_3";
                GlobelManager.LiveTime = 120;
                break;
        }
        BattleManager.instrance.gameTime = (int)GlobelManager.LiveTime;
    }

    void OpenBattle()
    {
        BattleManager.instrance.SetControlle(true);
        BattleControl.instrance.battleView.StartCount(GlobelManager.LiveTime);
    }
}
