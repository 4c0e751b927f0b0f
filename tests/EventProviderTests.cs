/*
 * Drives the event providers directly through ComEvents.Provider on stub components and counts the
 * sinks those components hold. The tests fix the rules a provider keeps. Removing a handler that
 * was never added does nothing. Each add gives one delivery and one sink, and each remove takes
 * one away. Handlers of different events share one sink list, and Dispose unadvises whatever is
 * left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using ActiveXDemoLib;
using QuanoRio;
using Stubs;
using Xunit;

public class EventProviderTests
{
    [Fact]
    public void FileFoundReachesEachHandlerUntilItIsRemoved()
    {
        var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        var file = Path.Combine(folder, "a.txt");
        File.WriteAllText(file, "");
        var control = new ActiveXControl();
        control.acceptPath(folder);
        var events = ComEvents.Provider<_IActiveXEvents_Event>(control);
        var first = new List<string>();
        var second = new List<string>();
        // Delegates from the same list's Add method compare equal, so a later -= a matches the
        // copies added earlier.
        _IActiveXEvents_fileFoundEventHandler a = first.Add, b = second.Add;
        sbyte unused = 0;

        // Removing before any add must leave nothing behind and must not throw.
        events.fileFound -= a;
        events.fileFound += a;
        events.fileFound += b;
        // a is added twice, so one found file calls first.Add twice: first ends with the path
        // twice and second with it once.
        events.fileFound += a;
        control.startProcessing(ref unused);
        Assert.Equal(new[] { file, file }, first);
        Assert.Equal(new[] { file }, second);

        // Two removes take both copies of a off while b stays, so the second run adds one path to
        // second and none to first.
        events.fileFound -= a;
        events.fileFound -= a;
        control.startProcessing(ref unused);
        Assert.Equal(2, first.Count);
        Assert.Equal(2, second.Count);

        events.fileFound -= b;
        // With the last handler gone, the control must hold no _IActiveXEvents sinks.
        Assert.Empty(control.Sinks<_IActiveXEvents>());
        events.fileFound += a;
        events.fileFound += b;
        // Two handlers mean two sinks, and Dispose must unadvise both.
        Assert.Equal(2, control.Sinks<_IActiveXEvents>().Length);
        ((IDisposable)events).Dispose();
        Assert.Empty(control.Sinks<_IActiveXEvents>());
    }

    [Fact]
    public void BrowserHandlerCancelsNavigationAndAllEventsShareOneSinkList()
    {
        var browser = new BrowserComponent();
        var events = ComEvents.Provider<IBrowserEvents_Event>(browser);
        var completed = new List<object>();
        // Setting cancel to true for the refused address is expected to stop that navigation
        // before NavigateComplete2 is raised.
        IBrowserEvents_BeforeNavigateEventHandler refuse = (string url, int flags, string targetFrameName, ref object postData, string headers, ref bool cancel) => cancel = url == "http://refused/";
        IBrowserEvents_NavigateComplete2EventHandler complete = (object pDisp, ref object url) => completed.Add(url);

        events.BeforeNavigate += refuse;
        events.NavigateComplete2 += complete;
        browser.Navigate("http://refused/");
        browser.Navigate("http://allowed/");
        Assert.Equal(new object[] { "http://allowed/" }, completed);

        events.BeforeNavigate -= refuse;
        // Two events with one handler each: removing one handler leaves one sink in the shared
        // list.
        Assert.Single(browser.Sinks<IBrowserEvents>());
        events.NavigateComplete2 -= complete;
        Assert.Empty(browser.Sinks<IBrowserEvents>());
        events.BeforeNavigate += refuse;
        events.NavigateComplete2 += complete;
        ((IDisposable)events).Dispose();
        Assert.Empty(browser.Sinks<IBrowserEvents>());
    }

    [Fact]
    public void EachBrowserEventIsAdvisedOnAddAndUnadvisedOnRemove()
    {
        var browser = new BrowserComponent();
        var events = ComEvents.Provider<IBrowserEvents_Event>(browser);
        // StrongBox gives the compiled lambda a field it can increment in place.
        var calls = new StrongBox<int>();
        foreach (var e in typeof(IBrowserEvents_Event).GetEvents())
        {
            var parameters = e.EventHandlerType.GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
            // The handler is built to fit each event's own delegate type and only adds one to
            // calls.Value.
            var handler = Expression.Lambda(e.EventHandlerType, Expression.PreIncrementAssign(Expression.Field(Expression.Constant(calls), "Value")), parameters).Compile();
            e.AddEventHandler(events, handler);
            var method = typeof(IBrowserEvents).GetMethod(e.Name);
            // Calling the method named after the event on the only sink must reach the handler
            // exactly once.
            method.Invoke(browser.Sinks<IBrowserEvents>().Single(), Arguments.For(method));
            Assert.Equal(1, calls.Value);
            e.RemoveEventHandler(events, handler);
            Assert.Empty(browser.Sinks<IBrowserEvents>());
            // A second remove of the same handler must be a no-op.
            e.RemoveEventHandler(events, handler);
            calls.Value = 0;
        }
    }

    [Fact]
    public void KeywordSentToTheParserSinksReachesTheHandler()
    {
        var browser = new BrowserComponent();
        var events = ComEvents.Provider<IParserEvents_Event>(browser);
        var keywords = new List<string>();
        IParserEvents_OnKeywordEventHandler handler = keywords.Add;

        events.OnKeyword -= handler;
        events.OnKeyword += handler;
        // Two adds and one remove leave one handler, so sending to every sink delivers the keyword
        // once.
        events.OnKeyword += handler;
        events.OnKeyword -= handler;
        foreach (var sink in browser.Sinks<IParserEvents>())
        {
            sink.OnKeyword("quano");
        }
        Assert.Equal(new[] { "quano" }, keywords);

        ((IDisposable)events).Dispose();
        Assert.Empty(browser.Sinks<IParserEvents>());
    }
}
