// The linked 003 file Controller/ControlledURIRequest.cs (two enums) carries usings of namespaces whose
// types it does not use and whose files are not linked here; these empty declarations let it compile.
namespace Calranex.Uc.Clients.CcClient.Client.Data { }
namespace Calranex.Uc.Clients.CcClient.Client.Services { }
namespace Calranex.Uc.Clients.CcClient.Client.UI.Windows { }
namespace Calranex.Uc.Clients.CcClient.Client.Resources { }
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data { }
namespace Calranex.Uc.Clients.Common.WpfUtilities.Logging { }
namespace Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data { }
