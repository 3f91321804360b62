// Stand-in for the maker's Lleap event-hub handler, whose server can't be had here: it sends each
// event by writing it as one line on standard output.
using System;
using System.Reflection;
using System.Threading.Tasks;
using Zalrevel.Events.Models.Enums;

namespace Lleap.EventHub.Handler.Services.LleapEventHubHandler
{
    public class LleapEventHubHandlerService
    {
        private static LleapEventHubHandlerService instance;
        private readonly string applicationName;

        private LleapEventHubHandlerService(Assembly assembly)
        {
            applicationName = assembly?.GetName().Name;
        }

        /// <summary>
        /// The first call makes the service for the application of the given assembly; later calls give it back.
        /// </summary>
        public static LleapEventHubHandlerService Instance(Assembly assembly)
        {
            return instance ?? (instance = new LleapEventHubHandlerService(assembly));
        }

        public Task SendApplicationSessionStartEventAsync()
        {
            return Send("ApplicationSessionStart");
        }

        public Task SendApplicationSessionEndEventAsync(AppEndCause cause)
        {
            return Send("ApplicationSessionEnd " + cause);
        }

        private Task Send(string sessionEvent)
        {
            return Task.Run(() => Console.WriteLine(applicationName + " " + sessionEvent));
        }
    }
}
