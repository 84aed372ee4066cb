/*
 * Embeds a Vimeo video in a WPF WebBrowser from a public video page link. ShowVimeoVideo sends the
 * link to Vimeo's oEmbed endpoint through ApiClient to get the numeric video id. It then builds a
 * small HTML page whose full-size iframe points at the player with background=true, and loads that
 * string into the browser. When no id comes back, it disables the browser instead, and the caller
 * reads IsEnabled to decide whether to show a fallback.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows.Controls;
using Sigma.QuickInstaller.Models;
using Sigma.QuickInstaller.Web;

namespace Sigma.QuickInstaller.Extensions
{
    [ExcludeFromCodeCoverage]
    public static class WebBrowserExtension
    {
        private const string VimeoUrl = "https://player.vimeo.com/video/";

        private const string VimeoApiUrl = "https://vimeo.com/api/oembed.json";

        private const string BackgroundColor = "#f0f0f0";

        private static string GetVimeoPlayer(long videoId)
        {
            var parameters = GetPlayerParameters();
            var html = new StringBuilder();

            // For id 123 this gives the player base plus "123?background=true", because
            // UrlParameterConverter prefixes "?" and joins pairs with "&".
            var iframeSrc = VimeoUrl + videoId + UrlParameterConverter.Convert(parameters);

            html.Append("<html>");
            html.Append("    <head>");
            html.Append("        <meta name=\"viewport\" content=\"width=device-width; height=device-height;\">");
            // The WebBrowser control is Internet Explorer based, and this meta tag makes it render
            // in its newest document mode instead of a legacy one.
            html.Append("        <meta http-equiv=\"X-UA-Compatible\" content=\"IE=Edge\">");
            html.Append("        <style>");
            html.Append("            html { height: 100%; margin: 0; padding: 0; }");
            html.Append("            body { height: 100%; overflow-y: hidden;  background-color: " + BackgroundColor + "; margin: 0; padding: 0; }");
            // The iframe starts hidden, so the grey body background shows until the iframe's
            // onload handler makes it visible.
            html.Append("            iframe { height: 100%; width: 100%; visibility: hidden; display: block; }");
            html.Append("        </style>");
            html.Append("    </head>");
            html.Append("    <body>");
            html.Append("        <iframe src=\"" + iframeSrc + "\" frameborder=\"0\" webkitallowfullscreen mozallowfullscreen allowfullscreen onload=\"this.style.visibility = 'visible';\"></iframe>");
            html.Append("    </body>");
            html.Append("</html>");

            return html.ToString();
        }

        private static Dictionary<string, string> GetPlayerParameters()
        {
            return new Dictionary<string, string>
            {
                        {"background", "true"}
            };
        }

        /// <summary>
        /// Shows the vimeo video.
        /// </summary>
        /// <param name="webBrowser">The web browser.</param>
        /// <param name="videoLink">The video link.</param>
        public static void ShowVimeoVideo(this WebBrowser webBrowser, string videoLink)
        {
            var parameters = new Dictionary<string, string> {{ "url", videoLink }};
            var response = ApiClient.GetResponse<VimeoApiResponse>(VimeoApiUrl, parameters);

            // This covers both a null response and a response without an id; both take the
            // disabled branch.
            if (response?.Video_Id != null)
            {
                var playerHtml = GetVimeoPlayer(response.Video_Id.Value);

                webBrowser.NavigateToString(playerHtml);
            }
            else
            {
                // MainWindow checks this flag right after the call and shows its fallback image
                // when it is false.
                webBrowser.IsEnabled = false;
            }
        }
    }
}
