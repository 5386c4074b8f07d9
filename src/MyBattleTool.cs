/// <summary>
/// Per-frame battle callbacks: helpers register a step here and BattleManager runs them all each
/// frame while the battle is under control.
/// </summary>
public static class MyBattleTool
{
    public delegate void m_heroDelegate();

    private static m_heroDelegate m_gameDelegate;

    public static void AddInGameDelegate(m_heroDelegate handle)
    {
        m_gameDelegate += handle;
    }

    public static void RemoveGameDelegate(m_heroDelegate handle)
    {
        m_gameDelegate -= handle;
    }

    public static void ClearAllGameDelegate()
    {
        m_gameDelegate = null;
    }

    /// <summary>
    /// Runs the steps registered before this call; a step may remove itself or add others.
    /// </summary>
    public static void OnBattleCharacterDelegate()
    {
        if (m_gameDelegate != null)
        {
            m_gameDelegate();
        }
    }
}
