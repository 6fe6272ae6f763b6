/*
 * Connects to a lidar unit at the address typed in the form, queries its records for the chosen
 * date range and hands each record to DataLoader, then reports the result in the status line. The
 * address is read from the application settings when the control is built and written back on each
 * load attempt.
 */
namespace OzLidarTemporalAnalyst
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using VELNONIA.OzData;

    public partial class LoadDataControl : UserControl
    {
        public LoadDataControl()
        {
            InitializeComponent();
            // Shows the last address used, as held in the application settings.
            _tbxAddress.Text = Properties.Settings.Default.TerminalAddress;
        }

        /// <summary>
        /// Must be set before the load button is used, since each loaded record is passed to it.
        /// </summary>
        public VELNONIA.OzVisual.DataLoadingNotifier DataLoader { get; set; }

        void BtnLoad_Click(object sender, RoutedEventArgs e)
        {
            OzDevProxy proxy = OzDevProxy.Instance;
            // The address is stored before connecting, so it is remembered even when the
            // connection then fails.
            Properties.Settings.Default.TerminalAddress = proxy.URLString = _tbxAddress.Text;
            if (!proxy.Connect())
            {
                _tbStatus.Text = "The unit at " + proxy.URLString + " could not be reached.";
                return;
            }
            // An empty date leaves that end of the range open.
            proxy.BeginQueryData(_dpFrom.SelectedDate ?? DateTime.MinValue, _dpTo.SelectedDate ?? DateTime.MaxValue);
            int count = 0;
            // The loop stops at the first null from GetNextOzData, and count goes up once for each
            // record passed on, so three records give a status of 3 records loaded.
            for (OzRawData data; (data = proxy.GetNextOzData()) != null; count++)
                DataLoader.NotifyDataLoaded(data);
            _tbStatus.Text = proxy.DevName + ": " + count + " records loaded.";
        }
    }
}
