/*
 * Holds three integer layout fields and defines no behaviour.
 */
using UnityEngine;

public class DragItemController : MonoBehaviour {
	public int m_maxLine ;
    public int m_lineMaxItem ;
    private int  m_showLine ;
}
