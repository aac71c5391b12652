/// <summary>
/// Kinds of message; Controller.SetMessageType uses each name as a PlayerPrefs key.
/// </summary>
public enum KTMessageType
{
    kBosses
}
