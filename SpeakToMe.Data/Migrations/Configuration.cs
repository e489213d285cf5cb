/*
 * Sets up Entity Framework code-first migrations for SpeakToMeContext, with an empty seed step.
 */
using System.Data.Entity.Migrations;

namespace SpeakToMe.Data.Migrations
{
    internal sealed class Configuration : DbMigrationsConfiguration<SpeakToMeContext>
    {
        public Configuration()
        {
            // Lets model changes update the schema without explicit migration classes.
            AutomaticMigrationsEnabled = true;
        }

        protected override void Seed(SpeakToMeContext context)
        {
         
        }
    }
}
