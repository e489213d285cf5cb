/*
 * Drives the composed host end to end through TestPresence, checking the replies a callback
 * receives and what the user data then holds.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using Microsoft.Practices.Prism.Events;
using SpeakToMe.Core.Enums;
using SpeakToMe.Core.Events;
using SpeakToMe.Core.Interfaces;
using SpeakToMe.Host;
using SpeakToMe.Presence;
using Xunit;

namespace SpeakToMe.Tests
{
    public class HostTests
    {
        /// <summary>
        /// Keeps every reply in arrival order so the whole sequence can be compared.
        /// </summary>
        private class RecordingCallback : ISmartHomeServiceCallback
        {
            public readonly List<string> Results = new List<string>();

            public void ReturnResult(string result)
            {
                Results.Add(result);
            }
        }

        [Fact]
        public void VoiceCommandsAreAnsweredAndRecorded()
        {
            // Each test composes its own container; Compose also replaces the static
            // ServiceLocator.Container with it.
            CompositionContainer container = Program.Compose();
            IUserData userData = container.GetExportedValue<IUserData>();
            int userId = userData.CreateUser("jdoe", "John", "Doe").ID;
            var callback = new RecordingCallback();
            TestPresence presence = container.GetExportedValue<TestPresence>();

            // Two commands from the same user; the assertions below expect both in one voice
            // conversation with an empty address.
            presence.ProcessCommand("turn on the lights", userId, callback);
            presence.ProcessCommand("lock the door", userId, callback);

            Assert.Equal(new[] { "John, you said: turn on the lights", "John, you said: lock the door" }, callback.Results);
            var history = userData.GetConversation(userId, ConversationType.Voice, "").ConversationHistory;
            Assert.Equal(new[] { "turn on the lights", "John, you said: turn on the lights", "lock the door", "John, you said: lock the door" }, history.ConvertAll(h => h.Message));
            // User messages are flagged true and replies false, alternating in the order they were
            // written.
            Assert.Equal(new[] { true, false, true, false }, history.ConvertAll(h => h.UserInitiated));
            // Both commands must reuse one conversation rather than opening a second.
            Assert.Single(userData.GetUserById(userId).ActiveConversations);
        }

        [Fact]
        public void VoiceReplyWithoutCallbackIsDropped()
        {
            CompositionContainer container = Program.Compose();
            container.GetExportedValue<TestPresence>();

            // With the presence part created but no callback in the arguments, the test passes as
            // long as Publish does not throw.
            container.GetExportedValue<IEventAggregator>().GetEvent<ReplyToChannelEvent>().Publish(new ReplyToChannelEventArgs() { Mode = ConversationType.Voice, Reply = "nobody listens" });
        }
    }
}
