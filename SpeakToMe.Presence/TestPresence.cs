/*
 * Accepts text commands, passes each to a CommandProcessor from the service locator as a voice
 * conversation, and returns replies through the caller's callback. Replies come back as
 * ReplyToChannelEvent messages, to which this shared MEF part subscribes once its imports are
 * satisfied. Only voice-mode replies are answered, and connection is always reported as up.
 */
using Microsoft.Practices.Prism.Events;
using SpeakToMe.Core;
using SpeakToMe.Core.Enums;
using SpeakToMe.Core.Events;
using SpeakToMe.Core.Interfaces;
using SpeakToMe.Speech;
using System;
using System.ComponentModel.Composition;

namespace SpeakToMe.Presence
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TestPresence : IPresence, IPartImportsSatisfiedNotification
    {
        [Import]
        public IEventAggregator EventAggregator
        {
            get;
            set;
        }

        public bool IsConnected
        {
            get
            {
                return true;
            }
        }

        public void Initialize()
        {

        }

        private void ReplyToChannelEventHandler(ReplyToChannelEventArgs args)
        {
            switch (args.Mode)
            {
                case ConversationType.Voice:
                    // A reply with no callback is dropped without error.
                    if (args.Callback != null)
                    {
                        args.Callback.ReturnResult(args.Reply);
                    }
                    break;
            }
        }

        public void OnImportsSatisfied()
        {
            // The subscription needs the imported aggregator, so it cannot happen before imports
            // are satisfied.
            this.EventAggregator.GetEvent<ReplyToChannelEvent>().Subscribe(this.ReplyToChannelEventHandler);
        }

        public void ProcessCommand(string command, int userId, ISmartHomeServiceCallback callback)
        {
            // The processor is fetched from the locator on every call rather than imported.
            CommandProcessor commandProcessor = ServiceLocator.GetInstance<CommandProcessor>();

            commandProcessor.ProcessCommand(command, userId, ConversationType.Voice, "", callback);
        }
    }
}
