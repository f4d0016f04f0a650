// The tests of this assembly reach its internal event queue, context and printout helpers.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Calranex.Uc.Clients.Common.ServiceAdaptors.Tests")]
