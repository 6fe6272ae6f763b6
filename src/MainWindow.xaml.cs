/*
 * Prepares the main window and its shutdown. A single notifier is shared by the data view and the
 * loading control, the map is zoomed once the window has loaded, and closing disconnects the
 * shared device proxy before saving user settings.
 */
namespace OzLidarTemporalAnalyst
{
    using System.ComponentModel;
    using System.Windows;

    public partial class MainWindow : Window
    {
        private VELNONIA.OzVisual.DataLoadingNotifier _notifier = new VELNONIA.OzVisual.DataLoadingNotifier();
        #region Constructors

        /// <summary>
        /// A MainWindow instantiation
        /// </summary>
        public MainWindow()
        {
            // Runs before InitializeComponent, so the tile path check finishes before the window's
            // XAML content is built.
            LidarWare.Tools.GoogleTileRequest.CheckTileLocalPath();
            // Required to initialize variables
            InitializeComponent();
            // This must come after InitializeComponent, which assigns the named fields. Both
            // controls get the same notifier instance.
            _dataView.DataLoader = _notifier;
            _ldControl.DataLoader = _notifier;
            Loaded += MainWindow_Loaded;
            Closing += MainWindow_Closing;
        }

        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            map.Zoom(5);
        }

        void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // Disconnect swallows its own exceptions, so the settings below are saved even if
            // disconnecting fails.
            OzDevProxy.Instance.Disconnect();
            Properties.Settings.Default.Save();
        }
    }
    #endregion
}
