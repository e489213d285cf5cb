/*
 * Builds one composition container from the data, speech and presence assemblies and runs a
 * console loop over it. Compose also stores the container in ServiceLocator, so it must run before
 * ServiceLocator.GetInstance is called. Main then initializes the presence part, creates the user
 * and forwards each input line with a new console callback.
 */
using Microsoft.Practices.Prism.Events;
using SpeakToMe.Core;
using SpeakToMe.Core.Interfaces;
using SpeakToMe.Data.User;
using SpeakToMe.Presence;
using SpeakToMe.Speech;
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace SpeakToMe.Host
{
    /// <summary>
    /// Console back end: composes the parts, creates the user its arguments name, and passes each
    /// line of standard input to the voice channel as a command, printing each reply as a line.
    /// </summary>
    public class Program
    {
        public static CompositionContainer Compose()
        {
            var catalog = new AggregateCatalog(
                new AssemblyCatalog(typeof(UserData).Assembly),
                new AssemblyCatalog(typeof(CommandProcessor).Assembly),
                new AssemblyCatalog(typeof(TestPresence).Assembly));
            var container = new CompositionContainer(catalog);
            // One shared aggregator, so publishers and subscribers in all three assemblies get the
            // same event objects.
            container.ComposeExportedValue<IEventAggregator>(new EventAggregator());
            ServiceLocator.Container = container;
            return container;
        }

        public static int Main(string[] args)
        {
            // Exactly three arguments are needed; otherwise usage goes to standard error and the
            // exit code is 1.
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: SpeakToMe.Host userName firstName lastName");
                return 1;
            }

            CompositionContainer container = Compose();
            TestPresence presence = container.GetExportedValue<TestPresence>();
            presence.Initialize();
            var user = container.GetExportedValue<IUserData>().CreateUser(args[0], args[1], args[2]);

            string command;
            // ReadLine returns null at end of input, which ends the loop with exit code 0.
            while ((command = Console.ReadLine()) != null)
            {
                presence.ProcessCommand(command, user.ID, new ConsoleCallback());
            }
            return 0;
        }

        private class ConsoleCallback : ISmartHomeServiceCallback
        {
            public void ReturnResult(string result)
            {
                Console.WriteLine(result);
            }
        }
    }
}
