using System.ComponentModel.Composition.Hosting;

namespace SpeakToMe.Core
{
    /// <summary>
    /// Holds the container that the program composes, for parts that look up others by type.
    /// </summary>
    public static class ServiceLocator
    {
        public static CompositionContainer Container { get; set; }

        public static T GetInstance<T>()
        {
            return Container.GetExportedValue<T>();
        }
    }
}
