/*
 * Builds App's XAML first, so resources exist when MainPage is built.
 */
using Xamarin.Forms;

namespace SELDELIN
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            MainPage = new MainPage();
        }
    }
}
