using System;
using System.Linq;
using System.Security.Principal;
using System.ServiceProcess;

namespace Zenvitor.AirPlayer
{
    /// <summary>
    /// Windows 服务操作. A failure answers false (with the error where asked).
    /// </summary>
    public static class ServiceHelper
    {
        public static bool HasService(string serviceName)
        {
            try
            {
                return ServiceController.GetServices().Any(s => s.ServiceName == serviceName);
            }
            catch (Exception ex)
            {
                Logger.WarnFormat("Failed to list services, {0}.", ex.Message);
                return false;
            }
        }

        public static bool ServiceIsRunning(string serviceName)
        {
            try
            {
                using (ServiceController sc = new ServiceController(serviceName))
                {
                    return sc.Status == ServiceControllerStatus.Running;
                }
            }
            catch (Exception ex)
            {
                Logger.WarnFormat("Failed to query service {0}, {1}.", serviceName, ex.Message);
                return false;
            }
        }

        public static bool StartService(string serviceName, out string error)
        {
            error = "";
            try
            {
                using (ServiceController sc = new ServiceController(serviceName))
                {
                    if (sc.Status != ServiceControllerStatus.Running)
                    {
                        sc.Start();
                        sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                Logger.ErrorFormat("Failed to start service {0}, {1}.", serviceName, ex.Message);
                return false;
            }
        }

        public static bool IsAdministratorRun()
        {
            try
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch
            {
                return false;
            }
        }
    }
}
