/*
 * A Windows service that hands its start and stop callbacks directly to a VelbeRoAppService it
 * receives through its constructor.
 */
using System.ServiceProcess;
using VelbeRo.AppicationServices;

namespace VelbeRo
{
    public class VelbeRoWinService : ServiceBase
    {
        private readonly VelbeRoAppService _appService;

        public VelbeRoWinService(VelbeRoAppService appService)
        {
            _appService = appService;
            // The name under which the service is registered and controlled.
            ServiceName = "VelbeRo";
        }

        protected override void OnStart(string[] args)
        {
            _appService.Start();
        }

        protected override void OnStop()
        {
            _appService.Stop();
        }
    }
}
