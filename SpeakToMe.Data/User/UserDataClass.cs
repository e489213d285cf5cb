/*
 * Entity Framework entity classes for the data model: a user has conversations, and each
 * conversation holds a timestamped message history with optional tag fields.
 */
using System;
using System.Collections.Generic;
using SpeakToMe.Core.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace SpeakToMe.Data.User
{
    public class ConversationDataClass
    {
        [Key]
        public int ID { get; set; }
        public DateTime Initiated { get; set; }
        public bool Active { get; set; }
        public ConversationType Mode { get; set; }
        public string Address { get; set; }

        /// <summary>
        /// Virtual, so Entity Framework can lazy-load the history; each history row points back
        /// through its Conversation property.
        /// </summary>
        public virtual ICollection<ConversationHistoryDataClass> ConversationHistory { get; set; }

        /// <summary>
        /// Not virtual, so the owning user is not lazy-loaded and must be included explicitly.
        /// </summary>
        public UserDataClass User { get; set; }
    }

    public class ConversationHistoryDataClass
    {
        [Key]
        public int ID { get; set; }
        public string Message { get; set; }
        [Required]
        public DateTime MessageDateTime { get; set; }
        public bool UserInitiated { get; set; }
        public string Tag { get; set; }
        public string TagType { get; set; }

        public ConversationDataClass Conversation { get; set; }
    }

    

    public class UserDataClass
    {
        [Key]
        public int ID { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// The mapping does not filter on the conversation's Active flag.
        /// </summary>
        public virtual ICollection<ConversationDataClass> ActiveConversations { get; set; }
    }
}
