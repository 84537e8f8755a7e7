/// <summary>
/// Button filter kinds, Total plus life, attack and defence, valued 0 to 3.
/// </summary>
public enum SetButTypeActive
{
    Total,
    Life,
    Attack,
    Defence
}
