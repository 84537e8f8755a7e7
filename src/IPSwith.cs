/// <summary>
/// Server address choice: an intranet target or one of two extranet targets, one of them named for
/// login.
/// </summary>
public enum IPSwith
{
    Intranet,
    Extranet_1,
    Extranet_Login
}
