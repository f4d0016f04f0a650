/*
 * Declares two enums with no logic: the URI scheme kinds that are recognised, and the possible
 * validity outcomes of a URI request.
 */
using Calranex.Uc.Clients.CcClient.Client.Data;
using Calranex.Uc.Clients.CcClient.Client.Services;
using Calranex.Uc.Clients.CcClient.Client.UI.Windows;
using Calranex.Uc.Clients.CcClient.Client.Util;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.CcClient.Client.Resources;
using Calranex.Uc.Clients.Common.WpfUtilities.Logging;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using System.Windows.Controls;

namespace Calranex.Uc.Clients.CcClient.Client.Controller
{
    /// <summary>
    /// Has no access modifier, so it is internal to this assembly, unlike the public validity enum
    /// below.
    /// </summary>
    enum URISchemeType
    {
        /// <summary>
        /// Unknown is the first member, so it is value 0 and the enum's default.
        /// </summary>
        Unknown,
        im,
        tel,
        mailto,
    }
    /// <summary>
    /// Undetermined is value 0, so it is what an unset field of this type holds.
    /// </summary>
    public enum URIRequestValidity
    {
        Undetermined,
        UnknownProtocol,
        UnsupportedProtocol,
        InvalidFormat,
        NoAddresses,
        Valid,
    }
}
