/*
 * Component lifecycle contract with one call to set the object up and one to remove it.
 */
namespace JalbeRex.Interface
{
    public interface IComponent
    {
        void InitObject();

        void RemoveObject();
    }
}
