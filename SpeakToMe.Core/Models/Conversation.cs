/*
 * Mutable model of one conversation, holding its owning user id, mode, address, start time and
 * active flag.
 */
using System;
using System.Collections.Generic;

using SpeakToMe.Core.Enums;

namespace SpeakToMe.Core.Models
{
    public class Conversation
    {
        public int ID { get; set; }
        public DateTime Initiated { get; set; }
        public bool Active { get; set; }
        public ConversationType Mode { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Nothing initializes this list, so it stays null until a caller assigns one.
        /// </summary>
        public List<ConversationHistory> ConversationHistory { get; set; }
        public int UserId { get; set; }
    }
}
