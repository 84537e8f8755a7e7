/// <summary>
/// One dialogue line: speaker icon, spoken text, camp and actor name, all stored as strings.
/// </summary>
public struct SpeakStruct
{
    public string IconName;

    public string Speak;

    public string Camp;

    public string ActorName;
}
