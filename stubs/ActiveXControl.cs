// Stand-in for the native ActiveX control (CLSID BF8E3E4C-0F8B-41BF-ABA8-E8C3E6267CAF) that
// Interop.ActiveXDemoLib wraps: acceptPath keeps a folder, startProcessing reports each file under
// it to every advised _IActiveXEvents sink, and the appearance properties keep their values.
using System.IO;
using ActiveXDemoLib;

namespace Stubs
{
    public class ActiveXControl : ConnectionPointContainer, IActiveX
    {
        private string path;

        public uint BackColor { get; set; }
        public uint BorderColor { get; set; }
        public int BorderStyle { get; set; }
        public int BorderWidth { get; set; }
        public uint ForeColor { get; set; }
        public string Text { get; set; }
        public bool BorderVisible { get; set; }

        public void acceptPath(string path)
        {
            this.path = path;
        }

        public void startProcessing(ref sbyte path)
        {
            foreach (string file in Directory.GetFiles(this.path, "*", SearchOption.AllDirectories))
            {
                foreach (_IActiveXEvents sink in Sinks<_IActiveXEvents>())
                {
                    sink.fileFound(file);
                }
            }
        }
    }
}
