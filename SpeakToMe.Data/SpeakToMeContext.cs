/*
 * Entity Framework context exposing the user, conversation and conversation history tables.
 */
using System.Data.Entity;
using SpeakToMe.Data.User;

namespace SpeakToMe.Data
{
    public class SpeakToMeContext : DbContext
    {
        /// <summary>
        /// db goes to DbContext as either a connection string or a configured connection name.
        /// </summary>
        public SpeakToMeContext(string db)
            : base(db)
        {

        }

        public SpeakToMeContext()
        {

        }

        public DbSet<UserDataClass> Users { get; set; }
        public DbSet<ConversationDataClass> Conversations { get; set; }
        public DbSet<ConversationHistoryDataClass> ConversationHistories { get; set; }
    }
}
