// Stand-in for Xamarin.Essentials: each browser or share request is written to the console.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(Uri uri) => Console.Out.WriteLineAsync("open: " + uri);
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request) => Console.Out.WriteLineAsync(request.Title + ": " + request.Uri);
    }

    public class ShareTextRequest
    {
        public string Uri { get; set; }
        public string Title { get; set; }
    }
}
