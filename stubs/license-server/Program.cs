/*
 * Stand-in for the licence server that DorleNia's Activation asks. It listens on this machine, at
 * the address given as its argument or else at the LicenseServer setting of DorleNia.exe.config
 * beside it, and refuses every request with 403 and the reason in the body. It approves nothing.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace LicenseServer
{
    internal static class Program
    {
        private const string Reason = "Chave não reconhecida: este servidor de licenças recusa todo pedido.";

        private static int Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0]
                : ConfigurationManager.OpenExeConfiguration(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DorleNia.exe"))
                    .AppSettings.Settings["LicenseServer"].Value;
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Servidor de licenças em " + prefix + " (recusa tudo).");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                using (var reader = new StreamReader(context.Request.InputStream)) reader.ReadToEnd();
                byte[] body = Encoding.UTF8.GetBytes(Reason);
                context.Response.StatusCode = 403;
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
