namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Windows;

    /// <summary>
    /// A phone number of a contact: a standard number of a given type, or a custom number with a label
    /// (of type Custom).
    /// A number that is not editable rejects local (user) changes of its number and label.
    /// </summary>
    public class PhoneNumber : DependencyObject
    {
        /// <summary>
        /// The contact that holds this number; null for a number that belongs to no contact.
        /// </summary>
        private readonly Contact contact;

        private bool editable;

        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register("Type", typeof(PhoneType), typeof(PhoneNumber), new UIPropertyMetadata(PhoneType.UNKNOWN));

        public static readonly DependencyProperty NumberProperty = DependencyProperty.Register("Number", typeof(string), typeof(PhoneNumber), new UIPropertyMetadata(null, null, OnEditCoerced));

        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(PhoneNumber), new UIPropertyMetadata(null, null, OnEditCoerced));

        public static readonly DependencyProperty PreferredProperty = DependencyProperty.Register("Preferred", typeof(bool), typeof(PhoneNumber), new UIPropertyMetadata(false, OnPreferredChanged));

        /// <summary>
        /// Initializes a new empty instance of the <see cref="PhoneNumber"/> class that belongs to no contact.
        /// </summary>
        public PhoneNumber()
        {
            this.editable = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneNumber"/> class for a number that belongs to no contact.
        /// </summary>
        public PhoneNumber(PhoneType type, string number)
        {
            this.editable = true;
            this.Type = type;
            this.Number = number;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneNumber"/> class for a standard number of the contact.
        /// </summary>
        internal PhoneNumber(Contact contact, PhoneType type, string number, bool editable)
        {
            this.contact = contact;
            this.editable = editable;
            this.Type = type;
            this.Number = number;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoneNumber"/> class for a custom number of the contact.
        /// </summary>
        internal PhoneNumber(Contact contact, string label, string number, bool editable)
        {
            this.contact = contact;
            this.editable = editable;
            this.Type = PhoneType.Custom;
            this.Label = label;
            this.Number = number;
        }

        /// <summary>
        /// Gets or sets the type of the number.
        /// </summary>
        public PhoneType Type
        {
            get { return (PhoneType)this.GetValue(TypeProperty); }
            set { this.SetValue(TypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        public string Number
        {
            get { return (string)this.GetValue(NumberProperty); }
            set { this.SetValue(NumberProperty, value); }
        }

        /// <summary>
        /// Gets or sets the label of a custom number.
        /// </summary>
        public string Label
        {
            get { return (string)this.GetValue(LabelProperty); }
            set { this.SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether this is the preferred number of the contact. Setting it locally
        /// makes this number's type the contact's preferred phone number type.
        /// </summary>
        public bool Preferred
        {
            get { return (bool)this.GetValue(PreferredProperty); }
            set { this.SetValue(PreferredProperty, value); }
        }

        /// <summary>
        /// Sets whether local changes of the number and label are allowed.
        /// </summary>
        internal void SetEditable(bool editable)
        {
            this.editable = editable;
        }

        /// <summary>
        /// Deletes this custom number from its contact.
        /// </summary>
        public void DeleteCustomPhoneNumber()
        {
            if (contact != null)
            {
                contact.DeletePhoneNumber(this);
            }
        }

        /// <summary>
        /// Compares two numbers by their phone type.
        /// </summary>
        public static int ComparePhoneNumbers(PhoneNumber phoneNumber1, PhoneNumber phoneNumber2)
        {
            return phoneNumber1.Type.CompareTo(phoneNumber2.Type);
        }

        private bool IsLocalUpdate
        {
            get { return contact != null && contact.client != null && contact.client.LocalUpdate; }
        }

        private static object OnEditCoerced(DependencyObject obj, object value)
        {
            var phoneNumber = (PhoneNumber)obj;
            if (!phoneNumber.editable && phoneNumber.IsLocalUpdate)
            {
                throw new InvalidOperationException("This PhoneNumber Object is not editable");
            }
            return value;
        }

        private static void OnPreferredChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var phoneNumber = (PhoneNumber)obj;
            if ((bool)args.NewValue && phoneNumber.IsLocalUpdate)
            {
                phoneNumber.contact.PreferredPhoneNumberType = phoneNumber.Type;
            }
        }
    }
}
