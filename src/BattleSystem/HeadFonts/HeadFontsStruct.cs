/*
 * Holds one floating text message with its display kind and the camp it belongs to.
 */
namespace BattleSystem.HeadFonts
{
    public struct HeadFontsStruct
    {
        public string msg;

        public AttackShowType ShowType;

        public Camp camp;
    }
}
