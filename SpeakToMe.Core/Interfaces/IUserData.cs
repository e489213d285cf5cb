/*
 * Stores users, their conversations per user, type and address, and each conversation's messages
 * with optional tag text and tag type plus a flag telling whether the user sent it.
 */
using System.Collections.Generic;
using SpeakToMe.Core.Enums;
using SpeakToMe.Core.Models;

namespace SpeakToMe.Core.Interfaces
{
    public interface IUserData
    {
        User GetUserById(int id);
        User CreateUser(string userName, string firstName, string lastName);
        Conversation CreateConversation(int userId, ConversationType type, string address);
        ConversationHistory AddConversationHistory(int conversationId, string text, string tagString, string tagType, bool userInitiated);
        Conversation GetConversation(int userId, ConversationType type, string address);
        List<ConversationHistory> GetConversationHistory(int conversationId);
    }
}
