using System;
using System.Windows;
using System.Windows.Threading;

using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// A client wrapper for a device returned from the Services Adaptor's
    /// AudioService instance.
    /// </summary>
    /// <remarks>
    /// This UI benefitting version of the wrapper has dependency properties.
    /// The object is updated and the triggered data change events are dispatched
    /// on the UI thread.
    /// </remarks>
    public class AudioDevice : DependencyObject
    {
        /// <summary>
        /// Name Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey NamePropertyKey =
            DependencyProperty.RegisterReadOnly("Name", typeof(string), typeof(AudioDevice),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Name Dependency Property
        /// </summary>
        public static readonly DependencyProperty NameProperty = NamePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the Name.
        /// </summary>
        /// <value>The Name.</value>
        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            private set { SetValue(NamePropertyKey, value); }
        }

        /// <summary>
        /// Description Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey DescriptionPropertyKey =
            DependencyProperty.RegisterReadOnly("Description", typeof(string), typeof(AudioDevice),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Description Dependency Property
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty = DescriptionPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the Description.
        /// </summary>
        /// <value>The Description.</value>
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            private set { SetValue(DescriptionPropertyKey, value); }
        }

        /// <summary>
        /// Vendor Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey VendorPropertyKey =
            DependencyProperty.RegisterReadOnly("Vendor", typeof(string), typeof(AudioDevice),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Vendor Dependency Property
        /// </summary>
        public static readonly DependencyProperty VendorProperty = VendorPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the Vendor.
        /// </summary>
        /// <value>The Vendor.</value>
        public string Vendor
        {
            get { return (string)GetValue(VendorProperty); }
            private set { SetValue(VendorPropertyKey, value); }
        }

        /// <summary>
        /// Version Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey VersionPropertyKey =
            DependencyProperty.RegisterReadOnly("Version", typeof(string), typeof(AudioDevice),
                new UIPropertyMetadata(null));

        /// <summary>
        /// Version Dependency Property
        /// </summary>
        public static readonly DependencyProperty VersionProperty = VersionPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        public string Version
        {
            get { return (string)GetValue(VersionProperty); }
            private set { SetValue(VersionPropertyKey, value); }
        }

        /// <summary>
        /// Is this device plugged in
        /// </summary>
        private static readonly DependencyPropertyKey PluggedInPropertyKey =
            DependencyProperty.RegisterReadOnly("PluggedIn", typeof(bool), typeof(AudioDevice),
                new UIPropertyMetadata(true));

        /// <summary>
        /// Is this device plugged in
        /// </summary>
        public static readonly DependencyProperty PluggedInProperty = PluggedInPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets a value indicating whether this device is plugged in.
        /// </summary>
        public bool PluggedIn
        {
            // PluggedIn has an internal setter, unlike the other fields, because Update never
            // touches it; device plug state is pushed in separately.
            get { return (bool)GetValue(PluggedInProperty); }
            internal set { SetValue(PluggedInPropertyKey, value); }
        }

        /// <summary>
        /// Initializes a new instance of this AudioDevice class.
        /// </summary>
        /// <param name="adaptorDevice">Adaptor AudioDevice object.</param>
        internal AudioDevice(global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioDevice adaptorDevice)
        {
            // The constructor only copies the four text fields through Update, so PluggedIn keeps
            // its registered default of true until an internal caller sets it.
            Update(adaptorDevice);
        }

        /// <summary>
        /// Initializes a new instance of this AudioDevice class.
        /// </summary>
        /// <param name="adaptorDevice">Adaptor AudioDevice object.</param>
        internal AudioDevice(global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioDevice adaptorDevice)
        {
            // This overload mirrors the one above for the service client version of the adaptor
            // device, so either adaptor type can build the same wrapper.
            Update(adaptorDevice);
        }

        /// <summary>
        /// Updates all metadata and syncing information from the ServiceAdaptor instance.
        /// </summary>
        /// <param name="adaptorDevice">Adaptor AudioDevice object.</param>
        internal void Update(global::Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService.AudioDevice adaptorDevice)
        {
            // Update replaces every text field with whatever the adaptor holds, including null,
            // and leaves PluggedIn as it was. A null adaptorDevice throws NullReferenceException
            // here.
            Name = adaptorDevice.name;
            Description = adaptorDevice.description;
            Vendor = adaptorDevice.vendor;
            Version = adaptorDevice.version;
        }

        /// <summary>
        /// Updates all metadata and syncing information from the ServiceAdaptor instance.
        /// </summary>
        /// <param name="adaptorDevice">Adaptor AudioDevice object.</param>
        internal void Update(global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioDevice adaptorDevice)
        {
            // This must stay field for field in step with the callback listener overload above, or
            // the two adaptor sources would produce different wrappers.
            Name = adaptorDevice.name;
            Description = adaptorDevice.description;
            Vendor = adaptorDevice.vendor;
            Version = adaptorDevice.version;
        }

        /// <summary>
        /// Provides a default way to convert to the adaptor type (other than casting).
        /// </summary>
        /// <returns>The adaptor equivalent of this object.</returns>
        /// <remarks>
        /// Some client data types will be immutable after their creation.
        /// If all the client data types are immutable, then there is no need to
        /// keep any cached set of the adaptor data types after creation.
        /// </remarks>
        internal global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioDevice ConvertToAdaptorType()
        {
            // This builds a fresh adaptor object from the current property values each time, so
            // nothing is cached. PluggedIn has no counterpart in the adaptor type and is not
            // carried across.
            return new global::Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService.AudioDevice
            {
                name = this.Name,
                description = this.Description,
                vendor = this.Vendor,
                version = this.Version
            };
        }
    }
}
