/*
 * English strings for the installer window. LocalizerFactory returns these for every UI language
 * other than Danish. VideoLink is the default video used when the service response has no usable
 * link.
 */
using System.Diagnostics.CodeAnalysis;

namespace Sigma.QuickInstaller.Localizations
{
    [ExcludeFromCodeCoverage]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Doc not needed.")]
    public class EnglishLocalizer : ILocalizer
    {
        public string Description => "Hello again, now we will walk you through a few steps to get you well started with Sigma";

        public string Title => "Preparation";

        public string VideoLink => "https://vimeo.com/example/installer-fall-back";

        public string ButtonText => "Next >";

        public string DownloadingInstaller => "Downloading...";

        public string FinishedDownloadingInstaller => "Finished";
    }
}
