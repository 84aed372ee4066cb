namespace Sigma.QuickInstaller
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class App
    {
    }
}
