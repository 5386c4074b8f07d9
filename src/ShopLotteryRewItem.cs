/*
 * Fills one reward slot from an id, an amount and a reward type. Each call sets the amount, hides
 * the hero badge and level label and then picks the frame and icon for the type. Items and
 * equipment read their art from templates and turn the icon's collider on. The currency rewards
 * use fixed sprites from the common atlas.
 */
using UnityEngine;

public class ShopLotteryRewItem : ItemBase {
	private UISprite m_kuang;
	private UILabel m_numLab;

	private UISprite m_heroIcon;
	private UILabel m_levelLab;

	private void Awake() {
		base.DoAwake();
		m_kuang = transform.FindChild("Quality").GetComponent<UISprite>();
		m_numLab = transform.FindChild("Num").GetComponent<UILabel>();

		m_heroIcon = transform.FindChild("HeroIcon").GetComponent<UISprite>();
		m_levelLab = transform.FindChild("Level").GetComponent<UILabel>();
	}

	public void Init(int id, int num, int type) {
		m_showId = id;
		m_numLab.text = num.ToString();

		// Slots are reused between draws, so the badge and label are hidden on every call and
		// shown again only where the item needs them.
		m_heroIcon.enabled = false;
		m_levelLab.enabled = false;
		SetShowNum(num);

		switch((RewardType)type) {
            case RewardType.Item:
                m_icon.GetComponent<BoxCollider>().enabled = true;
                var itemTmplt = XMLManager.GetBaseItemSDTplt(id);
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_IconAtlas"];
                m_kuang.spriteName = "quality" + itemTmplt.quality;
                m_icon.spriteName = itemTmplt.pic_id;
                // Items with page type 7 get a hero badge named from effect_num plus "_h". Page
                // type 6 shows a level made from the last two digits of the id, so id 1234 shows
                // "lv 34".
                if (itemTmplt.page_type == 7) {
                    m_heroIcon.enabled = true;
                    m_heroIcon.spriteName = itemTmplt.effect_num + "_h";
                }
                else if (itemTmplt.page_type == 6) {
                    m_levelLab.enabled = true;
                    m_levelLab.text = "lv " + (itemTmplt.id % 100);
                }
                break;
            case RewardType.Equip:
                {
                    m_icon.GetComponent<BoxCollider>().enabled = true;
                    int equipID = id;
                    // An id missing from the base equipment table but present in the god equipment
                    // table is replaced by its equip_type, and that equipment template supplies
                    // the art.
                    if (!XMLManager.baseEquipDS.HasTemplate(equipID) && XMLManager.baseGodequip.HasTemplate(equipID)){
                        equipID = XMLManager.GetGodequip(equipID).equip_type;
                    }
                    var equipTmplt = XMLManager.GetBaseEquipDSTplt(equipID);
                    m_icon.atlas = GameManager.AtlasDictionary["Atlas_EquipAtlas"];
                    // Equipment of type 7 uses the "s_quality" frame prefix instead of "quality".
                    if (equipTmplt.type == 7){
                        m_kuang.spriteName = "s_quality" + equipTmplt.quality;
                    }
                else {
                        m_kuang.spriteName = "quality" + equipTmplt.quality;
                    }
                    m_icon.spriteName = equipTmplt.pic;
                }
                break;
            case RewardType.Honor:
                m_icon.GetComponent<BoxCollider>().enabled = false;
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                // Honor, gold, diamond and magic stone use the quality2 frame, while essence and
                // soul mark use quality4.
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_honor2";
                break;
            case RewardType.Gold:
                m_icon.GetComponent<BoxCollider>().enabled = false;
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_gold2";
                break;
            case RewardType.Diamond:
                m_icon.GetComponent<BoxCollider>().enabled = false;
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_diamond2";
                break;
            case RewardType.MagicStone:
                m_icon.GetComponent<BoxCollider>().enabled = false;
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality2";
                m_icon.spriteName = "common_moshi";
                break;
            case RewardType.Essence:
                m_icon.GetComponent<BoxCollider>().enabled = false;
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality4";
                m_icon.spriteName = "common_jinghua";
                break;
            case RewardType.SoulMark:
                m_icon.atlas = GameManager.AtlasDictionary["Atlas_Common"];
                m_kuang.spriteName = "quality4";
                m_icon.spriteName = "common_soulmark";
                break;
        }
    }
}
