using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using SpeakToMe.Core.Enums;
using SpeakToMe.Core.Interfaces;

namespace SpeakToMe.Data.User
{
    /// <summary>
    /// Exported as one shared instance, so callers receive the same object; each method opens its
    /// own context and keeps no state between calls.
    /// </summary>
    [Export(typeof(IUserData))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class UserData : IUserData
    {
        /// <summary>
        /// Returns null when no user has this id. Every conversation of the user is loaded into
        /// ActiveConversations, inactive ones too.
        /// </summary>
        public Core.Models.User GetUserById(int id)
        {
            using (
                var ctx = new SpeakToMeContext("SpeakToMeContext")
                )
            {
                //linq query requires us to put this in a variable, dont try to inline it.
                var foundUser = ctx.Users.Where(u => u.ID == id).FirstOrDefault();
                if (foundUser == null)
                {
                    return null;
                }
                
                //save the users information into core models.
                var theUser = new Core.Models.User() { FirstName = foundUser.FirstName, LastName = foundUser.LastName, ID = foundUser.ID, UserName = foundUser.UserName, ActiveConversations = new List<Core.Models.Conversation>() };
                
                // ToList ends the conversation query before the nested history query runs on the
                // same context, so two readers are never open at once.
                ctx.Conversations.Where(c => c.User.ID == id)
                                 .ToList()
                                 .ForEach(a =>
                                 {
                                     var theConversation = new Core.Models.Conversation() { Active = a.Active, Address = a.Address, ConversationHistory = new List<Core.Models.ConversationHistory>(), ID = a.ID, Initiated = a.Initiated, Mode = a.Mode, UserId = id };
                                     
                                     theUser.ActiveConversations.Add(theConversation);

                                     ctx.ConversationHistories
                                         .Where(h => h.Conversation.ID == a.ID)
                                         .ToList()
                                         .ForEach(c => theConversation.ConversationHistory.Add(new Core.Models.ConversationHistory() { ID = c.ID, Message = c.Message, MessageDateTime = c.MessageDateTime, Tag = c.Tag, TagType = c.TagType, UserInitiated = c.UserInitiated }));
                                 });
                return theUser;
            }
        }

        /// <summary>
        /// The new user id is only available after SaveChanges.
        /// </summary>
        public Core.Models.User CreateUser(string userName, string firstName, string lastName)
        {
            //build the object
            var user = new UserDataClass() { FirstName = firstName, LastName = lastName, UserName = userName };
            
            //create the context
            using (var ctx = new SpeakToMeContext("SpeakToMeContext")
                {
                    //add this object to the user table
                    Users = { user }
                })
            {
                //save it.
                ctx.SaveChanges();
            }

            //copy the data into core version
            return new Core.Models.User() { FirstName = user.FirstName, ID = user.ID, LastName = user.LastName, UserName = user.UserName };
        }
        
        /// <summary>
        /// The conversation is saved linked to the user that userId names, so a later
        /// GetConversation filtering on User.ID finds it.
        /// </summary>
        public Core.Models.Conversation CreateConversation(int userId, ConversationType type, string address)
        {
            //build the conversation, add the current time and mark it active.
            var conv = new ConversationDataClass()
            {
                Active = true,
                Address = address,
                Initiated = DateTime.Now,
                Mode = type
            };

            //need to save the data 
            using (var ctx = new SpeakToMeContext("SpeakToMeContext")
                {
                    Conversations = { conv }
                })
            {
                conv.User = ctx.Users.Find(userId);

                // SaveChanges fills conv.ID; the new conversation has no messages yet.
                ctx.SaveChanges();
            }
            
            return new Core.Models.Conversation() { Active= conv.Active, Address = conv.Address, ID = conv.ID, Initiated = conv.Initiated, Mode = conv.Mode, UserId = userId, ConversationHistory = new List<Core.Models.ConversationHistory>() };
        }
        /// <summary>
        /// The message is saved linked to the conversation that conversationId names, so
        /// GetConversationHistory filtering on Conversation.ID returns it.
        /// </summary>
        public Core.Models.ConversationHistory AddConversationHistory(int conversationId, string text, string tagString, string tagType, bool userInitiated)
        {
            //get the conversation data into a context
            using (var ctx = new SpeakToMeContext("SpeakToMeContext"))
            {
                       
                //build the history object
                var history = new ConversationHistoryDataClass()
                                {
                                    Message = text, 
                                    MessageDateTime = DateTime.Now, 
                                    Tag = tagString, 
                                    TagType = tagType, 
                                    UserInitiated = userInitiated,
                                    Conversation = ctx.Conversations.Find(conversationId)
                                };
                //add it to the data context and save it.
                ctx.ConversationHistories.Add(history);
                // The database assigns history.ID during this save, and the returned copy reads it
                // afterwards.
                ctx.SaveChanges();

                //return the core version of the history
                return new Core.Models.ConversationHistory()
                    {
                        ID = history.ID, 
                        Message = history.Message,
                        MessageDateTime = history.MessageDateTime,
                        Tag = history.Tag,
                        TagType = history.TagType,
                        UserInitiated = history.UserInitiated
                    };
            }
            
        }
        #region IUserData Members

        /// <summary>
        /// Returns the stored conversation for this user, channel and address, and creates a new
        /// one when none exists. An empty address is matched like any other value.
        /// </summary>
        public Core.Models.Conversation GetConversation(int userId, ConversationType type, string address)
        {
            //get the data into a context
            using (var ctx = new SpeakToMeContext("SpeakToMeContext"))
            {
                //try to get the row.
                var found = ctx.Conversations.Where(c => c.Mode == type && c.User.ID == userId && c.Address == address).FirstOrDefault();
                
                //if its null we need to create a new convo, return what we build.
                if (found == null)
                {
                    // A separate context does the insert, while this context is still open.
                    return CreateConversation(userId, type, address);
                }
                else
                {
                    //convert the data row into a core model
                    var foundConversation = new Core.Models.Conversation() { Active = found.Active, Address = address, ID = found.ID, Initiated = found.Initiated, Mode = type, UserId = userId, ConversationHistory = new List<Core.Models.ConversationHistory>() };

                    // Reads the messages through the navigation property while the context is
                    // open; once it is disposed they could no longer be loaded.
                    found.ConversationHistory.ToList()
                         .ForEach(c => foundConversation.ConversationHistory.Add(new Core.Models.ConversationHistory() { ID = c.ID, Message = c.Message, MessageDateTime = c.MessageDateTime, Tag = c.Tag, TagType = c.TagType, UserInitiated = c.UserInitiated}));

                    return foundConversation;
                }
            }

        }

        /// <summary>
        /// Returns an empty list when the conversation has no messages or does not exist.
        /// </summary>
        public List<Core.Models.ConversationHistory> GetConversationHistory(int conversationId)
        {
            using (var ctx = new SpeakToMeContext("SpeakToMeContext"))
            {
                var history = ctx.ConversationHistories.Where(h=> h.Conversation.ID == conversationId).ToList();
                var newHistory = new List<Core.Models.ConversationHistory>();
                history.ForEach(h =>
                {
                    newHistory.Add(new Core.Models.ConversationHistory(){ID = h.ID, Message = h.Message, MessageDateTime = h.MessageDateTime, Tag = h.Tag, TagType = h.TagType, UserInitiated = h.UserInitiated});
                });

                return newHistory;
            }
        }
        #endregion
    }
}
