/*
 * Battle entry contract with two InitBattle overloads, one taking BattleData_2 and one taking a
 * generic BattleData<T>.
 */
namespace BattleSystem
{
    public interface IBattle
    {
        void InitBattle(BattleData_2 battleData);

        void InitBattle<T>(BattleData<T> battleData);
    }
}
