// Stand-in for the step of the .NET runtime on Windows that Mono lacks: when a caller subscribes to
// a COM object's event, the runtime creates the event provider that the event interface's
// [ComEventInterface] names, with the object.
using System;
using System.Runtime.InteropServices;

namespace Stubs
{
    public static class ComEvents
    {
        /// <summary>
        /// The event provider for component, handed back as the event interface T
        /// (_IActiveXEvents_Event, IBrowserEvents_Event or IParserEvents_Event).
        /// </summary>
        public static T Provider<T>(object component)
        {
            var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ComEventInterfaceAttribute));
            return (T)Activator.CreateInstance(attribute.EventProvider, component);
        }
    }
}
