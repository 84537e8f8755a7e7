/*
 * Plain mutable class of three public ints, id, val and canGet, all 0 when created.
 */
namespace GameData
{
  public class oneAchieveStruct
  {
    public int id;
    public int val;
    public int canGet;
  }
}
