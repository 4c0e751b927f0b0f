// The example: a host of the four libraries, run against the stand-ins in stubs/.
// Usage: Example.exe FOLDER URL... [--refuse URL]
// It reports the files under FOLDER and navigates to each URL, first through the interop's
// events, then through the AxActiveX and AxBrowser controls; a URL given after --refuse is
// cancelled by the BeforeNavigate handlers.
using System;
using System.Collections.Generic;
using ActiveXDemoLib;
using QuanoRio;
using Stubs;

static class Program
{
    static void Main(string[] args)
    {
        var urls = new List<string>();
        var refused = new List<string>();
        for (int i = 1; i < args.Length; i++)
        {
            if (args[i] == "--refuse")
            {
                refused.Add(args[++i]);
            }
            urls.Add(args[i]);
        }
        var control = new ActiveXControl();
        var browser = new BrowserComponent();
        sbyte unused = 0;

        var fileEvents = ComEvents.Provider<_IActiveXEvents_Event>(control);
        fileEvents.fileFound += path => Console.WriteLine("interop fileFound: " + path);
        control.acceptPath(args[0]);
        control.startProcessing(ref unused);
        ((IDisposable)fileEvents).Dispose();

        var browserEvents = ComEvents.Provider<IBrowserEvents_Event>(browser);
        browserEvents.BeforeNavigate += (string url, int flags, string targetFrameName, ref object postData, string headers, ref bool cancel) =>
        {
            cancel = refused.Contains(url);
            Console.WriteLine("interop BeforeNavigate: " + url + (cancel ? " (refused)" : ""));
        };
        browserEvents.NavigateComplete2 += (object pDisp, ref object url) => Console.WriteLine("interop NavigateComplete2: " + url);
        urls.ForEach(browser.Navigate);
        ((IDisposable)browserEvents).Dispose();

        var axActiveX = new AxActiveXDemoLib.AxActiveX();
        axActiveX.fileFound += (sender, e) => Console.WriteLine("AxActiveX fileFound: " + e.pathOfFile);
        control.Advise(new AxActiveXDemoLib.AxActiveXEventMulticaster(axActiveX), typeof(_IActiveXEvents));
        control.startProcessing(ref unused);

        var axBrowser = new AxQuanoRio.AxBrowser();
        axBrowser.BeforeNavigate += (sender, e) =>
        {
            e.cancel = refused.Contains(e.url);
            Console.WriteLine("AxBrowser BeforeNavigate: " + e.url + (e.cancel ? " (refused)" : ""));
        };
        axBrowser.NavigateComplete2 += (sender, e) => Console.WriteLine("AxBrowser NavigateComplete2: " + e.url);
        browser.Advise(new AxQuanoRio.AxBrowserEventMulticaster(axBrowser), typeof(IBrowserEvents));
        urls.ForEach(browser.Navigate);
    }
}
