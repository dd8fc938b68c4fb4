/*
 * Trial window that shows one of two logos based on the product name, and opens the trial URL for
 * the stored environment when its button is clicked.
 */
namespace Fensaria.Windows
{
    using System;
    using System.Diagnostics;
    using System.Windows;

    /// <summary>
    /// Interaction logic for TrialWindow.xaml
    /// </summary>
    internal partial class TrialWindow : Window
    {
        private readonly string _environment;

        public TrialWindow(string environment, string product)
        {
            _environment = environment;
            InitializeComponent();

            // Only a case-insensitive match of this literal shows the first logo; any other value
            // uses the else branch, and a null product throws.
            if (product.Equals("snagit", StringComparison.OrdinalIgnoreCase))
            {
                // Display Snagit logo.
                SnagitLogo.Visibility = Visibility.Visible;
                CamtasiaLogo.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Display Camtasia logo.
                SnagitLogo.Visibility = Visibility.Collapsed;
                CamtasiaLogo.Visibility = Visibility.Visible;
            }
        }

        private void RedirectToTrialButtonClick(object sender, RoutedEventArgs e)
        {
            // Process.Start with a URL asks the shell to open it.
            Process.Start(KnowmiaCommon.Endpoints.GetTrialUrl(_environment));
        }
    }
}
