/*
 * Base for nested views; DoAwake is an empty hook subclasses override.
 */
using UnityEngine;

public class InnerView : View
{

    public InnerView()
    {
    }
    public virtual void DoAwake()
    {

    }

}
