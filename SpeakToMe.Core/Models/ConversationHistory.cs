/*
 * Mutable record of one message in a conversation, holding its timestamp, a user-initiated flag
 * and two string tag fields.
 */
using System;

namespace SpeakToMe.Core.Models
{
    public class ConversationHistory
    {
        public int ID { get; set; }
        public string Message { get; set; }
        public DateTime MessageDateTime { get; set; }
        public bool UserInitiated { get; set; }
        public string Tag { get; set; }
        public string TagType { get; set; }
    }
}
