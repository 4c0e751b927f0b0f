/*
 * Hosts a COM ActiveX control, identified by a CLSID, inside a Windows Forms AxHost so it can sit
 * on a form. AttachInterfaces casts the hosted object to IActiveX and stores it in ocx, and every
 * property and method below forwards to that field. CreateSink hooks an AxActiveXEventMulticaster
 * to the control's _IActiveXEvents connection point, and DetachSink unhooks it. When the control
 * fires fileFound, the multicaster wraps the path and calls back into RaiseOnfileFound, which
 * invokes the subscribed handlers. Until AttachInterfaces has succeeded, the color and text
 * properties fall back to base values and the other members throw InvalidActiveXStateException.
 */
namespace AxActiveXDemoLib
{
    using System;
    using System.Windows.Forms;
    using System.Drawing.Design;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The designer treats fileFound as the default event, and the CLSID here matches the string
    /// passed to the base constructor.
    /// </summary>
    [DefaultEvent("fileFound")]
    [System.Windows.Forms.AxHost.ClsidAttribute("{bf8e3e4c-0f8b-41bf-aba8-e8c3e6267caf}")]
    [DesignTimeVisible(true)]
    public class AxActiveX : AxHost
    {
        
        /// <summary>
        /// Stays null until AttachInterfaces succeeds, because a failed cast is swallowed there.
        /// </summary>
        private ActiveXDemoLib.IActiveX ocx;
        
        private AxActiveXEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Keeps the event connection alive so DetachSink can later disconnect it. If CreateSink
        /// failed, this stays null and the Disconnect call throws, which DetachSink swallows.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Backing delegate for fileFound, which is null while nobody is subscribed.
        /// </summary>
        private _IActiveXEvents_fileFoundEventHandler fileFoundEvent;

        /// <summary>
        /// AxHost uses this CLSID string to create the underlying control.
        /// </summary>
        public AxActiveX() : 
                base("bf8e3e4c-0f8b-41bf-aba8-e8c3e6267caf")
        {
        }

