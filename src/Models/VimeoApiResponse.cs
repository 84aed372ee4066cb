using System.Diagnostics.CodeAnalysis;

namespace Sigma.QuickInstaller.Models
{
    /// <summary>
    /// Vimeo Api response that only contains the video id
    /// </summary>
    [ExcludeFromCodeCoverage]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Model types do not need documentation.")]
    public class VimeoApiResponse
    {
        /// <summary>
        /// This mirrors the oEmbed "video_id" field and stays null when that field is absent.
        /// </summary>
        public long? Video_Id { get; set; }
    }
}
