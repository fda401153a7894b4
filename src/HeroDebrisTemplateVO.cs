using System;

/// <summary>
/// A hero's fragments, an item of the bag: heroID is the fragment's id, the hero's id times 100 plus 1.
/// </summary>
[Serializable]
public class HeroDebrisTemplateVO
{
    public int heroID;
}
