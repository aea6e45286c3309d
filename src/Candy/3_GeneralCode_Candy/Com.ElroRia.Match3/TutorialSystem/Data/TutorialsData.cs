/*
 * Stores a played flag per tutorial id; the indexer's getter creates and stores an empty entry for
 * any unknown id, so reads never return null.
 */
using System.Collections.Generic;
using Match3.Candy.Features.Tutorial.Data;
using Newtonsoft.Json;

public class TutorialData
{
    public bool Played;
}

public class TutorialsData
{
    public Dictionary<string, TutorialData> Tutorials = new Dictionary<string, TutorialData>();

    public TutorialData this[string id]
    {
        get
        {
            TutorialData data = null;
            Tutorials.TryGetValue(id, out data);
            // This also replaces a null value that was stored through the setter.
            if (data == null)
            {
                TutorialData d = new TutorialData();
                Tutorials[id] = d;
                data = d;
            }
            return data;
        }
        set { Tutorials[id] = value; }
    }
}
