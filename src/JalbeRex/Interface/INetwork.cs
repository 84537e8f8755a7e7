/*
 * Callback contract with one method for a network message that succeeds and one for a message that
 * fails.
 */
namespace JalbeRex.Interface
{
    public interface INetwork
    {
        void onMessageSuccessCallback();

        void onMessageFailCallback();
    }
}
