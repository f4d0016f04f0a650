// Only for the usings of 009's namespaces in the linked ConversationManager.cs, which uses none of
// their types; goes away when the tests reference 007 (see the csproj).
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
}
