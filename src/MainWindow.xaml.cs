/*
 * Drives the installer window. The constructor reads the version and user tag from this
 * executable's own file name and asks the installer service for a download URL and an optional
 * video link. It then creates the download client, wires its events and sets the localized labels.
 * Once the content is rendered, the window shows the video or a fallback image and starts the
 * download. Progress fills the bar, a successful finish enables the continue button, and clicking
 * that button launches the downloaded file.
 */
using Sigma.QuickInstaller.Extensions;
using Sigma.QuickInstaller.Localizations;
using Sigma.QuickInstaller.Models;
using Sigma.QuickInstaller.StringUtils;
using Sigma.QuickInstaller.Web;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows;

namespace Sigma.QuickInstaller
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class MainWindow : IDisposable
    {
        private const string SigmaServiceUrl = "https://installerservice.example/installer/api/v1/getbinary/";

        private readonly SigmaWebClient _webClient;

        private readonly string _videoLink;

        public MainWindow()
        {
            InitializeComponent();

            // For "5.2_abc (1).exe" this yields version "5.2" and user tag "abc": the text after
            // the copy-number space is dropped.
            var splitter = new FileNameSplitter(GetCurrentFileName());
            var sigmaModel = splitter.GetFileNameAsSigmaModel();
            var parameters = new Dictionary<string, string>
            {
                { "id", sigmaModel.SigmaVersion },
                { "language", Thread.CurrentThread.CurrentUICulture.Name },
                { "userTag", sigmaModel.UserTag }
            };

            // If the request fails, response or its Url may be null. SigmaWebClient's URL check
            // then fails and ends the process during construction.
            var response = ApiClient.GetResponse<SigmaServiceResponse>(SigmaServiceUrl, parameters);
            _videoLink = response?.VideoLink;
            _webClient = new SigmaWebClient(sigmaModel, response?.Url);
            _webClient.DownloadProgressChanged += _webClient_DownloadProgressChanged;
            _webClient.DownloadFileCompleted += _webClient_DownloadFileCompleted;

            LocalizeUi();
        }

        private void _webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            ProgressBar.Value = e.ProgressPercentage;
        }

        private void _webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Both a failed and a cancelled download end with an error box and a closed window, so
            // the continue button stays disabled.
            if (e.Error != null || e.Cancelled)
            {
                MessageBox.Show("Could not download Sigma!", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                Close();
                return;
            }

            // This fills the bar completely regardless of the last reported percentage.
            ProgressBar.Value = ProgressBar.Maximum;

            var locale = LocalizerFactory.GetLocalizer();
            DownloadingInstallerLabel.Text = locale.FinishedDownloadingInstaller;
            ContinueButton.IsEnabled = true;
        }

        private void LocalizeUi()
        {
            var locale = LocalizerFactory.GetLocalizer();

            Description.Text = locale.Description;
            Title = locale.Title;
            ContinueButton.Content = locale.ButtonText;
            DownloadingInstallerLabel.Text = locale.DownloadingInstaller;
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            var locale = LocalizerFactory.GetLocalizer();
            // A non-blank link from the service takes priority over the localized default.
            var videoLink = string.IsNullOrWhiteSpace(_videoLink) ? locale.VideoLink : _videoLink;

            WebBrowser.ShowVimeoVideo(videoLink);

            // ShowVimeoVideo disables the browser when it cannot resolve a video id, and that flag
            // is the only signal used here.
            if (!WebBrowser.IsEnabled)
            {
                FallbackImage.IsEnabled = true;
                FallbackImage.Visibility = Visibility.Visible;
            }

            // The download starts only after the video setup, on the UI thread, so progress and
            // completion events arrive there and can touch controls.
            _webClient.StartDownload();
        }

        private static string GetCurrentFileName() => Path.GetFileName(Assembly.GetExecutingAssembly().Location);

        private void ContinueButton_Click(object sender, RoutedEventArgs e)
        {
            // This does not return to the window: StartRealInstaller always ends the process in
            // its finally block.
            _webClient.StartRealInstaller();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Only the download client is owned here, so it is the only thing released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _webClient?.Dispose();
            }
        }
    }
}
