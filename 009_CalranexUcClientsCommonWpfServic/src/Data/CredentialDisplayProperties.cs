using System.Diagnostics.CodeAnalysis;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{        
    /// <summary>
    /// Credential Display Properties     
    /// </summary>    
    public class CredentialDisplayProperties
    {
        /// <summary>
        /// The service this credential belongs to. It is a public field, not a property, so WPF
        /// bindings cannot observe changes to it.
        /// </summary>
        public AuthenticatingService AuthenticatingService;
        
        /// <summary>
        /// Whether the UI should let the user edit the displayed name. It defaults to false with
        /// the parameterless constructor.
        /// </summary>
        public bool IsEditable;
        
        /// <summary>
        /// The user id text to show. It may be null if the caller supplies none.
        /// </summary>
        public string DisplayUserName;

        /// <summary>
        /// Initializes the CredentialDisplayProperties object.
        /// </summary>
        public CredentialDisplayProperties()
        {
        }

        /// <summary>
        /// Initializes the CredentialDisplayProperties object.
        /// </summary>
        /// <param name="authenticatingService">Authenticating service</param>
        /// <param name="displayUserName">Contains userid</param>
        /// <param name="isEditable">flag which decides that corresponding display value should be editable or non-editable</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "0#", Justification = "It is required to set the isEditable variable which later can be utilized")]
        public CredentialDisplayProperties(AuthenticatingService authenticatingService, string displayUserName, bool isEditable)
        {
            // Values are stored exactly as passed, with no validation or trimming.
            this.DisplayUserName = displayUserName;
            this.IsEditable = isEditable;
            this.AuthenticatingService = authenticatingService;
        }
    }

}
