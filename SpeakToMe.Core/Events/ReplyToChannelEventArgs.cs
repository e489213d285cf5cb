/*
 * Plain settable data bag that carries a reply string along with its conversation, user, address,
 * mode and callback values.
 */
using SpeakToMe.Core.Enums;

namespace SpeakToMe.Core.Events
{
    public class ReplyToChannelEventArgs
    {
        public ConversationType Mode { get; set; }
        public string Reply { get; set; }
        public string TagString { get; set; }
        /// <summary>
        /// Tag is typed object, so readers must cast it; TagString is a separate string value.
        /// </summary>
        public object Tag { get; set; }
        public int ConversationId { get; set; }
        public Interfaces.ISmartHomeServiceCallback Callback { get; set; }
        public int UserId { get; set; }
        public string Address { get; set; }
    }
}
