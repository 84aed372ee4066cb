/*
 * Shape of the installer service's JSON reply, filled by JavaScriptSerializer through matching
 * property names. MainWindow reads Url for the download and VideoLink for the player.
 */
using System.Diagnostics.CodeAnalysis;

namespace Sigma.QuickInstaller.Models
{
    /// <summary>
    /// Sigma webservice response model.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Model types do not need documentation.")]
    public class SigmaServiceResponse
    {
        public string Status { get; set; }

        public string Url { get; set; }

        public string VideoLink { get; set; }
    }
}
