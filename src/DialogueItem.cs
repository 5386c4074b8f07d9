/*
 * Fills one dialogue panel with a single story line, chosen by story id and line index. It looks
 * up the story template and writes the talk text and speaker name. It also swaps the pooled 3D
 * model shown beside the text. Awake caches the child widgets, and SetDialogue calls it again if
 * those fields are still empty. One id and index pair can also spawn a hero with a spawn effect
 * while a guide is active.
 */
using UnityEngine;
public class DialogueItem : MonoBehaviour
{
    private UILabel m_name;
    private UILabel m_content;
    private Transform m_modelParent;
    private GameObject m_3dModel;
    private GameObject m_Bg;

    /// <summary>
    /// The children Model, Name, Content and Bg must exist, or the GetComponent and gameObject
    /// lookups throw.
    /// </summary>
    void Awake()
    {
        m_modelParent = transform.FindChild("Model");
        m_name = transform.FindChild("Name").GetComponent<UILabel>();
        m_content = transform.FindChild("Content").GetComponent<UILabel>();
        m_Bg = transform.FindChild("Bg").gameObject;
    }

    /// <summary>
    /// ts.talk, ts.face and ts.name are read as parallel lists, so index must be in range for all
    /// three.
    /// </summary>
    public void SetDialogue(int id, int index)
    {
        T_base_story_Template ts = XMLManager.GatStory(id);
        // Unity runs Awake only on first activation, so a panel that has never been active gets
        // its widgets cached here.
        if (m_content == null)
        {
            Awake();
        }
        m_content.text = ts.talk[index];
        // The previous model goes back to the pool first, so Model holds at most one model.
        if (null != m_3dModel)
        { 
            PoolManager.instrance.RecycleResource(m_3dModel, false);
            m_3dModel = null;
        }
        // A face of "0" means no model: the panel shows the player's name and hides the model
        // parent.
        if (ts.face[index] != "0")
        {
            if (ts.name[index] == "player")
            {
                m_name.text = GameManager.uInfo.name;
            }
            else
            {
                m_name.text = ts.name[index];
            }
            m_modelParent.gameObject.SetActive(true);
            // The first three characters of the face entry are dropped to get the resource name,
            // so "abcModel_X" loads "Model_X". Shorter entries make Substring throw.
            string FXname = ts.face[index].Substring(3);
            int layer = LayerMask.NameToLayer("UI");
            if (GuideManager.instance.OpenGuide)
            {
                layer = LayerMask.NameToLayer("Guide");
            }
            m_3dModel = PoolManager.instrance.GetResource(FXname, m_modelParent, layer);
            if (FXname == "Model_GongJianShou@model")
            {
                 m_3dModel.GetComponentInChildren<SelectLeveArmy>().SetShowLvModel(10);
            }
        }
        else
        {
            m_name.text = GameManager.uInfo.name;
            m_modelParent.gameObject.SetActive(false);
        }

        if(index == 4 && id == 5)
        {
           if (GameManager.instrance.instanceId == 105 && GuideManager.instance.m_OpenGuide)
           {
                    GameObject hero = BattleManager.instrance.CreateSingleHero(10004, GameManager.leftPos[0] + new Vector3(3, 0, -2));
                    if (hero)
                    {
                        hero.GetComponent<Controller>().isFirstAttack = true;
                    }
                    GameObject findFx = PoolManager.instrance.GetResource("FX_spawner_effect", null, -1);
                    if (findFx)
                    {
                        findFx.transform.position = hero.gameObject.transform.position;
                    }
                    hero = null;
                    findFx = null;
           }
            Debug.Log("sss");
        }
        // Each pair of calls runs the widget's disable and enable handlers again, even when it was
        // already active.
        m_Bg.SetActive(false);
        m_Bg.SetActive(true);
        m_content.enabled = false;
        m_content.enabled = true;
        m_name.gameObject.SetActive(false);
        m_name.gameObject.SetActive(true);
    }
}
