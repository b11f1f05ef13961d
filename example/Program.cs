// Plays the phone for SongLyrics: a link to start from, then tapped links and "back".
using System;
using Plugin.Connectivity;
using SongLyrics;
using Xamarin.Forms;

var app = new App();
// The first argument acts as an app link and is delivered before MainPage is read.
if (args.Length > 0)
{
    app.SendOnAppLinkRequestReceived(new Uri(args[0]));
}

var page = app.MainPage;
var modals = page.Navigation.ModalStack;
var web = (WebView)page.FindByName("Songwv");
var loading = (View)page.FindByName("loading");
var shown = "none";
web.Navigated += (sender, e) => shown = e.Url;

void Print()
{
    // The newest modal, such as the error page while offline, is printed in place of the main
    // page.
    var top = modals.Count > 0 ? modals[^1] : page;
    Console.WriteLine($"{top.GetType().Name}: {shown} shown: {web.IsVisible} loading: {loading.IsVisible}");
}

CrossConnectivity.Current.ConnectivityChanged += (sender, e) => Print();
page.SendAppearing();
Print();

var running = true;
string line;
while (running && (line = Console.ReadLine()) != null)
{
    if (line != "back")
    {
        // Any other line acts as a tapped link and goes through the web view's Navigating
        // handlers.
        web.Load(line);
    }
    else if (modals.Count > 0)
    {
        await page.Navigation.PopModalAsync();
    }
    else
    {
        // A false answer hands back to the phone, which ends the loop.
        running = page.SendBackButtonPressed();
    }
    Print();
}
