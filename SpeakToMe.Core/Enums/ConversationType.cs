/*
 * Conversation kinds that channels carry; voice is the only one.
 */
namespace SpeakToMe.Core.Enums
{
    public enum ConversationType
    {
        Voice
    }
}
