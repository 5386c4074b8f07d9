using UnityEngine;

/// <summary>
/// The sheep a polymorphed unit is turned into: it stands where the unit stands and faces its way.
/// </summary>
public class SheepControl : MonoBehaviour
{
    public void IsShowSheep(Controller controller)
    {
        transform.position = controller.transform.position;
        transform.rotation = controller.transform.rotation;
        gameObject.SetActive(true);
    }
}
