/*
 * A custom control that shows a company name, a product name and the running application's
 * version. Its static constructor sets the default style key to the control's own type, so WPF
 * looks up a style made for this control. OnApplyTemplate then finds the text block in that
 * template and writes the version into it. The two names are dependency properties with defaults,
 * so they can be bound or styled.
 */
namespace OzLidarTemporalAnalyst
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public class ProductTileControl : Control
    {
        public static readonly DependencyProperty CompanyNameProperty = DependencyProperty.Register("CompanyName", typeof(string), typeof(ProductTileControl), new FrameworkPropertyMetadata("VELNONIA"));

        public static readonly DependencyProperty ProductNameProperty = DependencyProperty.Register("ProductName", typeof(string), typeof(ProductTileControl), new FrameworkPropertyMetadata("Product Name"));

        static ProductTileControl()
        {
            // Without this override, the control would fall back to the base Control style and get
            // no template of its own.
            Control.DefaultStyleKeyProperty.OverrideMetadata(typeof(ProductTileControl),
                new FrameworkPropertyMetadata(typeof(ProductTileControl)));
        }

        public string CompanyName
        {
            get { return (string)GetValue(CompanyNameProperty); }
            set { SetValue(CompanyNameProperty, value); }
        }

        public string ProductName
        {
            get { return (string)GetValue(ProductNameProperty); }
            set { SetValue(ProductNameProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            // The template must contain a TextBlock named tbxVersion. If it does not, the cast
            // yields null and the assignment below throws.
            TextBlock tbxVersion = Template.FindName("tbxVersion", this) as TextBlock;
            // GetEntryAssembly gives the version of the executable that was started, not of the
            // assembly that holds this control.
            Version version = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
            tbxVersion.Text = string.Format("V{0}.{1}.{2}", version.Major, version.Minor, version.Build);
        }
    }
}
