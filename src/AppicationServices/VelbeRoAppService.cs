/*
 * Wraps an AppServerSystem, created at construction, exposing its start, stop and raw text output;
 * disposing it stops the system.
 */
using System;
using VelbeRoActors.System;

namespace VelbeRo.AppicationServices
{
    public class VelbeRoAppService : IDisposable
    {
        private readonly AppServerSystem _appServerSystem;

        public event Action<string> OnRawOutput
        {
            // Handlers go straight onto the inner system's event, so no relaying code sits between
            // the system and subscribers.
            add { _appServerSystem.OnRawOutput += value; }
            remove { _appServerSystem.OnRawOutput -= value; }
        }

        public VelbeRoAppService()
        {
            _appServerSystem = new AppServerSystem();
        }

        public void Start()
        {
            _appServerSystem.Start();
        }

        public void Stop()
        {
            _appServerSystem.Stop();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
