/*
 * Event on which command replies travel back to their channel.
 */
using Microsoft.Practices.Prism.Events;

namespace SpeakToMe.Core.Events
{
    public class ReplyToChannelEvent : CompositePresentationEvent<ReplyToChannelEventArgs>
    {
    }
}
