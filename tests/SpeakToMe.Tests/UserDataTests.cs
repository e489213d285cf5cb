/*
 * Exercises the user data part by itself, resolved from a container holding only its assembly.
 * Each test creates a user under a unique name so rows from other tests or earlier runs don't
 * collide. The assembly attribute turns off parallel test runs for the whole test assembly.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using SpeakToMe.Core.Enums;
using SpeakToMe.Core.Interfaces;
using SpeakToMe.Data.User;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpeakToMe.Tests
{
    public class UserDataTests
    {
        /// <summary>
        /// xUnit makes a new class instance per test, so each test gets its own container and data
        /// part.
        /// </summary>
        private readonly IUserData userData = new CompositionContainer(new AssemblyCatalog(typeof(UserData).Assembly)).GetExportedValue<IUserData>();

        private int NewUserId()
        {
            // A GUID in N format (32 hex digits, no dashes) keeps user names distinct across tests
            // and runs.
            return userData.CreateUser("user" + Guid.NewGuid().ToString("N"), "Ann", "Lee").ID;
        }

        [Fact]
        public void CreatedUserIsReadBackWithConversationAndMessages()
        {
            int userId = NewUserId();
            // A user with no conversation yet still gets one back with an ID, which the test then
            // fills.
            var conversation = userData.GetConversation(userId, ConversationType.Voice, "kitchen");
            userData.AddConversationHistory(conversation.ID, "lights on", null, null, true);
            userData.AddConversationHistory(conversation.ID, "done", null, null, false);

            var user = userData.GetUserById(userId);

            Assert.Equal("Ann", user.FirstName);
            // Assert.Single also fails if the read-back user has zero or several active
            // conversations.
            var stored = Assert.Single(user.ActiveConversations);
            Assert.Equal(conversation.ID, stored.ID);
            Assert.Equal(userId, stored.UserId);
            Assert.Equal("kitchen", stored.Address);
            Assert.Equal(new[] { "lights on", "done" }, stored.ConversationHistory.ConvertAll(h => h.Message));
        }

        [Fact]
        public void GetConversationFindsTheStoredConversationPerAddress()
        {
            int userId = NewUserId();
            var first = userData.GetConversation(userId, ConversationType.Voice, "");
            userData.AddConversationHistory(first.ID, "hello", null, null, true);

            // The same user, type and address must give back the first conversation, not a new
            // one, with its start time and message intact.
            var again = userData.GetConversation(userId, ConversationType.Voice, "");
            // A different address gets its own, empty conversation.
            var other = userData.GetConversation(userId, ConversationType.Voice, "hall");

            Assert.Equal(first.ID, again.ID);
            Assert.Equal(first.Initiated, again.Initiated);
            Assert.True(again.Active);
            Assert.Equal("hello", Assert.Single(again.ConversationHistory).Message);
            Assert.NotEqual(first.ID, other.ID);
            Assert.Empty(other.ConversationHistory);
        }

        [Fact]
        public void ConversationHistoryComesBackInOrder()
        {
            int conversationId = userData.GetConversation(NewUserId(), ConversationType.Voice, "").ID;
            // Tag and tag type are stored as given; the second message keeps its nulls.
            userData.AddConversationHistory(conversationId, "dim the lights", "lamp", "device", true);
            userData.AddConversationHistory(conversationId, "dimmed", null, null, false);

            var history = userData.GetConversationHistory(conversationId);

            Assert.Equal(2, history.Count);
            Assert.Equal(new object[] { "dim the lights", "lamp", "device", true }, new object[] { history[0].Message, history[0].Tag, history[0].TagType, history[0].UserInitiated });
            Assert.Equal(new object[] { "dimmed", null, null, false }, new object[] { history[1].Message, history[1].Tag, history[1].TagType, history[1].UserInitiated });
            // No conversation has id -1, so the result is an empty list rather than null or an
            // error.
            Assert.Empty(userData.GetConversationHistory(-1));
        }
    }
}
