// Stands in for the vendor's update server (the UpdateURL setting): answers every GET
// (?product=..&id=..&version=..) with the newest version given on the command line, as plain text.
// Usage: mono UpdateServer.exe VERSION [PORT]   (listens on http://127.0.0.1:PORT/, default 8099)
using System;
using System.Net;
using System.Text;

namespace UpdateServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(String.Format("http://127.0.0.1:{0}/", args.Length > 1 ? args[1] : "8099"));
            listener.Start();
            Console.WriteLine("Answering {0} on {1}", args[0], String.Join(" ", listener.Prefixes));
            while (true)
            {
                var context = listener.GetContext();
                Console.WriteLine(context.Request.Url);
                var body = Encoding.UTF8.GetBytes(args[0]);
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
