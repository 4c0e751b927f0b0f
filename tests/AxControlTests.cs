/*
 * Checks the Windows Forms wrappers AxActiveX and AxBrowser against stub controls. It tests that
 * events from the control reach handlers with the wrapper as sender, and that values a handler
 * writes into an event object go back to the caller. It also tests that without a live control the
 * wrappers throw AxHost.InvalidActiveXStateException. The browser tests walk the members by
 * reflection, with Arguments.For building a call for any method, so a new event or method is
 * covered without a new test. Recorder is the one handler used for every AxBrowser event.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiveXDemoLib;
using AxActiveXDemoLib;
using AxQuanoRio;
using QuanoRio;
using Stubs;
using Xunit;

public class AxControlTests
{
    [Fact]
    public void AxActiveXRaisesFileFoundWithTheControlAsSender()
    {
        // A fresh random folder holding one empty a.txt means processing should find exactly that
        // file.
        var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        var file = Path.Combine(folder, "a.txt");
        File.WriteAllText(file, "");
        var control = new ActiveXControl();
        control.acceptPath(folder);
        var ax = new AxActiveX();
        object sender = null;
        string path = null;
        ax.fileFound += (s, e) => { sender = s; path = e.pathOfFile; };
        // The multicaster is given to the control as its _IActiveXEvents sink. The test expects
        // the control's fileFound call to pass through it to ax's event, with ax as sender.
        control.Advise(new AxActiveXEventMulticaster(ax), typeof(_IActiveXEvents));
        // startProcessing takes a ref sbyte; its value is not checked here.
        sbyte unused = 0;
        control.startProcessing(ref unused);
        Assert.Same(ax, sender);
        Assert.Equal(file, path);
    }

    [Fact]
    public void AxActiveXWithoutAControlKeepsItsAppearanceAndRefusesTheRest()
    {
        var ax = new AxActiveX();
        // These three properties are expected to keep their values on the host even though no
        // control has been created.
        ax.BackColor = Color.Red;
        ax.ForeColor = Color.Blue;
        ax.Text = "text";
        Assert.Equal(Color.Red, ax.BackColor);
        Assert.Equal(Color.Blue, ax.ForeColor);
        Assert.Equal("text", ax.Text);

        // A local is needed because a ref argument cannot be a constant.
        sbyte path = 0;
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.BorderColor);
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.BorderColor = Color.Red);
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.BorderStyle);
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.BorderStyle = 1);
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.BorderWidth);
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.BorderWidth = 1);
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.BorderVisible);
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.BorderVisible = true);
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.acceptPath("folder"));
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.startProcessing(ref path));
    }

    [Fact]
    public void AxBrowserRaisesEveryEventWithTheControlAsSenderAndCopiesWritableFieldsBack()
    {
        var ax = new AxBrowser();
        var multicaster = new AxBrowserEventMulticaster(ax);
        var recorder = new Recorder();
        // DeclaredOnly limits the walk to the multicaster's own methods, each named after an
        // AxBrowser event.
        foreach (var method in typeof(AxBrowserEventMulticaster).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            var e = typeof(AxBrowser).GetEvent(method.Name);
            // Handle takes (object, object), and delegate variance lets it bind to any handler
            // whose parameters are reference types. Each pass adds it to one more event, but only
            // the event just raised calls it.
            e.AddEventHandler(ax, System.Delegate.CreateDelegate(e.EventHandlerType, recorder, typeof(Recorder).GetMethod("Handle")));
            var args = Arguments.For(method);
            // The copy keeps the values passed in, because Invoke writes by-ref results back into
            // args.
            var passed = (object[])args.Clone();
            recorder.Sender = null;
            method.Invoke(multicaster, args);

            Assert.Same(ax, recorder.Sender);
            foreach (var p in method.GetParameters())
            {
                // A parameter with a field of the same name in the event object must have carried
                // its passed value into that field.
                if (recorder.Fields.ContainsKey(p.Name))
                {
                    Assert.Equal(passed[p.Position], recorder.Fields[p.Name]);
                }
                if (p.ParameterType.IsByRef)
                {
                    // After the call each by-ref argument must hold what Handle wrote: true for a
                    // ref bool and the Written object otherwise. For example, a ref bool passed as
                    // false must come back true.
                    Assert.Equal(p.ParameterType == typeof(bool).MakeByRefType() ? true : recorder.Written, args[p.Position]);
                }
            }
        }
    }

    [Fact]
    public void AxBrowserWithoutAControlRefusesEveryMember()
    {
        var ax = new AxBrowser();
        // IsSpecialName drops property and event accessors and leaves plain methods. The count
        // check then requires one wrapper per IBrowser method.
        var methods = typeof(AxBrowser).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(m => !m.IsSpecialName).ToArray();
        Assert.Equal(typeof(IBrowser).GetMethods().Count(m => !m.IsSpecialName), methods.Length);
        foreach (var method in methods)
        {
            // Reflection wraps whatever the method throws, so the state exception is checked as
            // the inner exception.
            var thrown = Assert.Throws<TargetInvocationException>(() => method.Invoke(ax, Arguments.For(method)));
            Assert.IsType<AxHost.InvalidActiveXStateException>(thrown.InnerException);
        }
        // owner is a property, so its accessors are called directly.
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.owner);
        Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.owner = "owner");
    }

    class Recorder
    {
        /// <summary>
        /// Sender is cleared before each call, so a value left from an earlier event cannot pass
        /// the sender check.
        /// </summary>
        public object Sender;
        public System.Collections.Generic.Dictionary<string, object> Fields;
        /// <summary>
        /// A distinct object, so equality with it shows that a value came from Handle and not from
        /// the call's input.
        /// </summary>
        public readonly object Written = new object();

        /// <summary>
        /// Keeps the sender and the event object's fields, then writes true in each bool field
        /// and Written in each object field.
        /// </summary>
        public void Handle(object sender, object e)
        {
            Sender = sender;
            // The fields are read before any write, so Fields holds the values the event object
            // was built with.
            Fields = e.GetType().GetFields().ToDictionary(f => f.Name, f => f.GetValue(e));
            foreach (var field in e.GetType().GetFields())
            {
                // Fields of other types are left as they are, so only bool and object by-ref
                // parameters get checked values.
                if (field.FieldType == typeof(bool))
                {
                    field.SetValue(e, true);
                }
                else if (field.FieldType == typeof(object))
                {
                    field.SetValue(e, Written);
                }
            }
        }
    }
}
