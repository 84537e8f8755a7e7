/*
 * Two plain int fields, both starting at zero.
 */
namespace GameData
{
  public class AutoReturnPhyRe
  {
    public int AutoPhyReCDTime;
    public int AutoPhyPassedTime;
  }
}
