namespace OzLidarTemporalAnalyst
{
    using System.Windows;

    public partial class App : Application
    {
    }
}
