using Calranex.Uc.Clients.CcClient.Client.AssemblyAttributes;

// Read by EnvironmentInformationLogger at start-up.
[assembly: AssemblyBuildNumber("0")]

// The tests (tests/TALRERIO.Tests) exercise internal classes such as the HTML/XAML converter.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TALRERIO.Tests")]
