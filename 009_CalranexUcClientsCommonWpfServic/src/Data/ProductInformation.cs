namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text;
    using System.Windows;

    using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService;

    /// <summary>
    /// This class contains information about the product.
    /// </summary>
    public class ProductInformation : DependencyObject
    {
        /// <summary>
        /// The copyright notice
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1057:UriPropertiesShouldNotBeStrings", Justification = "Adaptor defines value as a string")]
        private static readonly DependencyPropertyKey CopyrightNoticePropertyKey = DependencyProperty.RegisterReadOnly("CopyrightNotice", typeof(string), typeof(ProductInformation), new UIPropertyMetadata(null));

        /// <summary>
        /// The copyright notice
        /// </summary>
        public static readonly DependencyProperty CopyrightNoticeProperty = CopyrightNoticePropertyKey.DependencyProperty;

        /// <summary>
        /// The help URL
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1057:UriPropertiesShouldNotBeStrings", Justification = "Adaptor defines value as a string")]
        private static readonly DependencyPropertyKey HelpUrlPropertyKey = DependencyProperty.RegisterReadOnly("HelpUrl", typeof(string), typeof(ProductInformation), new UIPropertyMetadata(null));

        /// <summary>
        /// The help URL
        /// </summary>
        public static readonly DependencyProperty HelpUrlProperty = HelpUrlPropertyKey.DependencyProperty;

        /// <summary>
        /// The licence URL
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1057:UriPropertiesShouldNotBeStrings", Justification = "Adaptor defines value as a string")]
        private static readonly DependencyPropertyKey LicenceUrlPropertyKey = DependencyProperty.RegisterReadOnly("LicenceUrl", typeof(string), typeof(ProductInformation), new UIPropertyMetadata(null));

        /// <summary>
        /// The licence URL
        /// </summary>
        public static readonly DependencyProperty LicenceUrlProperty = LicenceUrlPropertyKey.DependencyProperty;

        /// <summary>
        /// The version
        /// </summary>
        private static readonly DependencyPropertyKey VersionPropertyKey = DependencyProperty.RegisterReadOnly("Version", typeof(string), typeof(ProductInformation), new UIPropertyMetadata(null));

        /// <summary>
        /// The version
        /// </summary>
        public static readonly DependencyProperty VersionProperty = VersionPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the copyright notice.
        /// </summary>
        public string CopyrightNotice
        {
            get
            {
                return (string)this.GetValue(CopyrightNoticeProperty);
            }

            // The setter is private and writes through the key, so only Update can change the
            // value while XAML can still bind to it.
            private set
            {
                this.SetValue(CopyrightNoticePropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the help URL.
        /// </summary>
        public string HelpUrl
        {
            get
            {
                return (string)this.GetValue(HelpUrlProperty);
            }

            private set
            {
                this.SetValue(HelpUrlPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the licence URL.
        /// </summary>
        public string LicenceUrl
        {
            get
            {
                return (string)this.GetValue(LicenceUrlProperty);
            }

            private set
            {
                this.SetValue(LicenceUrlPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        public string Version
        {
            get
            {
                return (string)this.GetValue(VersionProperty);
            }

            private set
            {
                this.SetValue(VersionPropertyKey, value);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductInformation"/> class.
        /// </summary>
        /// <param name="productInfo">
        /// Adaptor product information
        /// </param>
        internal ProductInformation(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.ProductInformation productInfo)
        {
            // The constructor and later refreshes share Update, so one mapping defines the initial
            // and the refreshed state.
            this.Update(productInfo);
        }

        /// <summary>
        /// Updates the specified product information.
        /// </summary>
        /// <param name="adaptorProductInfo">
        /// The adaptor product information.
        /// </param>
        internal void Update(Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.SystemService.ProductInformation adaptorProductInfo)
        {
            // Update runs on every refresh, so all four fields are overwritten, including with
            // null when the adaptor leaves a field unset. Read-only dependency properties raise
            // change notifications, so bound views follow. SetValue must run on the thread that
            // created this DependencyObject. A null argument throws NullReferenceException before
            // any field is set.
            this.CopyrightNotice = adaptorProductInfo.copyrightNotice;
            this.HelpUrl = adaptorProductInfo.helpUrl;
            // The adaptor field is spelled licenseUrl, but it is exposed here as LicenceUrl;
            // bindings must use the LicenceUrl spelling.
            this.LicenceUrl = adaptorProductInfo.licenseUrl;
            this.Version = adaptorProductInfo.version;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The text spans several lines and is meant for logs. Null fields appear as an empty
            // value after the colon.
            var strBld = new StringBuilder();
            strBld.AppendLine("-- Product Information --");
            strBld.AppendLine("CopyrightNotice : " + this.CopyrightNotice);
            strBld.AppendLine("HelpUrl         : " + this.HelpUrl);
            strBld.AppendLine("LicenceUrl      : " + this.LicenceUrl);
            strBld.AppendLine("Version         : " + this.Version);
            return strBld.ToString();
        }
    }
}
