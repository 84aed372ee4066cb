namespace Sigma.QuickInstaller.StringUtils
{
    using System.Diagnostics.CodeAnalysis;
    using Sigma.QuickInstaller.Models;

    /// <summary>
    /// Splits the file name of one specific style.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FileNameSplitter
    {
        private const char FileNameDelimiter = '_';

        private const string FileEnding = ".exe";

        private readonly string _fileName;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileNameSplitter" /> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public FileNameSplitter(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// Gets the filename as a <see cref="SigmaModel"/>.
        /// </summary>
        public SigmaModel GetFileNameAsSigmaModel()
        {
            // "4.2_acme.exe" gives version "4.2" and tag "acme", while a name without an
            // underscore, such as "4.2.exe", becomes the whole version.
            var splitFileName = _fileName.Split(FileNameDelimiter);
            var version = splitFileName[0];
            // Only the second segment is used, so anything after a further underscore is dropped.
            var userTag = splitFileName.Length > 1 ? splitFileName[1].Replace(FileEnding, string.Empty) : string.Empty;

            // A duplicate download name such as "acme (1)" is cut at the first space to "acme".
            if (userTag.Contains(" "))
            {
                userTag = RemoveCopyNumberFromUserTag(userTag);
            }

            return new SigmaModel
            {
                SigmaVersion = version,
                UserTag = userTag
            };
        }

        private static string RemoveCopyNumberFromUserTag(string str) => str.Split(' ')[0];
    }
}
