/// <summary>
/// 功能：随机切换 loading 背景图片
/// </summary>
using UnityEngine;

public class LoadTextrueEffect : MonoBehaviour
{
    UITexture m_Text;
    string m_TextName = "loading00";

    void Awake()
    {
        m_Text = transform.GetComponent<UITexture>();
        // Integer Range excludes the upper bound, so num is 1 to 5. For example, num 3 loads
        // "loading003" from NewUI/Login.
        int num = Random.Range(1, 6);
        string textName = m_TextName + num.ToString();
        m_Text.mainTexture = Resources.Load("NewUI/Login/"+ textName) as Texture2D;
    }
}
