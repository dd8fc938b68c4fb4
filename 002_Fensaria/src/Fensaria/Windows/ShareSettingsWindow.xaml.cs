/*
 * Dialog where the user picks a share destination and writes a length-capped description. Share is
 * enabled only while a destination is selected, and its style follows that state. The caller reads
 * SelectedDestination and Description after a true DialogResult.
 */
namespace Fensaria.Windows
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using Fensaria.Entitlements;

    /// <summary>
    /// Interaction logic for ShareSettingsWindow.xaml
    /// </summary>
    internal partial class ShareSettingsWindow : Window
    {
        public const int DescriptionCharLimit = 5000, TitleCharLimit = 250;

        public ShareSettingsWindow(IEnumerable<Location> destinations, Location previousDestination)
        {
            InitializeComponent();
            DescriptionBox.MaxLength = DescriptionCharLimit;
            DestinationBox.ItemsSource = destinations;
            // Matching uses Location.Equals, so a saved location with the same DisplayName selects
            // the list entry.
            DestinationBox.SelectedItem = previousDestination;
            // Runs the check once so the button and hint start out correct; the handler ignores e,
            // so null is fine.
            OnDestinationChanged(DestinationBox, null);
        }

        public Location SelectedDestination => (Location)DestinationBox.SelectedItem;

        public string Description => DescriptionBox.Text;

        /// <summary>
        /// Sharing needs a destination; the hint shows until one is chosen.
        /// </summary>
        private void OnDestinationChanged(object sender, SelectionChangedEventArgs e)
        {
            ShareButton.IsEnabled = SelectedDestination != null;
            SelectDestination.Visibility = ShareButton.IsEnabled ? Visibility.Collapsed : Visibility.Visible;
        }

        private void OnShareButtonClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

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
