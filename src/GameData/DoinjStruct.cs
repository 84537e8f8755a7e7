/*
 * Plain fields for one activity: id, value, claim flag and end time.
 */
namespace GameData
{
  public class DoinjStruct
  {
    public int id;
    public int val;
    public int canGet;
    public long endTime;
  }
}
