using System;
using System.Windows;
using System.Windows.Controls;
using Adaptor = Calranex.Uc.Clients.Common.ServiceAdaptors;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// This class represents a message that is emitted when conversation subject is changed.
    /// </summary>
    public class SubjectChangedMessage : ConversationMessage
    {
        #region Properties

        /// <summary>
        /// Gets the previous subject of the conversation.
        /// </summary>
        public String OldSubject
        {
            get { return (String)GetValue(OldSubjectProperty); }
            private set { SetValue(OldSubjectPropertyKey, value); }
        }
        /// <summary>
        /// Read-only outside the class; only the constructor sets it, so the message does not
        /// change once it is created.
        /// </summary>
        private static readonly DependencyPropertyKey OldSubjectPropertyKey =
                    DependencyProperty.RegisterReadOnly("OldSubject", typeof(String), typeof(SubjectChangedMessage),
                        new UIPropertyMetadata(null));
        public static readonly DependencyProperty OldSubjectProperty = OldSubjectPropertyKey.DependencyProperty;


        /// <summary>
        /// Gets the new subject of the conversation.
        /// </summary>
        public String NewSubject
        {
            get { return (String)GetValue(NewSubjectProperty); }
            private set { SetValue(NewSubjectPropertyKey, value); }
        }
        /// <summary>
        /// Null by default, so a message built with the parameterless constructor has neither
        /// subject.
        /// </summary>
        private static readonly DependencyPropertyKey NewSubjectPropertyKey =
                    DependencyProperty.RegisterReadOnly("NewSubject", typeof(String), typeof(SubjectChangedMessage),
                        new UIPropertyMetadata(null));
        public static readonly DependencyProperty NewSubjectProperty = NewSubjectPropertyKey.DependencyProperty;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SubjectChangedMessage class. 
        /// </summary>
        public SubjectChangedMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SubjectChangedMessage class with the given timestamp.
        /// </summary>
        /// <param name="timeStamp">
        /// The timestamp of this message as a DateTime. 
        /// </param> 
        public SubjectChangedMessage(DateTime timeStamp, String oldSubject, String newSubject)
            : base(timeStamp)
        {
            // Both values are stored as given, with no check. Null, empty or equal subjects are
            // all accepted.
            OldSubject = oldSubject;
            NewSubject = newSubject;
        }
        #endregion Constructors       
    }
}
