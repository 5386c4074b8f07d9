/*
 * Fills one row of the team room list from a TeamRoomInfo and sends a join request for that room's
 * id when its Join button is clicked; Init must run after Awake has cached the labels.
 */
using UnityEngine;

public class TeamRoomItem : MonoBehaviour
{
    private UILabel roomName;
    private UILabel roomNum;
    private UILabel mapLv;
    private UILabel mapType;
    private UILabel fight;
    private UISprite btn;

    [HideInInspector]
    public int id;

    private void Awake()
    {
        roomName = transform.FindChild("RoomName").GetComponent<UILabel>();
        roomNum = transform.FindChild("RoomNum").GetComponent<UILabel>();
        mapLv = transform.FindChild("MapLv").GetComponent<UILabel>();
        mapType = transform.FindChild("InsType").GetComponent<UILabel>();
        fight = transform.FindChild("CombatNum").GetComponent<UILabel>();
        btn = transform.FindChild("JoinBtn").GetComponent<UISprite>();
        UIEventListener.Get(btn.gameObject).onClick = joinFun;
    }

    public void Init(TeamRoomInfo info)
    {
        // Looks up the map-type template to show its type name; Init uses its result without a
        // null check.
        T_base_team_map_type_Template t = XMLManager.GetTeamInstance(info.mapTypeId);
        roomName.text = info.name;
        // Shows the current member count over the value of the "TeamPerson" entry in
        // GameManager.ReceivedConfig.
        roomNum.text = info.menberNum + "/" + GameManager.ReceivedConfig["TeamPerson"];
        ComTool.SetReplaceLabel(mapLv, 980, info.mapLevel);
        mapType.text = t.type_name;
        fight.text = info.fight.ToString();
        this.id = info.roomId;
    }

    private void joinFun(GameObject obj)
    {
        TcpSend.ReqTeamRoomJoin(id);
    }

}
