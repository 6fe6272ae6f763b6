// Stand-in for the maker's VELNONIA.OzVisual controls.
namespace VELNONIA.OzVisual
{
    using System;
    using System.Windows.Controls;
    using VELNONIA.OzData;

    // Hands each loaded record on to whoever listens.
    public class DataLoadingNotifier
    {
        public event EventHandler<OzRawData> DataLoaded;

        public void NotifyDataLoaded(OzRawData data)
        {
            DataLoaded?.Invoke(this, data);
        }
    }

    // Lists every record that its DataLoader delivers.
    public class DataViewI : ListBox
    {
        public DataLoadingNotifier DataLoader
        {
            set { value.DataLoaded += (sender, data) => Items.Add(data.Time + ": " + string.Join(" ", data.Values)); }
        }
    }

    public class GeoLocator : Control
    {
    }
}
