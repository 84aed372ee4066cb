/*
 * Text shown in the installer window, chosen per UI language by LocalizerFactory. VideoLink is not
 * shown as text; it is the fallback video link passed to the embedded player.
 */
using System.Diagnostics.CodeAnalysis;

namespace Sigma.QuickInstaller.Localizations
{
    /// <summary>
    /// Interface that provides localized content to the user.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1600:ElementsMustBeDocumented", Justification = "Interface types do not need documentation.")]
    public interface ILocalizer
    {
        string Description { get; }

        string Title { get; }

        string VideoLink { get; }

        string ButtonText { get; }

        string DownloadingInstaller { get; }

        string FinishedDownloadingInstaller { get; }
    }
}
