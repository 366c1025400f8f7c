// Stand-in for the licence server that Security.ValidateWithLicenseServer posts to. It answers
// every request with a refusal. The URL in the code stays as it is: point the program at this
// server with a proxy setting (http_proxy=http://127.0.0.1:PORT, or WebRequest.DefaultWebProxy).
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace LicenseServer
{
    public static class Program
    {
        public const string Refusal = "<data><valid>0</valid></data>";

        /// <summary>
        /// Starts answering on the port, on a background thread, until the listener is stopped.
        /// </summary>
        public static HttpListener Start(int port)
        {
            HttpListener listener = new HttpListener();
            // As a proxy it is sent the licence server's absolute URL, so any host name is taken.
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            Thread thread = new Thread(delegate()
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        byte[] body = Encoding.ASCII.GetBytes(Refusal);
                        context.Response.ContentType = "text/xml";
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // The listener was stopped.
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return listener;
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8099;
            Start(port);
            Console.WriteLine("Licence server stand-in refusing every validation on port " + port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
