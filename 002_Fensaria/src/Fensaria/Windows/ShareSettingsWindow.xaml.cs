namespace Fensaria.Windows
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for ShareSettingsWindow.xaml
    /// </summary>
    internal partial class ShareSettingsWindow : Window
    {
        public const int DescriptionCharLimit = 5000, TitleCharLimit = 250;

        public ShareSettingsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The grey style marks the button as unavailable; the orange action style returns once it
        /// is re-enabled.
        /// </summary>
        private void OnShareButtonEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (ShareButton.IsEnabled)
            {
                ShareButton.Style = (Style)Resources["FlatActionButtonStyle"];
            }
            else
            {
                ShareButton.Style = (Style)Resources["FlatButtonStyle"];
            }
        }
    }
}
