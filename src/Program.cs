using System;
using System.ServiceModel;
using System.Threading;

namespace Microsoft.InformationSecurity.CISF.Security.AuthZServices
{
    /// <summary>
    /// Hosts the AuthZService where no IIS is at hand: opens it at the base address and
    /// endpoint that App.config gives, and runs until it is stopped.
    /// </summary>
    internal static class Program
    {
        static void Main()
        {
            using (var host = new ServiceHost(typeof(AuthZService)))
            {
                host.Open();
                foreach (var address in host.BaseAddresses)
                    Console.WriteLine("AuthZService listening at " + address);

                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
