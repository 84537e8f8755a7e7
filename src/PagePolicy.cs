/// <summary>
/// Page display policy with two policies or NoShow, valued 0 to 2.
/// </summary>
public enum PagePolicy
{
    Policy_1,
    Policy_2,
    NoShow
}
