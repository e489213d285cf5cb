/*
 * Mutable user model holding name fields and a conversation list, which stays null until a caller
 * assigns one.
 */
using System.Collections.Generic;

namespace SpeakToMe.Core.Models
{
    public class User
    {
        public int ID { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public List<Conversation> ActiveConversations { get; set; }
    }
}
