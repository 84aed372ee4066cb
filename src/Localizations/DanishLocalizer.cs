/*
 * Danish strings for the installer window. LocalizerFactory picks these when the current UI
 * culture's two-letter language is "da". VideoLink is used only when the service response has no
 * usable video link.
 */
using System.Diagnostics.CodeAnalysis;

namespace Sigma.QuickInstaller.Localizations
{
    [ExcludeFromCodeCoverage]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Doc not needed.")]
    public class DanishLocalizer : ILocalizer
    {
        public string Description => "Hej igen, vi skal nu lave nogle få trin for at du kommer godt i gang og får mest ud af Sigma";

        public string Title => "Forberedelse";

        public string VideoLink => "https://vimeo.com/example/installer-fall-back";

        public string ButtonText => "Næste >";

        public string DownloadingInstaller => "Henter...";

        public string FinishedDownloadingInstaller => "Færdig";
    }
}
