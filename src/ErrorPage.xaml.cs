/*
 * Connectivity error screen that MainPage pushes modally when the device is offline; it only sets
 * its logo image.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SongLyrics
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorPage : ContentPage
    {
        public ErrorPage()
        {
            InitializeComponent();

            Logo.Source = "logopiano";
        }        
    }
}
