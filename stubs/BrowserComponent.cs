// Stand-in for the native browser component (CLSID 89F83FC5-4EAF-4E78-B781-6F8C760E4E07) that
// Interop.QuanoRio wraps. It is a renderer and is not rebuilt: it loads nothing, and Navigate only
// tells the advised IBrowserEvents sinks of the navigation. Its parser's IParserEvents sinks are
// reached through Sinks<IParserEvents>().
using QuanoRio;

namespace Stubs
{
    public class BrowserComponent : ConnectionPointContainer
    {
        /// <summary>
        /// BeforeNavigate to every sink; unless one of them set cancel, NavigateComplete2 and then
        /// DocumentComplete with the url.
        /// </summary>
        public void Navigate(string url)
        {
            object postData = null;
            bool cancel = false;
            foreach (IBrowserEvents sink in Sinks<IBrowserEvents>())
            {
                sink.BeforeNavigate(url, 0, "", ref postData, "", ref cancel);
            }
            if (cancel)
            {
                return;
            }
            object location = url;
            foreach (IBrowserEvents sink in Sinks<IBrowserEvents>())
            {
                sink.NavigateComplete2(this, ref location);
            }
            foreach (IBrowserEvents sink in Sinks<IBrowserEvents>())
            {
                sink.DocumentComplete(this, ref location);
            }
        }
    }
}
