using UnityEngine;
public class FindpathForGuide : MonoBehaviour {

    public GameObject FindInHall;
    public GameObject FindInBattle;
    /// <summary>
    /// 在Hall模式下查找物体的路径
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public string GetGameObjectPath(GameObject obj)
    {
        // Returns the slash-joined path from below the "HallUI" node down to obj, or the text
        // "null" when obj is this component's own object with no parent above it.
        if (obj == null)
        {
            return null;
        }
        string adress = "/" + obj.name;
        // Stops at the child of "HallUI", or at the scene root when there is no such ancestor.
        while (obj.transform.parent != null && "HallUI" != obj.transform.parent.name)
        {
            obj = obj.transform.parent.gameObject;    //set parent become current
            adress = "/" + obj.name + adress;        //and add parent node each time
        }

        // Drops the leading slash, e.g. "/Panel/Btn" becomes "Panel/Btn".
        adress = adress.Substring(1, adress.Length - 1);  //从字符串的第1位截取到第Lenth位
        if (!adress.Contains("/") && obj == gameObject) //his adress is not contain "/" & his obj is over
        {
            adress = "null";
        }
        Debug.Log(adress);
        return adress;
    }

    /// <summary>
    /// 在Battle模式下查找物体的路径
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public string GetGameObjectPath2(GameObject obj)
    {
        if (obj == null)
        {
            return null;
        }
        string adress = "/" + obj.name;
        while (obj.transform.parent != null && "BattleUI" != obj.transform.parent.name)
        {
            obj = obj.transform.parent.gameObject;
            adress = "/" + obj.name + adress;
        }
        adress = adress.Substring(1, adress.Length - 1);//从字符串的第1位截取到第Lenth位

        if (!adress.Contains("/") && obj == gameObject) //his adress is not contain "/" & his obj is over
        {
            adress = "null";
        }

        return adress;
    }
}
