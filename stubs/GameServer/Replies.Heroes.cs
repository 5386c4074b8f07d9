// Stand-in game server: the replies of the heroes, troops and line-up screens.
using System;
using System.Collections.Generic;

public static partial class Replies
{
    static void RegisterHeroes()
    {
        // the hero screen asks for the collection as it opens: none collected
        On(6114, null, (s, q, o) => Add(o, 1121, "ResHeroCollectionMsg"));
    }
}
