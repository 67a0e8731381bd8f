using CrosshairManager.Assets;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CrosshairManager
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private CrosshairWindow crosshairWindow;
        public string folderPath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Set by the first Open click and cleared only by CloseCrosshair_Click, so a second Open
        /// click has no effect until Close is pressed.
        /// </summary>
        private bool CrosshairPressed = false;

        public MainWindow()
        {
            InitializeComponent();

            Closing += MainWindow_Closing;

            if (!Directory.Exists(folderPath))
            {
                // Create the folder if it doesn't exist
                Directory.CreateDirectory(folderPath);
                Console.WriteLine("Folder created successfully!");
            }
            
        }

        /// <summary>
        /// The overlay has no Owner, so it is closed here; otherwise it would stay on screen and
        /// keep the application running.
        /// </summary>
        private void MainWindow_Closing(object sender, CancelEventArgs e)
        {
            // If the crosshair window is not null, close the window
            if (crosshairWindow != null)
            {
                crosshairWindow.Close();
            }
        }

        private void OpenCrosshairWindow_Click(object sender, RoutedEventArgs e)
        {
            // While the flag is set, this click does nothing, not even the file dialog.
            if (!CrosshairPressed)
            {
                // Handle file picking
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = "Image files (*.jpg; *.jpeg; *.png; *.bmp)|*.jpg;*.jpeg;*.png;*.bmp|All files (*.*)|*.*";

                fileDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
                // The overlay below is created whether or not a file was chosen; on cancel it
                // stays open but shows no image.
                var result = fileDialog.ShowDialog();

                // Show a crosshair picture
                if (crosshairWindow == null)
                {
                    // Create and show the CrosshairWindow
                    crosshairWindow = new CrosshairWindow();
                    crosshairWindow.CrosshairPlaced += CrosshairWindow_CrosshairPlaced;
                    // Clearing the field on Closed lets the next Open click build a fresh overlay.
                    crosshairWindow.Closed += CrosshairWindow_Closed;
                    crosshairWindow.Show();
                }
                else
                {
                    // It sets the crosshair window to null
                    crosshairWindow = null;
                }

                CrosshairPressed = true;
                // End of crosshair window handling

                // Get the image path
                if (result == true && crosshairWindow != null) // Checks if user clicked ok (not cancel)
                {
                    // Update the image path
                    string imagePath = fileDialog.FileName;
                    var image = new BitmapImage(new Uri(imagePath));
                    // Reached only when this click created the overlay, because the else branch
                    // above nulls an existing one.
                    crosshairWindow.UpdateImageSource(imagePath);
                }
            }
        }

        private void OpenNewCrosshair_Click(object sender, EventArgs e)
        {
            // Prompt the user to choose an image
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "Image files (*.jpg; *.jpeg; *.png; *.bmp)|*.jpg;*.jpeg;*.png;*.bmp|All files (*.*)|*.*";

            fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            // On cancel FileName is empty, and the length check below skips the copy.
            fileDialog.ShowDialog();

            // Coby a crosshair to the application folder so that the application can read it
            String path = AppDomain.CurrentDomain.BaseDirectory;

            // Source and destination file paths
            string sourceFilePath = fileDialog.FileName;
            // Only the file name is kept, so a file with the same name in the program folder is
            // overwritten.
            string destinationFilePath = Path.Combine(path, Path.GetFileName(sourceFilePath));

            try
            {
                if (sourceFilePath.Length > 0)
                    File.Copy(sourceFilePath, destinationFilePath, true);
                // Copy the file, overwriting if it already exists
                else
                    Console.WriteLine("Peanice!");
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // I/O errors and denied access, such as a write-protected program folder, are
                // reported here.
                MessageBox.Show("Error copying file: " + ex.Message);
            }
        }

        private void CloseCrosshair_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset before Close, so that if Close throws and the catch swallows it, the next
                // Open click still works.
                CrosshairPressed = false;
                // Null when no overlay is open; the exception this raises is caught below.
                crosshairWindow.Close();
            }
            catch
            {
                Console.Write("Testing");
            }
            
        }

        private void CrosshairWindow_Closed(object sender, EventArgs e)
        {
            // Set crosshairWindow to null when it is closed
            crosshairWindow = null;
        }

        private void CrosshairWindow_CrosshairPlaced(object sender, EventArgs e)
        {
            // Show the MessageBox on the MainWindow
            MessageBox.Show("Crosshair placed in Crosshair Window.");
        }
    }
}
