/*
 * Shows a reward icon with its picture and a frame named from quality, e.g. 3 gives "quality3".
 */
using UnityEngine;

public class ShopGetItem : ItemBase 
{
	private UISprite m_kuang;

	void Awake() {
		DoAwake();
		m_kuang = transform.FindChild("Quality").GetComponent<UISprite>();
	}

	public void Init(int id, string pic, int quality) {
		m_showId = id;
		m_icon.spriteName = pic;
		m_kuang.spriteName = "quality" + quality;
	}
}
