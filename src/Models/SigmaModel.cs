using System.Diagnostics.CodeAnalysis;

namespace Sigma.QuickInstaller.Models
{
    /// <summary>
    /// Model for version numbers and UserTag combinations.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Model types do not need documentation.")]
    public class SigmaModel
    {
        /// <summary>
        /// This is the text before the first underscore in the executable name.
        /// </summary>
        public string SigmaVersion { get; set; }

        /// <summary>
        /// This is the text after it, without ".exe" and any copy suffix, and it is empty when
        /// there is no underscore.
        /// </summary>
        public string UserTag { get; set; }
    }
}
