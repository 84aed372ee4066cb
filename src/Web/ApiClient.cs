/*
 * Performs a blocking GET to a URL built from a base and query parameters, then deserializes the
 * JSON body into T. Any request failure is swallowed, so the serializer receives an empty string
 * instead of a body.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Web.Script.Serialization;

namespace Sigma.QuickInstaller.Web
{
    [ExcludeFromCodeCoverage]
    public static class ApiClient
    {
        public static T GetResponse<T>(string url, Dictionary<string, string> parameters)
        {
            using (var httpClient = new HttpClient())
            {
                // This is a process-wide setting, so it also applies to the later HEAD check and
                // download in SigmaWebClient.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                // Values are not encoded one by one; escaping the whole string turns a space
                // inside a value into %20.
                var apiUrl = Uri.EscapeUriString(url + UrlParameterConverter.Convert(parameters));
                var jsonString = string.Empty;
                var serializer = new JavaScriptSerializer();

                try
                {
                    // Result blocks the calling thread, which is the UI thread when called from
                    // MainWindow, until the request finishes.
                    jsonString = httpClient.GetStringAsync(apiUrl).Result;
                }
                catch (Exception)
                {
                    // A failed request leaves the response empty.
                }

                return serializer.Deserialize<T>(jsonString);
            }
        }
    }
}
