/*
 * Downloads the installer file to the temp folder, relays the inner WebClient's progress and
 * completion events to subscribers, and launches the downloaded file with the user tag. The
 * constructor first sends a HEAD request to the URL and ends the whole process if it does not
 * answer 200. So a constructed instance always has a URL that answered at that moment. The
 * expected order is: construct, subscribe, StartDownload, wait for DownloadFileCompleted, then
 * StartRealInstaller. Both the failure path and the launch path finish through ShutDown, which
 * disposes the client and exits.
 */
namespace Sigma.QuickInstaller.Web
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Net;
    using System.Threading;
    using System.Windows;
    using Sigma.QuickInstaller.Models;

    /// <summary>
    /// Sigma internal web client for managing downloading and installing the installer.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SigmaWebClient : IDisposable
    {
        private readonly string _sigmaPath;

        private readonly string _sigmaUrl;

        private readonly string _userTag;

        private WebClient _internalClient;

        /// <summary>
        /// Expose percentage of download progress.
        /// </summary>
        public event DownloadProgressChangedEventHandler DownloadProgressChanged;

        /// <summary>
        /// Expose file downloaded completed event.
        /// </summary>
        public event AsyncCompletedEventHandler DownloadFileCompleted;

        /// <summary>
        /// Initializes a new instance of the <see cref="SigmaWebClient" /> class.
        /// </summary>
        /// <param name="sigmaModel"><see cref="SigmaModel" /> to be installed.</param>
        /// <param name="sigmaUrl">Actual URL where to download installer from.</param>
        public SigmaWebClient(SigmaModel sigmaModel, string sigmaUrl)
        {
            // GetTempPath ends with a separator, so version "5.2" gives "<temp folder>\5.2.exe";
            // two instances with the same version share this file.
            _sigmaPath = Path.GetTempPath() + sigmaModel.SigmaVersion + ".exe";
            _sigmaUrl = sigmaUrl;
            _userTag = sigmaModel.UserTag;

            // This must run before InitInternalClient: on failure it shows an error and exits the
            // process from inside the constructor.
            CheckIfUrlExists(_sigmaUrl);
            InitInternalClient();
        }

        private void InitInternalClient()
        {
            _internalClient = new WebClient();

            _internalClient.DownloadProgressChanged += InternalClient_DownloadProgressChanged;
            _internalClient.DownloadFileCompleted += InternalClient_DownloadFileCompleted;
        }

        /// <summary>
        /// Initializes the download.
        /// </summary>
        public void StartDownload()
        {
            // This is asynchronous; the file is written to _sigmaPath and completion is reported
            // through InternalClient_DownloadFileCompleted.
            _internalClient.DownloadFileAsync(new Uri(_sigmaUrl), _sigmaPath);
        }

        /// <summary>
        /// Initializes the installation, using user's userTag.
        /// </summary>
        public void StartRealInstaller()
        {
            try
            {
                using (var proc = new Process())
                {
                    // With user tag "abc" the argument is "/USERTAG=abc"; an empty tag still
                    // passes "/USERTAG=". ErrorDialog lets Windows show its own dialog if the file
                    // cannot be started.
                    proc.StartInfo = new ProcessStartInfo
                    {
                        FileName = _sigmaPath,
                        Arguments = "/USERTAG=" + _userTag,
                        ErrorDialog = true
                    };

                    proc.Start();
                    // This process stays alive 10 seconds after the launch; disposing the Process
                    // object does not stop the started program.
                    Thread.Sleep(10000);
                }
            }
            catch
            {
                // Empty catch is intentional.
            }
            finally
            {
                // This runs whether the launch succeeded or threw, so this application always
                // exits here.
                ShutDown();
            }
        }

        private void CheckIfUrlExists(string url)
        {
            if (RemoteUrlExists(url))
            {
                return;
            }

            MessageBox.Show("Could not download Sigma!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            ShutDown();
        }

        /// <summary>
        /// Only a 200 reply to HEAD counts. Error statuses throw a WebException, which is caught
        /// and turned into false, and so is a null URL.
        /// </summary>
        private static bool RemoteUrlExists(string url)
        {
            try
            {
                var webRequest = HttpWebRequest.Create(url) as HttpWebRequest;

                // The cast gives null for schemes that do not create an HttpWebRequest, such as
                // file URIs.
                if (webRequest == null)
                {
                    return false;
                }

                webRequest.Method = "HEAD";

                using (var webResponse = webRequest.GetResponse() as HttpWebResponse)
                {
                    return webResponse != null && webResponse.StatusCode == HttpStatusCode.OK;
                }
            }
            catch
            {
                // Always catch, since we're only interested in bool.
                return false;
            }
        }

        /// <summary>
        /// Disposing before Environment.Exit releases the WebClient, which Exit itself would not
        /// do.
        /// </summary>
        private void ShutDown()
        {
            Dispose();
            Environment.Exit(0);
        }

        /// <summary>
        /// WebClient raises its async events through the synchronization context captured when
        /// DownloadFileAsync was called, so subscribers run on the UI thread.
        /// </summary>
        private void InternalClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            OnDownloadProgressChanged(e);
        }

        protected virtual void OnDownloadProgressChanged(DownloadProgressChangedEventArgs e)
        {
            DownloadProgressChanged?.Invoke(this, e);
        }

        private void InternalClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            OnDownloadFileCompleted(e);
        }

        /// <summary>
        /// Subscribers receive this wrapper as sender, not the inner WebClient, while the event
        /// args pass through unchanged.
        /// </summary>
        protected virtual void OnDownloadFileCompleted(AsyncCompletedEventArgs e)
        {
            DownloadFileCompleted?.Invoke(this, e);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The null check covers a dispose that runs before InitInternalClient, as when the URL
        /// check fails in the constructor.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _internalClient?.Dispose();
            }
        }
    }
}
