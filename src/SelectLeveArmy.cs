using UnityEngine;

/// <summary>
/// Army model whose look grows with its break level: m_lvModels holds the looks in rising order and
/// m_needLv the lowest break level of each. SetShowLvModel shows the highest look the level reaches.
/// </summary>
public class SelectLeveArmy : MonoBehaviour
{
    public GameObject[] m_lvModels;
    public int[] m_needLv;

    public void SetShowLvModel(int break_lv)
    {
        int show = 0;
        for (int i = 0; i < m_lvModels.Length && i < m_needLv.Length; i++)
        {
            if (break_lv >= m_needLv[i])
            {
                show = i;
            }
        }
        for (int i = 0; i < m_lvModels.Length; i++)
        {
            m_lvModels[i].SetActive(i == show);
        }
    }
}
