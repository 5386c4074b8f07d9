using System;
using UnityEngine;

/// <summary>
/// Listens for the Action_AllSnath notification; the handler is registered in OnDisable and removed
/// in OnEnable, so it is attached only while this component is disabled.
/// </summary>
public class LuckyShow : MonoBehaviour 
{
	void OnEnable()
	{
		
		NotifyManager.RemoveEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AllSnath), ShowSnathEvent);
		
		
	}
    void OnDisable()
    {
		NotifyManager.AddEventHandle(Enum.GetName(typeof(FunctionAction), FunctionAction.Action_AllSnath), ShowSnathEvent);
    }
	// Use this for initialization
	void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
       
        
	}
    //夺宝
    //参数一，为true时候是点击夺宝。反之是关闭界面
   
    public void ShowSnathEvent(params object[] args)
    {
      
    }
   
}
