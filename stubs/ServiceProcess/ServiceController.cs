// Stand-in for System.ServiceProcess.ServiceController: the Windows service it controls is a host
// program that is not here, and Mono leaves the class unimplemented off Windows. It keeps the
// state that Start and Stop give it, Stopped at first.
using System.ComponentModel;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1, StartPending, StopPending, Running, ContinuePending, PausePending, Paused
    }

    public class ServiceController : Component
    {
        public ServiceController()
        {
            Status = ServiceControllerStatus.Stopped;
        }

        public string ServiceName { get; set; }
        public ServiceControllerStatus Status { get; private set; }

        public void Refresh() { }

        public void Start()
        {
            if (Status != ServiceControllerStatus.Stopped)
                throw new InvalidOperationException(string.Format("Cannot start service {0}.", ServiceName));
            Status = ServiceControllerStatus.Running;
        }

        public void Stop()
        {
            if (Status != ServiceControllerStatus.Running)
                throw new InvalidOperationException(string.Format("Cannot stop service {0}.", ServiceName));
            Status = ServiceControllerStatus.Stopped;
        }
    }
}
