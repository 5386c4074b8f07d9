/*
 * Displays an integer as a row of pooled digit sprites centred on the Table child, with each
 * sprite named after its digit character. Every call and every disable returns the earlier sprites
 * to the pool before listNum is cleared.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShowNumber : MonoBehaviour {
	GameObject m_table;
	/// <summary>
	/// Scratch reference reused for each spawned digit.
	/// </summary>
	GameObject obj;
	List<GameObject> listNum = new List<GameObject>();
	float LeftlenthSize = -80f;
	float rightlenthSize = 80f;

	void Awake () 
	{
		m_table = transform.Find("Table").gameObject;
	}
	void OnDisable()
	{
		for(int i=0;i< listNum.Count;i++)
		{
			PoolManager.instrance.RecycleResource(listNum[i],false);
			listNum[i] = null;
		}
		listNum.Clear();
	}
	public void SetShowNum(int num)
	{
		string numStr=num.ToString();
		// Hands digits from an earlier call back to the pool before clearing the list.
		for(int i=0;i< listNum.Count;i++)
		{
			PoolManager.instrance.RecycleResource(listNum[i],false);
			listNum[i] = null;
		}
		listNum.Clear();
		// An even number of digits splits at the centre: with sprite width w, "1234" places its
		// digits at -1.5w, -0.5w, 0.5w and 1.5w.
		if(numStr.Length%2==0)
		{
			int lens = numStr.Length / 2;
			for(int i=0;i< lens; ++i)
			{
				obj = PoolManager.instrance.GetResource("UI_NumItem",m_table.transform,LayerMask.NameToLayer("UI"));
				UISprite uisp = obj.GetComponent<UISprite>();
				if(i== lens-1)
				{
					obj.transform.localPosition = new Vector3(-(uisp.localSize.x*0.5f),0,0);
				}else
				{
					obj.transform.localPosition = new Vector3(-(uisp.localSize.x*(lens-1-i))+(-(uisp.localSize.x*0.5f)),0,0);	
				}
				// Each spawned digit gets zero rotation, whatever state the pooled object arrives
				// in.
				obj.transform.eulerAngles = Vector3.zero;
				uisp.spriteName = numStr.Substring(i,1);
				listNum.Add(obj);
			}
			for(int i= lens;i< numStr.Length; ++i)
			{
				obj = PoolManager.instrance.GetResource("UI_NumItem",m_table.transform,LayerMask.NameToLayer("UI"));
				UISprite uisp = obj.GetComponent<UISprite>();
				if(i== lens)
				{
					obj.transform.localPosition = new Vector3((uisp.localSize.x*0.5f),0,0);
				}else
				{
					obj.transform.localPosition = new Vector3(uisp.localSize.x*(i-lens)+(uisp.localSize.x*0.5f),0,0);			
				}
				obj.transform.eulerAngles = Vector3.zero;
				uisp.spriteName = numStr.Substring(i,1);
				listNum.Add(obj);
			}
		}else
		{
			// An odd number of digits centres the middle digit at zero: "123" places its digits at
			// -w, 0 and w.
			int lens = numStr.Length / 2;
			for(int i=0;i< lens+1; ++i)
			{
				obj = PoolManager.instrance.GetResource("UI_NumItem",m_table.transform,LayerMask.NameToLayer("UI"));
				UISprite uisp = obj.GetComponent<UISprite>();
				if(i== lens)
				{
					obj.transform.localPosition = new Vector3(0,0,0);
				}else
				{
					obj.transform.localPosition = new Vector3((i - lens)*uisp.localSize.x,0,0);		
				}
				obj.transform.eulerAngles = Vector3.zero;
				obj.GetComponent<UISprite>().spriteName = numStr.Substring(i,1);
				listNum.Add(obj);
			}
			
			for(int i= lens+1;i< numStr.Length; ++i)
			{
				obj = PoolManager.instrance.GetResource("UI_NumItem",m_table.transform,LayerMask.NameToLayer("UI"));
				UISprite uisp = obj.GetComponent<UISprite>();

				// Positions use each sprite's own localSize, so the spacing stays even only while
				// all digit sprites share one width.
				obj.transform.localPosition = new Vector3(uisp.localSize.x*(i-lens),0,0);	
				
				obj.transform.eulerAngles = Vector3.zero;
				obj.GetComponent<UISprite>().spriteName = numStr.Substring(i,1);
				listNum.Add(obj);
			}
		}
	}

}
