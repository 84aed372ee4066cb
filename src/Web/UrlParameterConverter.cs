namespace Sigma.QuickInstaller.Web
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// Converts a dictionary into a string based URL form.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class UrlParameterConverter
    {
        private const string Delimiter = "&";

        private const string Equality = "=";

        private const string StartOfQuery = "?";

        /// <summary>
        /// Converts the specified dictionary into a string URL form.
        /// </summary>
        /// <param name="parameters">Dictionary of parameters.</param>
        /// <returns>String form.</returns>
        public static string Convert(Dictionary<string, string> parameters)
        {
            // An empty dictionary adds no "?", so callers keep the base URL unchanged, and a null
            // dictionary throws here.
            if (parameters.Count == 0)
            {
                return string.Empty;
            }

            // Pairs are joined unencoded in enumeration order, for example
            // {"id":"4.2","userTag":"acme"} gives "?id=4.2&userTag=acme".
            var concattedParameters = parameters.Select(parameter => parameter.Key + Equality + parameter.Value).ToList();

            return StartOfQuery + string.Join(Delimiter, concattedParameters);
        }
    }
}
