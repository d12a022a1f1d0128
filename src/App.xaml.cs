using System.Windows;

namespace PodControl
{
    /// <summary>
    /// Interaction logic for App.xaml; it only opens MainWindow, which does its own setup.
    /// </summary>
    public partial class App : Application
    {
    }
}
