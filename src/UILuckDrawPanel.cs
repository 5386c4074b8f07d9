/*
 * An empty View subclass holding only a parameterless constructor.
 */
using UnityEngine;

public class UILuckDrawPanel : View
{

    public UILuckDrawPanel()
    {
    }
}
