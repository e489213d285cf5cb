/*
 * Receives each reply text meant for the caller who sent a command.
 */
namespace SpeakToMe.Core.Interfaces
{
    public interface ISmartHomeServiceCallback
    {
        void ReturnResult(string result);
    }
}
