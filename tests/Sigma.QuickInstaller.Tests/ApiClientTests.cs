namespace Sigma.QuickInstaller.Tests
{
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using Sigma.QuickInstaller.Models;
    using Sigma.QuickInstaller.StringUtils;
    using Sigma.QuickInstaller.Stubs;
    using Sigma.QuickInstaller.Web;
    using Xunit;

    public class ApiClientTests
    {
        private static int FreeLoopbackPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // The query as MainWindow builds it from its own file name.
        private static Dictionary<string, string> QueryFor(string fileName)
        {
            var sigmaModel = new FileNameSplitter(fileName).GetFileNameAsSigmaModel();

            return new Dictionary<string, string>
            {
                { "id", sigmaModel.SigmaVersion },
                { "language", Thread.CurrentThread.CurrentUICulture.Name },
                { "userTag", sigmaModel.UserTag }
            };
        }

        [Fact]
        public void GetResponse_GetsTheInstallerUrlFromTheService()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "5.2.0.exe"), "installer");
            var prefix = "http://127.0.0.1:" + FreeLoopbackPort() + "/";

            try
            {
                using (var service = new InstallerService(prefix, folder, null))
                {
                    service.Start();

                    var response = ApiClient.GetResponse<SigmaServiceResponse>(
                        prefix + "installer/api/v1/getbinary/", QueryFor("5.2.0_ACME.exe"));

                    Assert.Equal("OK", response.Status);
                    Assert.Equal(prefix + "binaries/5.2.0.exe", response.Url);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void GetResponse_GivesNullWhenNothingAnswers()
        {
            var url = "http://127.0.0.1:" + FreeLoopbackPort() + "/installer/api/v1/getbinary/";

            Assert.Null(ApiClient.GetResponse<SigmaServiceResponse>(url, QueryFor("5.2.0_ACME.exe")));
        }
    }
}
