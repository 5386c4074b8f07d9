using UnityEngine;

/// <summary>
/// Скрипт помечающий его объект как невидимый через заданное время 
/// </summary>
public class HideMyself : MonoBehaviour
{
	private void OnEnable()
	{
		// Restarts on each activation; the string must match Hide's name.
		Invoke("Hide",2f);
	}

	private void Hide()
	{
		gameObject.SetActive(false);
	}
}
