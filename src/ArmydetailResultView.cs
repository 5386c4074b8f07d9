/*
 * Shows the outcome of a training attempt. ShowReult activates the panel and shows either the fail
 * view or a win view with the new level and bonus values for the given type. FinishEvent turns the
 * UI camera effect off and returns the panel to the pool. Each enable plays the sound and restarts
 * the alpha tween.
 */
using UnityEngine;

public class ArmydetailResultView : MonoBehaviour
{
    public GameObject winView;
    public GameObject failView;
    public GameObject sureBtn;
    public UILabel typeLabel;
    public UILabel levelLabel;
    public UILabel attributeLabel;
    public UILabel addAttributeLabel;
    public UILabel oldLevelLabel;
    public UILabel attributeTypeLabel;
    public TweenAlpha ta;

	// Use this for initialization
	void Awake ()
	{
	    UIEventListener.Get(sureBtn).onClick = FinishEvent;
	}

    void OnEnable()
    {
        GameManager.instrance.PlaySound("Huodewupin");
        ta.ResetToBeginning();
        ta.PlayForward();
    }

    public void ShowReult(bool tResult,int type,int level)
    {
        GuideManager.instance.GuideCamSwitch(true, CamEffectType.UiCamEffect);
        gameObject.SetActive(true);
        // Both views are hidden first, so a reused panel never shows the previous outcome.
        winView.SetActive(false);
        failView.SetActive(false);
        if (tResult)
        {
            winView.SetActive(true);
            typeLabel.text = ArmyDetailView.GetAttributeStr(type);
            levelLabel.text = level.ToString();
            float tAddValue = XMLManager.GetArmyTrain(type).grow_value;
            // The bonus before this level is grow_value × (level − 1), shown as a tenth in
            // percent: grow_value 20 at level 3 gives 40, shown as 4%.
            float tOldValue = tAddValue * (level - 1);
            attributeLabel.text = (tOldValue * 0.1f + "%").ToString();
            oldLevelLabel.text = (level - 1).ToString();
            ComTool.SetReplaceLabel(addAttributeLabel, 1142, tAddValue * 0.1f);

            string tAttributeStr = string.Empty;
            // Types 1 to 6 each pick a text; any other type leaves the label empty.
            switch (type)
            {
                case 1:
                    tAttributeStr = XMLManager.GetContentDSTplt(6214);
                    break;
                case 2:
                    tAttributeStr = XMLManager.GetContentDSTplt(6215);
                    break;
                case 3:
                    tAttributeStr =XMLManager.GetContentDSTplt(6216);
                    break;
                case 4:
                    tAttributeStr = XMLManager.GetContentDSTplt(6217);
                    break;
                case 5:
                    tAttributeStr = XMLManager.GetContentDSTplt(6218);
                    break;
                case 6:
                    tAttributeStr = XMLManager.GetContentDSTplt(6219);
                    break;
            }

            attributeTypeLabel.text = tAttributeStr;
        }
        else
        {
            failView.SetActive(true);
        }
    }

    public void FinishEvent(GameObject obj)
    {
        GuideManager.instance.GuideCamSwitch(false, CamEffectType.UiCamEffect);
        PoolManager.instrance.RecycleResource(gameObject);
    }
}
