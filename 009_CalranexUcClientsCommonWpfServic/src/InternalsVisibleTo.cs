// The tests of this assembly reach the internal conversions to the adaptor (008) types.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Calranex.Uc.Clients.Common.WpfServicesClient.Tests")]
