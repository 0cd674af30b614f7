/*
 * Hosts PhotoService over basic HTTP at a local address until Enter is pressed.
 */
using System;
using System.ServiceModel;

namespace ProductServices
{
    class Program
    {
        static void Main()
        {
            var address = new Uri("http://localhost:8733/PhotoService");
            using (var host = new ServiceHost(typeof(PhotoService), address))
            {
                // The empty relative address places the endpoint at the base address itself.
                host.AddServiceEndpoint(typeof(IPhotoService), new BasicHttpBinding(), "");
                host.Open();
                Console.WriteLine("PhotoService at " + address);
                Console.ReadLine();
            }
        }
    }
}
