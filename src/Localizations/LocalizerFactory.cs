namespace Sigma.QuickInstaller.Localizations
{
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    /// <summary>
    /// Static factory that provides a localization interface.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class LocalizerFactory
    {
        // http://www.nationsonline.org/oneworld/country_code_list.htm
        private const string DanishUiCulture = "da";

        /// <summary>
        /// Gets an instance of <see cref="ILocalizer" /> which provides cultured strings.
        /// </summary>
        /// <returns>Localized form of <see cref="ILocalizer" />.</returns>
        public static ILocalizer GetLocalizer()
        {
            // Only the two-letter language is compared, so "da-DK" or "da" give Danish and every
            // other language gives English. A new instance is made on each call.
            var twoLetterIso = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

            return string.Equals(twoLetterIso, DanishUiCulture, System.StringComparison.OrdinalIgnoreCase)
                ? (ILocalizer)new DanishLocalizer()
                : new EnglishLocalizer();
        }
    }
}
