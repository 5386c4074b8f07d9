/*
 * On start, downloads the t_audio XML file from the URL XMLManager builds and reports the URL and
 * the outcome through HUDFPSGUI text fields.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Test xml.
/// </summary>
public class TestXml : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(DownLoadAndSaveXMLFromPacket("t_audio"));
	}

	IEnumerator DownLoadAndSaveXMLFromPacket(string name)
	{
		string xmlUrl = XMLManager.GetUrl ("xml/"+name,1);
		{
		HUDFPSGUI.instance.xmlUrl = xmlUrl;

			using (WWW www = new WWW(xmlUrl))
			{
				yield return www;

				// One marker string is shown on a failed download and another on success.
				if (www.error != null)
				{
					HUDFPSGUI.instance.strcont = "strcont = 123";
						yield break;
				}

				HUDFPSGUI.instance.strcont = " 321";
			}
		}
	}
}
