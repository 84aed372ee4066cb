// Stand-in for the installer service that MainWindow asks for the download: it answers getbinary
// for the versions whose installer lies in a folder, and serves those files.
namespace Sigma.QuickInstaller.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Web.Script.Serialization;

    /// <summary>
    /// Stand-in for the installer service, on an <see cref="HttpListener" />.
    /// </summary>
    public class InstallerService : IDisposable
    {
        private const string GetBinaryPath = "/installer/api/v1/getbinary/";

        private const string BinariesPath = "/binaries/";

        private readonly HttpListener _listener = new HttpListener();

        private readonly string _folder;

        private readonly string _videoLink;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallerService" /> class.
        /// </summary>
        /// <param name="prefix">Prefix to listen on, such as http://127.0.0.1:8080/.</param>
        /// <param name="folder">Folder holding the installers, named &lt;version&gt;.exe.</param>
        /// <param name="videoLink">Video link to hand out, or null for none.</param>
        public InstallerService(string prefix, string folder, string videoLink)
        {
            _listener.Prefixes.Add(prefix);
            _folder = folder;
            _videoLink = videoLink;
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: InstallerService.exe <prefix> <folder> [videoLink]");
                return;
            }

            using (var service = new InstallerService(args[0], args[1], args.Length > 2 ? args[2] : null))
            {
                service.Start();
                Console.WriteLine("Serving " + args[1] + " on " + args[0] + "; Enter stops.");
                Console.ReadLine();
            }
        }

        /// <summary>
        /// Starts listening and answering requests in the background.
        /// </summary>
        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;

                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    // The listener was stopped.
                    return;
                }

                using (var response = context.Response)
                {
                    Answer(context.Request, response);
                }
            }
        }

        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            var path = request.Url.AbsolutePath;

            if (request.HttpMethod == "GET" && path == GetBinaryPath)
            {
                var version = request.QueryString["id"];
                var body = new Dictionary<string, string>();

                if (File.Exists(Path.Combine(_folder, version + ".exe")))
                {
                    body["Status"] = "OK";
                    body["Url"] = request.Url.GetLeftPart(UriPartial.Authority) + BinariesPath + version + ".exe";

                    if (_videoLink != null)
                    {
                        body["VideoLink"] = _videoLink;
                    }
                }
                else
                {
                    body["Status"] = "NotFound";
                }

                var json = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(body));
                response.ContentType = "application/json";
                response.ContentLength64 = json.Length;
                response.OutputStream.Write(json, 0, json.Length);
                return;
            }

            var file = path.StartsWith(BinariesPath) ? Path.Combine(_folder, Path.GetFileName(path)) : null;

            if ((request.HttpMethod == "GET" || request.HttpMethod == "HEAD") && File.Exists(file))
            {
                var bytes = File.ReadAllBytes(file);
                response.ContentType = "application/octet-stream";
                response.ContentLength64 = bytes.Length;

                if (request.HttpMethod == "GET")
                {
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }

                return;
            }

            response.StatusCode = (int)HttpStatusCode.NotFound;
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
