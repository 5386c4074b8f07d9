/// <summary>
/// The culling of StrongerCull for the long reward table of the box opening: the owner turns
/// working off while the table is rebuilt.
/// </summary>
public class OpenBoxCull : StrongerCull
{
    public bool working;

    protected override bool Culling
    {
        get { return working; }
    }
}
