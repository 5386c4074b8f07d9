/*
 * Drives the battle-start countdown sprite. Start turns player control off, and each
 * BeginTimeCount call advances count and swaps the sprite to "2", "1" and then "start". On the
 * fourth call, non-real-time battles on Quartet maps spawn three monsters at distinct random spawn
 * points, then either open a story dialogue or show a fly text and enable control. Other
 * non-real-time maps just enable control, and the object then hides itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleTimeCountEffect : MonoBehaviour
{
    private int count = 0;
    private UISprite tSprite;
    /// <summary>
    /// Entry i is the rotation used for spawnerB[i], so only spawn indices 0 to 3 have a rotation.
    /// </summary>
    private Vector3[] spawnBRotation = new Vector3[4] { new Vector3(0, 270, 0), new Vector3(0, 180, 0), new Vector3(0, 90, 0), new Vector3(0, 0, 0) };
    List<int> spawnB = new List<int>();

    // Use this for initialization
    void Start()
    {
        tSprite = GetComponent<UISprite>();
        BattleManager.instrance.SetControlle(false);
    }

    public void BeginTimeCount()
    {
        count += 1;
        switch (count)
        {
            case 1:
                tSprite.spriteName = "2";
                break;
            case 2:
                tSprite.spriteName = "1";
                break;
            case 3:
                tSprite.spriteName = "start";
                break;
            case 4:
                if (!GameManager.instrance.TypeRealTimeBattle())
                {
                    if (GameManager.instrance.BattleMapType == MapType.Quartet)
                    {
                        // From here on, count is reused as the spawner count and no longer holds
                        // the step number.
                        count = CameraControl.instrance.spawnerB.Count;
                        spawnB.Clear();
                        for (int i = 0; i < count; i++)
                        {
                            spawnB.Add(i);
                        }
                        // Picks three spawn points without replacement by removing each chosen
                        // index. With four spawners the pool shrinks 4, 3, 2, and one point stays
                        // unused, so at least three spawners are needed.
                        for(int i = 0;i < 3;i++)
                        {
                            count = spawnB.Count;
                            int index = Random.Range(0, count);
                            BattleManager.instrance.CreateMonster(CameraControl.instrance.spawnerB[spawnB[index]].position, false, spawnBRotation[spawnB[index]]);
                            spawnB.RemoveAt(index);
                        }
                        
                        // The dialogue opens only when instance info exists, the first story
                        // dialogue id is nonzero, guideFlag is 0 and state is 1. On that path
                        // control is not enabled here.
                        if (BattleManager.instrance.mInstanceInfo != null && BattleManager.instrance.Instemp.story_dialogue[0] != 0 && BattleManager.instrance.mInstanceInfo.guideFlag == 0 && BattleManager.instrance.mInstanceInfo.state == 1 && GameManager.instrance.BattleMapType == MapType.Quartet)
                        {
                            int layer = LayerMask.NameToLayer("UI");
                            // While the guide is open, the dialogue goes on the Guide layer
                            // instead of UI.
                            if (GuideManager.instance.OpenGuide)
                            {
                                layer = LayerMask.NameToLayer("Guide");
                            }
                            GameObject dialogueObj = PoolManager.instrance.GetResource("UI_Dialogue", BattleManager.instrance.HUDParent,
                    layer);
                            DialogueView _dialogueView = dialogueObj.GetComponent<DialogueView>();
                            _dialogueView.SetDialogId(BattleManager.instrance.Instemp.story_dialogue[0]);
                        }
                        else
                        {
                            BattleControl.instrance.CreateFlyTextInBattle(string.Format(XMLManager.GetContentDSTplt(2174), 1));
                            BattleManager.instrance.SetControlle(true);
                        }
                    }
                    else
                    {
                        BattleManager.instrance.SetControlle(true);
                    }
                        
                }
                // Tour playback starts the replay and enables control whatever the branch above
                // did.
                if (GameManager.instrance.TypeTour() && GameManager.arenaData.isPlayBack)
                {
                    GameManager.arenaData.StartPlay();
                    BattleManager.instrance.SetControlle(true);
                }
                gameObject.SetActive(false);
                break;
        }
        // Resizes the sprite to the native size of its new image.
        tSprite.MakePixelPerfect();
    }
}
