// Stand-in for Esri's map control. The map renderer is not rebuilt: the control keeps only a
// resolution that Zoom divides.
[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.esri.com/arcgis/client/2009", "ESRI.ArcGIS.Client")]

namespace ESRI.ArcGIS.Client
{
    using System.Windows.Controls;

    public class Map : Control
    {
        private double _resolution = 1;

        public void Zoom(double factor)
        {
            _resolution /= factor;
        }
    }
}
