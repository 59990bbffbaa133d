// The part that Silverlight's build generates from Page.xaml: a field for each named element that the code uses.
namespace GuitarTunerWidget
{
    public partial class Page : System.Windows.Controls.UserControl
    {
        internal System.Windows.Controls.Grid layoutSound;
        internal System.Windows.Controls.MediaElement sound1;
        internal System.Windows.Controls.Grid layoutRadio;
        internal System.Windows.Controls.CheckBox check6d;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/GuitarTunerWidget;component/Page.xaml", System.UriKind.Relative));
            this.layoutSound = ((System.Windows.Controls.Grid)(this.FindName("layoutSound")));
            this.sound1 = ((System.Windows.Controls.MediaElement)(this.FindName("sound1")));
            this.layoutRadio = ((System.Windows.Controls.Grid)(this.FindName("layoutRadio")));
            this.check6d = ((System.Windows.Controls.CheckBox)(this.FindName("check6d")));
        }
    }
}
