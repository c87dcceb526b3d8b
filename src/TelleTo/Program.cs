using System;
using System.Configuration;
using System.ServiceModel.Web;
using System.Threading;

namespace TelleTo
{
    /// <summary>
    /// Serves LorlenoAPI at App.config's DireccionBase until the process is stopped.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var host = new WebServiceHost(typeof(LorlenoAPI), new Uri(ConfigurationManager.AppSettings["DireccionBase"]));
            host.Open();
            Console.WriteLine(host.BaseAddresses[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
