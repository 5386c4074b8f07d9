/*
 * Keeps its game object alive across scene loads, starting from Start.
 */
using UnityEngine;

public class DontDestory : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
