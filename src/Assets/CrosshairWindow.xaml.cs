using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CrosshairManager.Assets
{
    /// <summary>
    /// Interaction logic for CrosshairWindow.xaml
    /// </summary>
    public partial class CrosshairWindow : Window
    {
        public event EventHandler CrosshairPlaced;

        public CrosshairWindow()
        {
            InitializeComponent();

            // Sized to the primary screen in device-independent units; with CenterScreen and
            // Stretch None, the image sits at the screen centre at its own size.
            // Set it so the window overlays over fullscreen app, borderless windows
            this.Height = SystemParameters.PrimaryScreenHeight;
            this.Width = SystemParameters.PrimaryScreenWidth;
        }

        /// <summary>
        /// Raises CrosshairPlaced; MainWindow answers it with a message box.
        /// </summary>
        private void PlaceCrosshairButton_Click(object sender, RoutedEventArgs e)
        {
            // Notify the subscribers of the event

            // Null conditional operator
            CrosshairPlaced?.Invoke(this, EventArgs.Empty);
        }

        public void UpdateImageSource(string imagePath)
        {
            // Takes in a non-empty string path and 
            // Create a new BitmapImage and update the Image Source property
            imageControl.Source = new BitmapImage(new Uri(imagePath));
        }
    }
}
