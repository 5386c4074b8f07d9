using UnityEngine;

/// <summary>
/// Turns a chain-cast hit effect so it points from the caster to the unit it hit.
/// </summary>
public class SetForward : MonoBehaviour
{
    public void SetInitData(GameObject target, GameObject caster)
    {
        Vector3 dir = target.transform.position - caster.transform.position;
        dir.y = 0;
        if (dir != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(dir);
        }
    }
}
