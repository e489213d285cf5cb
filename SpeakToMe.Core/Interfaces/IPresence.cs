/*
 * Contract for a channel that is initialized and reports whether it is connected.
 */
namespace SpeakToMe.Core.Interfaces
{
    public interface IPresence
    {
        bool IsConnected { get; }
        void Initialize();
    }
}
