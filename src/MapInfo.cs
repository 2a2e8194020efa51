/// <summary>
/// Plain data record for a map: three task slots, flags, HP and mana, and stars.
/// </summary>
public class MapInfo
{
    public MapInfo()
    {
    }

    public TaskInfo[] task = new TaskInfo[3];

    public bool isLock;

    public bool isNew;

    public int HP;

    public int MANA;

    public int MAX_HP;

    public int MAX_MANA;

    public sbyte star;
}
