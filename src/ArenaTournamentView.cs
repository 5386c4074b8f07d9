/*
 * Top-level arena tournament page. It switches between the check subview and the ready subview.
 * While enabled, it listens for the Action_SwichArenaReady notification that moves it to the ready
 * view. RefreshPage passes server updates to the right subview, chosen by an integer subtype in
 * the first argument.
 */
using UnityEngine;

public class ArenaTournamentView : View
{
    GameObject ruleBtn;

    /// <summary>
    /// These subview references are not assigned in this class. They must be set before InitPage,
    /// RefreshPage or the ready notification run.
    /// </summary>
    [HideInInspector]
    public ArenaPlayCheck playerCheckView;
    [HideInInspector]
    public ArenaPlayReady playerReadyView;

    [HideInInspector]
    public ArenaTourRule ruleView;

    ShowScheduleInfo mInfo;
    
    // Use this for initialization
    void Start()
    {
        ruleBtn = transform.FindChild("RuleBtn").gameObject;
        UIEventListener.Get(ruleBtn).onClick = DoShowRule;
    }

    void OnEnable()
    {
        // The handler is registered on enable and removed on disable, so a hidden page does not
        // react to the notification.
        NotifyManager.AddEventHandle(FunctionAction.Action_SwichArenaReady.ToString(), SwitchReady);
    }

    void OnDisable()
    {
        NotifyManager.RemoveEventHandle(FunctionAction.Action_SwichArenaReady.ToString(), SwitchReady);
    }

    public override void InitPage()
    {
        HallView.instance.m_Anchor_Top.SetActive(true);
        ShowMyView();        

        return;
    }

    public override void RefreshPage(params object[] args)
    {
        // The arguments must be boxed ints where cast. Subtype 2 reads args 1 to 3, subtype 4
        // reads args 1 to 4, and unknown subtypes are ignored.
        int subType = (int)args[0];
        switch (subType)
        {
            case 1:
                playerCheckView.BetUpdate();
                break;
            case 2:
                playerReadyView.ShowEmotion((int)args[1], (int)args[2], args[3].ToString());
                break;
            case 3:
                UIManager.instance.CreateFlyText(args[1].ToString());
                break;
            case 4:
                playerReadyView.RefreshTicket((int)args[1], (int)args[2], (int)args[3], (int)args[4]);
                break;
            default:
                break;
        }
    }

    void ShowMyView()
    {
        playerCheckView.gameObject.SetActive(true);
        playerReadyView.gameObject.SetActive(false);

        // InitPage can run before Start has looked up the rule button, so the button is found here
        // as well.
        if (ruleBtn == null)
        {
            ruleBtn = transform.FindChild("RuleBtn").gameObject;
        }
      
        ruleBtn.SetActive(true);

        playerCheckView.InitPage();

        HallView.instance.SetUITitle(UIState.UI_ArenaTournament);
    }
    /// <summary>
    /// Swaps to the ready view and hides the rule button. playerReadyView.Init runs only after its
    /// GameObject has been activated.
    /// </summary>
    void SwitchReady(params object[] args)
    {
        playerCheckView.gameObject.SetActive(false);
        playerReadyView.gameObject.SetActive(true);        
        ruleBtn.SetActive(false);
        playerReadyView.Init();
    }

    void DoShowRule(GameObject obj)
    {
        ruleView.gameObject.SetActive(true);
        // Resetting before PlayForward makes the rule window scale in from its starting size every
        // time it opens.
        ruleView.GetComponent<TweenScale>().ResetToBeginning();
        ruleView.GetComponent<TweenScale>().PlayForward();
    }
}
