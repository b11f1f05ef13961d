/*
 * Hosts the song site in the Songwv web view and swaps a modal ErrorPage in and out as
 * connectivity changes. The navigating handler keeps site pages in the view, sends .apk and .pdf
 * links and off-site links to the system launcher, and turns whatsapp links into a share sheet.
 * The back button steps back through web history before leaving the page.
 */
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SongLyrics
{
    public partial class MainPage : ContentPage
    {
        public string url { get; set; }

        public MainPage()
        {
            InitializeComponent();

            CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged; 

            url = "https://music.songsite.example";
                       
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (!CrossConnectivity.Current.IsConnected)
            {
                await Navigation.PushModalAsync(new ErrorPage());
            }
            else
            {
                // An app link received by App takes priority over the home address.
                if (App.AppLinkUrl != null)
                {
                    Songwv.Source = App.AppLinkUrl;
                }
                else
                {
                    Songwv.Source = url;
                }
            }
        }       

        private async void Current_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            if (!e.IsConnected)
            {
                await Navigation.PushModalAsync(new ErrorPage());
            }
            else
            {
                // Pops only when a modal is showing; the reload then returns to the home address
                // even if an app link was loaded.
                if (Navigation.ModalStack.Count > 0)
                    await Navigation.PopModalAsync();
                Songwv.Source = url;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (Songwv.CanGoBack)
            {
                Songwv.GoBack();
                // True consumes the press; false lets the platform's default back handling run.
                return true;
            }

            return false;
        }

        async void Songwv_Navigating(object sender, WebNavigatingEventArgs e)
        {
            loading.IsVisible = true;

            // This local shadows the url property for the rest of the handler.
            var url = e.Url;

            if (url == "")
                return;

            // Substring match, so any URL with the host text anywhere, even in its query, counts
            // as on-site.
            if (url.Contains("music.songsite.example"))
            {
                if (url.Contains(".apk") || url.Contains(".pdf"))
                {
                    e.Cancel = true;
                    loading.IsVisible = false;
                    await Launcher.OpenAsync(new System.Uri(url));
                }

                if (url.ToLower().StartsWith("tel:") ||
                    url.StartsWith("wtai:") ||
                    url.ToLower().StartsWith("sms:") ||
                    url.ToLower().StartsWith("mailto:"))
                {
                    e.Cancel = true;
                }

                if (url.ToLower().StartsWith("whatsapp"))
                {
                    //whatsapp implementation 
                    string[] result = url.Split('=');

                    e.Cancel = true;
                    loading.IsVisible = false;

                    await this.ShareUri(result[1]);
                }
            }
            else
            {
                // Off-site links never load in the view; launcher failures are swallowed, so the
                // page stays as it was.
                e.Cancel = true;
                loading.IsVisible = false;

                try
                {
                    await Launcher.OpenAsync(new System.Uri(url));
                }
                catch (Exception)
                {
                }
            }           
        }

        void Songwv_Navigated(object sender, WebNavigatedEventArgs e)
        {
            // A failed load hides the web view; the spinner is hidden either way.
            if (e.Result == WebNavigationResult.Success)
            {
                Songwv.IsVisible = true;
            }
            else
                Songwv.IsVisible = false;

            loading.IsVisible = false;
        }

        public async System.Threading.Tasks.Task ShareUri(string uri)
        {
            await Share.RequestAsync(new ShareTextRequest
            {
                Uri = uri,
                Title = "Share Web Link"
            });
        }
    }
}
