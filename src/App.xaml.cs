/*
 * Sets MainPage as the root page and handles incoming app links. A link to the song site with
 * exactly three path segments is stored in the static AppLinkUrl and loaded into MainPage's web
 * view. MainPage.OnAppearing also loads AppLinkUrl in place of its default address when it is set.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SongLyrics
{
    public partial class App : Application
    {
        public static string AppLinkUrl { get; set; }
        public App()
        {
            InitializeComponent();

            MainPage = new MainPage();            
        }
        protected override void OnStart()
        {
            // Handle when your app starts
        }
        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }
        protected override void OnResume()
        {
            // Handle when your app resumes
        }
        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            
            if (uri.Host.ToLower() == "music.songsite.example")
            {
                if (uri.Segments != null)
                {
                    if (uri.Segments.Length == 3)
                    {
                        AppLinkUrl = uri.AbsoluteUri;
                        ((WebView)MainPage.FindByName("Songwv")).Source = AppLinkUrl;
                    }
                }           
                
            }

            base.OnAppLinkRequestReceived(uri);
        }
    }
}
