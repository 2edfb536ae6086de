using System;

/// <summary>
/// Where the user was when leaving for the host app: the exit type, its value (a tab, category or
/// id) and an index within it. Sent to the host as JSON.
/// </summary>
[Serializable]
public class BackToAppInfo
{
    public int type;
    public int value;
    public int index;

    public BackToAppInfo(int type, int value, int index)
    {
        this.type = type;
        this.value = value;
        this.index = index;
    }
}
