using Microsoft.Practices.Prism.Events;
using SpeakToMe.Core.Enums;
using SpeakToMe.Core.Events;
using SpeakToMe.Core.Interfaces;
using System.ComponentModel.Composition;

namespace SpeakToMe.Speech
{
    /// <summary>
    /// Records a command and its reply in the user's conversation, and publishes the reply on
    /// ReplyToChannelEvent, where the channel of that conversation type returns it to the caller.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class CommandProcessor
    {
        [Import]
        public IUserData UserData
        {
            get;
            set;
        }

        [Import]
        public IEventAggregator EventAggregator
        {
            get;
            set;
        }

        public void ProcessCommand(string command, int userId, ConversationType type, string address, ISmartHomeServiceCallback callback)
        {
            var conversation = this.UserData.GetConversation(userId, type, address);
            this.UserData.AddConversationHistory(conversation.ID, command, null, null, true);

            string reply = this.UserData.GetUserById(userId).FirstName + ", you said: " + command;
            this.UserData.AddConversationHistory(conversation.ID, reply, null, null, false);

            this.EventAggregator.GetEvent<ReplyToChannelEvent>().Publish(new ReplyToChannelEventArgs() { Mode = type, Reply = reply, ConversationId = conversation.ID, Callback = callback, UserId = userId, Address = address });
        }
    }
}
