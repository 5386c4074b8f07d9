/*
 * Switches a character's skinned mesh between a normal and a death material. On enable, the normal
 * material is restored with the Animator off. SetDeathAnimationEvent acts only while the
 * controller is in the death state: it applies the death material and turns the Animator on.
 */
using UnityEngine;

public class DeathAnimEffect : MonoBehaviour {

    public Material m_deathMaterial;
    public Material m_ChaterMaterial;
    private SkinnedMeshRenderer m_ChatSkinMateril;
    private Animator m_Animator;
    public GameObject m_skinMaterialObj;
    private GetPlayActionEffect m_PlayActionEffect;
    

    void Awake() {
        m_ChatSkinMateril = m_skinMaterialObj.GetComponent<SkinnedMeshRenderer>(); 
        m_PlayActionEffect = gameObject.GetComponent<GetPlayActionEffect>();
        m_Animator = gameObject.GetComponent<Animator>();
        m_Animator.enabled = false;
    }

    void OnEnable() {
        m_ChatSkinMateril.material = m_ChaterMaterial;
        m_Animator.enabled = false;
    }

    public void SetDeathAnimationEvent() {
        if (m_PlayActionEffect.m_controller.state == RState.death)
        {
            m_ChatSkinMateril.material = m_deathMaterial;
            m_Animator.enabled = true;
        }
    }

}
