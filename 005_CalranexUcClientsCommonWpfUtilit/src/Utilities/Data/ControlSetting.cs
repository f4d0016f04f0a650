/*
 * ControlSetting records a window's size, position and window state as an XML-serialisable setting
 * that can also hold a nested list of child settings. The constructors that take a Control read
 * these values only when it is a Window, and only the parts enabled by the override flags. Child
 * settings live in a plain List that XmlSerializer reads and writes. A lazily built
 * ObservableDictionary keyed by each setting's Key mirrors that list, and its change handler
 * copies later additions and removals back into the list. The geometry setters refuse NaN and
 * infinity, log a warning and keep the previous value, so any geometry never captured stays NaN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using log4net;
using System.Reflection;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data
{
    public class ControlSetting : AbstractSetting
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// NaN marks a value that was never captured; the property setters never store NaN or
        /// infinity, so a field stays NaN until a finite value is assigned.
        /// </summary>
        private Double top = Double.NaN;
        private Double left = Double.NaN;
        private Double actualWidth = Double.NaN;
        private Double actualHeight = Double.NaN;

        /// <summary>
        /// Filled only by the capturing constructor when overrideWindowState is set and the window
        /// is minimized or maximized with non-empty RestoreBounds; otherwise they stay NaN.
        /// </summary>
        private Double restoreBoundsTop = Double.NaN;
        private Double restoreBoundsLeft = Double.NaN;
        private Double restoreBoundsHeight = Double.NaN;
        private Double restoreBoundsWidth = Double.NaN;

        /// <summary>
        /// Defaults to WindowState.Normal, the enum's zero value, when nothing is captured or
        /// deserialised.
        /// </summary>
        private WindowState windowState;

        /// <summary>
        /// The ObservableCollection is backed by this list which is serialised and deserialised so we don't serialise an observable collection.
        /// </summary>
        private List<AbstractSetting> controlSettings;

        /// <summary>
        /// Null until ControlSettingsDictionary is first read; it is then built from
        /// controlSettings and kept in step with it from that point on.
        /// </summary>
        private ObservableDictionary<String,AbstractSetting> controlSettingsDictionary;

        [XmlIgnore]
        public ObservableDictionary<String, AbstractSetting> ControlSettingsDictionary
        {
            get {
                // Built on first access, so after deserialisation the dictionary reflects whatever
                // the serializer already added to controlSettings.
                if (controlSettingsDictionary == null)
                {
                    populateDictionary();
                }
                return controlSettingsDictionary; 
            }
        }

        /// <summary>
        /// Copies every existing setting into a new dictionary under its Key; on later calls, once
        /// the dictionary exists, it does nothing.
        /// </summary>
        private void populateDictionary()
        {
            if (controlSettings == null)
            {
                controlSettings = new List<AbstractSetting>();
            }
            // Copy the controlSettings into the collection.
            if (controlSettingsDictionary == null)
            {
                controlSettingsDictionary = new ObservableDictionary<String, AbstractSetting>();

                foreach (AbstractSetting setting in controlSettings)
                {
                    controlSettingsDictionary.Add(setting.Key, setting);
                }

                // The handler is attached only after the copy loop, so the initial Add calls do
                // not append the same settings to controlSettings a second time.
                controlSettingsDictionary.CollectionChanged += new NotifyCollectionChangedEventHandler(OnControlSettingCollectionChanged);
            }
        }

        /// <summary>
        /// This handles the collection changed events for the dictionary so that the ControlSettings (the actual serialized list) is kept up to date.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnControlSettingCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            // Entries arrive as KeyValuePair items, and only their values are held in the list.
            // For a change that carries both old and new items, the old value is removed first and
            // the new one is appended, so a replaced setting moves to the end of the list.
            if (e.OldItems != null)
            {
                foreach (Object oldItem in e.OldItems)
                {
                    var oldControlSetting = (KeyValuePair<String, AbstractSetting>) oldItem;
                    var oldValue = oldControlSetting.Value;
                    if (oldValue != null)
                    {
                        // List.Remove deletes only the first element equal to oldValue; a null
                        // value is skipped because it was never added.
                        controlSettings.Remove(oldValue);
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (Object newItem in e.NewItems)
                {
                    // A new item that is not a KeyValuePair<String, AbstractSetting> is skipped
                    // without reaching the list.
                    try
                    {
                        var newControlSetting = (KeyValuePair<String, AbstractSetting>) newItem;
                        var newValue = newControlSetting.Value;
                        if (newValue != null)
                        {
                            controlSettings.Add(newValue);
                        }
                    }
                    catch (InvalidCastException) 
                    { 
                    
                    }
                    
                }
            }
        }

        /// <summary>
        /// Serialised as attributes, these flags record which parts of the window the capturing
        /// constructor read.
        /// </summary>
        [XmlAttribute("overrideSize")]
        public Boolean overrideSize = false;

        [XmlAttribute("overridePosition")]
        public Boolean overridePosition = false;

        [XmlAttribute("overrideWindowState")]
        public Boolean overrideWindowState = false;

        [XmlElement("Top")]
        public Double Top
        {
            get{return top;}
            set
            {
                // For example, setting Top to NaN while it holds 120 logs a warning that includes
                // 120, and Top stays 120.
                if (Double.IsNaN(value) || Double.IsInfinity(value))
                {
                    log.Warn("Leaving top as the default value as the supplied value is NaN or Infinity. Default: " + top);
                    return;
                }
                top = value;
            }
        }

        [XmlElement("Left")]
        public Double Left
        {
            get{ return left; }
            set
            {
                if (Double.IsNaN(value) || Double.IsInfinity(value))
                {
                    log.Warn("Leaving left as the default value as the supplied value is NaN or Infinity. Default: " + left);
                    return;
                }
                left = value;
            }
        }

        [XmlElement("ActualWidth")]
        public Double ActualWidth
        {
            get{ return actualWidth; }
            set
            {
                if (Double.IsNaN(value) || Double.IsInfinity(value))
                {
                    log.Warn("Leaving actualWidth as the default value as the supplied value is NaN or Infinity. Default: " + actualWidth);
                    return;
                }
                actualWidth = value;
            }
        }

        [XmlElement("ActualHeight")]
        public Double ActualHeight
        {
            get{ return actualHeight; }
            set
            {
                if (Double.IsNaN(value) || Double.IsInfinity(value))
                {
                    log.Warn("Leaving actualHeight as the default value as the supplied value is NaN or Infinity. Default: " + actualHeight);
                    return;
                }
                actualHeight = value;
            }
        }

        /// <summary>
        /// Unlike the geometry properties, any WindowState value is stored without a check.
        /// </summary>
        [XmlElement("WindowState")]
        public WindowState WindowState
        {
            get { return windowState; }
            set
            {
                windowState = value;
            }
        }

        /// <summary>
        /// Used together with WindowState to hold the normal-state bounds of a window that was
        /// minimized or maximized when captured.
        /// </summary>
        [XmlElement("RestoreBoundsTop")]
        public Double RestoreBoundsTop
        {
            get { return restoreBoundsTop; }
            set
            {
                if (Double.IsNaN(value) || Double.IsInfinity(value))
                {
                    log.Warn("Leaving restoreBoundsTop as the default value as the supplied value is NaN or Infinity. Default: " + restoreBoundsTop);
                    return;
                }
                restoreBoundsTop = value;
            }
        }

        [XmlElement("RestoreBoundsLeft")]
        public Double RestoreBoundsLeft
        {
            get { return restoreBoundsLeft; }
            set
            {
                if (Double.IsNaN(value) || Double.IsInfinity(value))
                {
                    log.Warn("Leaving restoreBoundsLeft as the default value as the supplied value is NaN or Infinity. Default: " + restoreBoundsLeft);
                    return;
                }
                restoreBoundsLeft = value;
            }
        }

        [XmlElement("RestoreBoundsHeight")]
        public Double RestoreBoundsHeight
        {
            get { return restoreBoundsHeight; }
            set
            {
                if (Double.IsNaN(value) || Double.IsInfinity(value))
                {
                    log.Warn("Leaving restoreBoundsHeight as the default value as the supplied value is NaN or Infinity. Default: " + restoreBoundsHeight);
                    return;
                }
                restoreBoundsHeight = value;
            }
        }

        [XmlElement("RestoreBoundsWidth")]
        public Double RestoreBoundsWidth
        {
            get { return restoreBoundsWidth; }
            set
            {
                if (Double.IsNaN(value) || Double.IsInfinity(value))
                {
                    log.Warn("Leaving restoreBoundsWidth as the default value as the supplied value is NaN or Infinity. Default: " + restoreBoundsWidth);
                    return;
                }
                restoreBoundsWidth = value;
            }
        }

        /// <summary>
        /// The property has only a getter, so XmlSerializer adds deserialised items to the list it
        /// returns. Each element is written and read through
        /// AbstractSettingXmlSerializer&lt;AbstractSetting&gt;. Adding to this list directly does
        /// not update a dictionary that has already been built.
        /// </summary>
        [XmlArray("ControlSettingList")]
        [XmlArrayItem("ControlSettingListItem", Type = typeof(AbstractSettingXmlSerializer<AbstractSetting>))]
        public List<AbstractSetting> ControlSettings
        {
            get
            {
                return controlSettings;
            }
        }

        /// <summary>
        /// Default constructor required by Serilization framework.
        /// </summary>
        public ControlSetting()
        {
            // The list must exist before deserialisation, because the serializer appends items
            // into it rather than assigning a new list.
            controlSettings = new List<AbstractSetting>();
        }

        public ControlSetting(
            String key
            )
            : base(key)
        {
            controlSettings = new List<AbstractSetting>();
        }

        /// <summary>
        /// Generates a ControlSetting object from the specified WPF control.
        /// </summary>
        /// <param name="w">The WPF control to get the setting from.</param>
        public ControlSetting(
            Window w
            )
            : this(w, true, true, false)
        {}

        /// <summary>
        /// Unlike the Window-only overload, this one captures size but not position, and it leaves
        /// the window state uncaptured.
        /// </summary>
        public ControlSetting(
            String key,
            Window w
            )
            : this(key, w, true, false)
        {}

        /// <summary>
        /// Each enabled section returns early when w is not a Window. A non-Window control
        /// therefore gets only its flags recorded, and that early return also skips every later
        /// section.
        /// </summary>
        public ControlSetting(
               Control w,
               Boolean overrideSize,
               Boolean overridePosition,
               Boolean overrideWindowState
               )
        {
            controlSettings = new List<AbstractSetting>();

            this.overridePosition = overridePosition;
            this.overrideSize = overrideSize;
            this.overrideWindowState = overrideWindowState;

            if (overrideSize)
            {
                Window win = w as Window;
                if (win == null)
                {
                    return;
                }
                // When the window is maximized, ActualWidth and ActualHeight reflect the maximized
                // size, so the requested Width and Height are read instead. They are written
                // straight to the fields and do not pass through the setter checks.
                if (win.WindowState == WindowState.Maximized)
                {
                    actualWidth = w.Width;
                    actualHeight = w.Height;
                }
                else
                {
                    actualWidth = w.ActualWidth;
                    actualHeight = w.ActualHeight;
                }
            }

            if (overridePosition)
            {
                Window win = w as Window;
                if (win == null)
                {
                    return;
                }
                // Top and Left go through the property setters, so a NaN coordinate is logged and
                // left as NaN.
                if (win.WindowState == System.Windows.WindowState.Normal)
                {
                    Top = win.Top;
                    Left = win.Left;
                }
                else // win.WindowState is Minimized or Maximized - use the restore bounds for the normal position
                {
                    // For a minimized or maximized window, the restore bounds give the position
                    // the window returns to when restored.
                    if (win.RestoreBounds != Rect.Empty) // RestoreBounds can be Empty if the window has not been shown for example.
                    {
                        Top = win.RestoreBounds.Top;
                        Left = win.RestoreBounds.Left;
                    }
                    else
                    {
                        log.Warn("Unable to set the control settings as the minimised window has empty restore bounds! This can happen if the window has not yet been shown or, more likely, has already closed!");
                    }
                }
            }

            if (overrideWindowState)
            {
                Window win = w as Window;
                if (win == null)
                {
                    return;
                }
                // Stores the state together with the normal-state bounds so that both can be
                // reapplied later. For a window in the Normal state, the restore-bounds fields
                // stay NaN.
                windowState = win.WindowState; // We actually read this and store it in the settings (whereas with the other settings we overwrite the settings immediately).
                if (win.WindowState != System.Windows.WindowState.Normal && win.RestoreBounds != Rect.Empty)
                {
                    restoreBoundsTop = win.RestoreBounds.Top;
                    restoreBoundsLeft = win.RestoreBounds.Left;
                    restoreBoundsHeight = win.RestoreBounds.Height;
                    restoreBoundsWidth = win.RestoreBounds.Width;
                }
            }
        }

        /// <summary>
        /// Key is assigned after the chained constructor has captured the window, because that
        /// constructor does not pass a key to the base class.
        /// </summary>
        public ControlSetting(
            String key,
            Control w,
            Boolean overrideSize,
            Boolean overridePosition
            )
            : this(w, overrideSize, overridePosition, false)
        {
            this.Key = key;
        }

        public ControlSetting(
            String key,
            Control w,
            Boolean overrideSize,
            Boolean overridePosition,
            Boolean overrideWindowState
            )
            : this(w, overrideSize, overridePosition, overrideWindowState)
        {
            this.Key = key;
        }
    }
}
