// Stand-in for Xamarin.Forms: pages, their navigation and a web view with a history; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Forms
{
    public class Element
    {
        private readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public void RegisterName(string name, object element) => names[name] = element;

        /// <summary>
        /// A name that was never registered throws KeyNotFoundException in this stub, where
        /// Xamarin.Forms returns null.
        /// </summary>
        public object FindByName(string name) => names[name];
    }

    public class View : Element
    {
        public bool IsVisible { get; set; } = true;
    }

    public class Frame : View
    {
    }

    public class Image : View
    {
        public string Source { get; set; }
    }

    public class Navigation
    {
        public List<Page> ModalStack { get; } = new List<Page>();

        public Task PushModalAsync(Page page)
        {
            ModalStack.Add(page);
            return Task.CompletedTask;
        }

        public Task PopModalAsync()
        {
            ModalStack.RemoveAt(ModalStack.Count - 1);
            return Task.CompletedTask;
        }
    }

    public class Page : Element
    {
        public Navigation Navigation { get; } = new Navigation();

        protected virtual void OnAppearing()
        {
        }

        protected virtual bool OnBackButtonPressed() => false;

        public void SendAppearing() => OnAppearing();

        public bool SendBackButtonPressed() => OnBackButtonPressed();
    }

    public class ContentPage : Page
    {
    }

    public class Application : Element
    {
        public Page MainPage { get; set; }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnSleep()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnAppLinkRequestReceived(Uri uri)
        {
        }

        public void SendOnAppLinkRequestReceived(Uri uri) => OnAppLinkRequestReceived(uri);
    }

    public class WebView : View
    {
        private readonly List<string> history = new List<string>();

        public event EventHandler<WebNavigatingEventArgs> Navigating;
        public event EventHandler<WebNavigatedEventArgs> Navigated;

        public string Source
        {
            // A URL set here loads at once, raising Navigating and, unless it is cancelled,
            // Navigated within the same call; Xamarin.Forms takes a WebViewSource and reports
            // navigation later from the platform.
            set => Load(value);
        }

        /// <summary>
        /// Computed here from the stub's own history; in Xamarin.Forms the platform renderer sets
        /// CanGoBack.
        /// </summary>
        public bool CanGoBack => history.Count > 1;

        public void Load(string url)
        {
            var args = new WebNavigatingEventArgs { Url = url };
            Navigating?.Invoke(this, args);
            if (!args.Cancel)
            {
                if (history.Count == 0 || history[history.Count - 1] != url)
                    history.Add(url);
                Show();
            }
        }

        public void GoBack()
        {
            history.RemoveAt(history.Count - 1);
            Show();
        }

        private void Show() => SendNavigated(new WebNavigatedEventArgs { Url = history[history.Count - 1], Result = WebNavigationResult.Success });

        public void SendNavigated(WebNavigatedEventArgs args) => Navigated?.Invoke(this, args);
    }

    public class WebNavigatingEventArgs : EventArgs
    {
        public string Url { get; set; }
        public bool Cancel { get; set; }
    }

    public class WebNavigatedEventArgs : EventArgs
    {
        public string Url { get; set; }
        public WebNavigationResult Result { get; set; }
    }

    public enum WebNavigationResult
    {
        Success,
        Failure
    }
}

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions
    {
        Compile
    }

    public class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions options)
        {
        }
    }
}