        /// <summary>
        /// -501 is the standard OLE dispatch ID for BackColor, and the UInt32 alias reflects the
        /// OLE_COLOR value the control exchanges.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("System.UInt32")]
        [BrowsableAttribute(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public override System.Drawing.Color BackColor
        {
            get
            {
                // The value is read from the control only when the control is attached and AxHost
                // reports its properties as valid. Otherwise the value cached by the base class is
                // returned.
                if (((ocx != null) 
                            && base.PropsValid()))
                {
                    // This converts the control's OLE_COLOR integer into a System.Drawing.Color.
                    return AxHost.GetColorFromOleColor(ocx.BackColor);
                }
                return base.BackColor;
            }
            set
            {
                // The base class is set first so the value is kept even when no control is
                // attached yet.
                base.BackColor = value;
                if ((ocx != null))
                {
                    ocx.BackColor = AxHost.GetOleColorFromColor(value);
                }
            }
        }
        
        [DispId(-503)]
        [ComAliasName("System.UInt32")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public virtual System.Drawing.Color BorderColor
        {
            get
            {
                // Unlike BackColor, BorderColor has no base-class fallback, so using it before the
                // control is attached throws.
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return AxHost.GetColorFromOleColor(ocx.BorderColor);
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderColor = AxHost.GetOleColorFromColor(value);
            }
        }
        
        [DispId(-504)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public virtual int BorderStyle
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The raw integer comes straight from the control, with no mapping to an enum or
                // range check.
                return ocx.BorderStyle;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderStyle = value;
            }
        }
        
        [DispId(-505)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public virtual int BorderWidth
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BorderWidth;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderWidth = value;
            }
        }
        
        [DispId(-513)]
        [ComAliasName("System.UInt32")]
        [Bindable(BindableSupport.Yes)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(true)]
        public override System.Drawing.Color ForeColor
        {
            get
            {
                // This uses the same attached-and-valid rule as BackColor, falling back to the
                // base value.
                if (((ocx != null) 
                            && base.PropsValid()))
                {
                    return AxHost.GetColorFromOleColor(ocx.ForeColor);
                }
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                if ((ocx != null))
                {
                    ocx.ForeColor = AxHost.GetOleColorFromColor(value);
                }
            }
        }
        
        /// <summary>
        /// -517 is the standard dispatch ID for Text, so the text lives in both the base control
        /// and the ActiveX control.
        /// </summary>
        [DispId(-517)]
        [BrowsableAttribute(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public override string Text
        {
            get
            {
                if (((ocx != null) 
                            && base.PropsValid()))
                {
                    return ocx.Text;
                }
                return base.Text;
            }
            set
            {
                // The base control keeps the text, and the ActiveX control receives it only if it
                // is already attached.
                base.Text = value;
                if ((ocx != null))
                {
                    ocx.Text = value;
                }
            }
        }
        
        [DispId(-519)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(BindableSupport.Yes)]
        public virtual bool BorderVisible
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.BorderVisible;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderVisible", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.BorderVisible = value;
            }
        }

        public event _IActiveXEvents_fileFoundEventHandler fileFound
        {
            // Synchronized instance accessors lock on this control, so concurrent add and remove
            // calls cannot lose a handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add 
            {
                fileFoundEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove 
            {
                fileFoundEvent -= value;
            }
        }
        
        /// <summary>
        /// A single sbyte is passed by reference, so any value the control writes back becomes
        /// visible to the caller.
        /// </summary>
        public virtual void startProcessing(ref sbyte path)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("startProcessing", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.startProcessing(ref path);
        }
        
        /// <summary>
        /// Interop marshals the managed string for the control.
        /// </summary>
        public virtual void acceptPath(string path)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("acceptPath", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.acceptPath(path);
        }
        
        /// <summary>
        /// AxHost calls this after the control exists. Any failure is swallowed, which leaves
        /// fileFound silently never firing.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxActiveXEventMulticaster(this);
                // This advises the control's _IActiveXEvents connection point with the
                // multicaster, and it throws if ocx is still null.
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(ActiveXDemoLib._IActiveXEvents));
            }
            catch (Exception)
            {
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                // This unadvises the connection made in CreateSink.
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the underlying COM object. If it does not implement IActiveX, the
                // cast fails and ocx stays null.
                ocx = ((ActiveXDemoLib.IActiveX)(GetOcx()));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The multicaster calls this to forward a control event to subscribers, and nothing
        /// happens if there are none.
        /// </summary>
        internal void RaiseOnfileFound(object sender, _IActiveXEvents_fileFoundEvent e)
        {
            if (fileFoundEvent != null)
            {
                fileFoundEvent(sender, e);
            }
        }
    }

    /// <summary>
    /// Carries the path string that the control reports with each fileFound event.
    /// </summary>
    public class _IActiveXEvents_fileFoundEvent
    {
        public string pathOfFile;

        public _IActiveXEvents_fileFoundEvent(string pathOfFile)
        {
            this.pathOfFile = pathOfFile;
        }
    }

    // This class handles dispatching of events from the underlying
    // control to the outside world.
    public class AxActiveXEventMulticaster : ActiveXDemoLib._IActiveXEvents
    {
        /// <summary>
        /// Back reference used to reach RaiseOnfileFound on the hosting control.
        /// </summary>
        private AxActiveX parent;

        public AxActiveXEventMulticaster(AxActiveX parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// COM invokes this when the control raises fileFound. The sender passed on is the hosting
        /// AxActiveX rather than the multicaster.
        /// </summary>
        public virtual void fileFound(string pathOfFile)
        {
            _IActiveXEvents_fileFoundEvent e = new _IActiveXEvents_fileFoundEvent(pathOfFile);
            parent.RaiseOnfileFound(parent, e);
        }
    }

    /// <summary>
    /// This is the handler signature for fileFound: the sender is the AxActiveX, and the second
    /// argument holds the found path.
    /// </summary>
    public delegate void _IActiveXEvents_fileFoundEventHandler(object sender, _IActiveXEvents_fileFoundEvent e);
}
