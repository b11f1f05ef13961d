/*
 * Runs SongLyrics.App without a device, with the test class itself acting as the IConnectivity and
 * console output captured so that launcher and share calls can be checked. Each test builds a
 * fresh App through Start, which delivers an optional app link, records every Navigated URL in
 * shown and then sends the appearing call. Connect changes IsConnected and raises
 * ConnectivityChanged, as if the network came and went.
 */
using System;
using System.IO;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using SongLyrics;
using Xamarin.Forms;
using Xunit;

public class AppTests : IConnectivity
{
    private const string Home = "https://music.songsite.example";
    private const string Song = Home + "/artist/song";
    private readonly StringWriter console = new StringWriter();
    private App app;
    private WebView web;
    private string shown;

    public AppTests()
    {
        // Static and shared by every App created afterwards; xUnit makes a new instance for each
        // test, so each test sets it again.
        CrossConnectivity.Current = this;
        Console.SetOut(console);
    }

    public bool IsConnected { get; set; } = true;

    public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

    private Page Start(string link = null)
    {
        // AppLinkUrl is static, so a link from an earlier Start would otherwise still be set.
        App.AppLinkUrl = null;
        app = new App();
        if (link != null)
        {
            app.SendOnAppLinkRequestReceived(new Uri(link));
        }
        web = (WebView)app.MainPage.FindByName("Songwv");
        web.Navigated += (sender, e) => shown = e.Url;
        app.MainPage.SendAppearing();
        return app.MainPage;
    }

    private void Connect(bool connected)
    {
        IsConnected = connected;
        ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = connected });
    }

    [Fact]
    public void StartsOnTheSite()
    {
        Start();
        Assert.Equal(Home, shown);
    }

    [Fact]
    public void OpensOnlyASongLinkOfTheSite()
    {
        Start(Song);
        Assert.Equal(Song, shown);
        // A link on another host, or a site path that is not a song, opens the home page instead.
        Start("https://other.example/artist/song");
        Assert.Equal(Home, shown);
        Start(Home + "/artist");
        Assert.Equal(Home, shown);
        app.SendOnAppLinkRequestReceived(new Uri(Song));
        Assert.Equal(Song, shown);
    }

    [Fact]
    public void ShowsErrorPageWithoutConnectionAndReloadsWhenItReturns()
    {
        IsConnected = false;
        var page = Start();
        Assert.IsType<ErrorPage>(Assert.Single(page.Navigation.ModalStack));
        Assert.Null(shown);
        Connect(true);
        Assert.Equal(Home, shown);
        Assert.Empty(page.Navigation.ModalStack);
        Connect(false);
        Assert.Single(page.Navigation.ModalStack);
        // After the error page is popped by hand, the reconnect has no assertion; the test only
        // requires that it does not throw.
        page.Navigation.PopModalAsync();
        Connect(true);
    }

    [Fact]
    public void LoadsSitePagesAndSendsOtherLinksOut()
    {
        Start();
        web.Load(Song);
        web.Load("https://other.example/");
        web.Load("song");
        web.Load(Home + "/a.pdf");
        web.Load(Home + "/a.apk");
        web.Load("whatsapp://send?text=" + Song);
        // shown stays at Song, so every later load must be cancelled; the relative "song" is
        // neither shown nor printed, and the WhatsApp link's text is shared under the title Share
        // Web Link.
        Assert.Equal(Song, shown);
        var expected = $"open: https://other.example/\nopen: {Home}/a.pdf\nopen: {Home}/a.apk\nShare Web Link: {Song}\n";
        Assert.Equal(expected, console.ToString());
    }

    [Fact]
    public void HidesAPageThatFailsToLoad()
    {
        var page = Start();
        var loading = (View)page.FindByName("loading");
        loading.IsVisible = true;
        web.SendNavigated(new WebNavigatedEventArgs { Url = Home, Result = WebNavigationResult.Failure });
        Assert.False(web.IsVisible);
        Assert.False(loading.IsVisible);
    }

    [Fact]
    public void BackStepsThroughThePagesThenLeavesItToThePhone()
    {
        var page = Start();
        web.Load(Song);
        // The history is Home then Song, so the first back steps to Home and reports it handled;
        // the second back returns false.
        Assert.True(page.SendBackButtonPressed());
        Assert.Equal(Home, shown);
        Assert.False(page.SendBackButtonPressed());
    }
}
