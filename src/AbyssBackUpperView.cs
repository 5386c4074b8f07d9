/*
 * A confirmation dialog: its Button child sends an explore-info request with argument 2 and then
 * hides the dialog, while the Cancel and Cancel1 children only hide it.
 */
using UnityEngine;

public class AbyssBackUpperView : MonoBehaviour {
	void Awake () {
	    UIEventListener.Get(transform.FindChild("Button").gameObject).onClick = ClickSure;
        UIEventListener.Get(transform.FindChild("Cancel").gameObject).onClick = ClickCancel;
        UIEventListener.Get(transform.FindChild("Cancel1").gameObject).onClick = ClickCancel;

	}

   private void ClickSure(GameObject obj)
    {
       TcpSend.ReqExploreInfo(2);
       gameObject.SetActive(false);
    }

    private void ClickCancel(GameObject obj)
    {
        gameObject.SetActive(false);
    }
	
}
