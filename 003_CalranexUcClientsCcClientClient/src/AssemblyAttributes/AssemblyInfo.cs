using Calranex.Uc.Clients.CcClient.Client.AssemblyAttributes;

// Read by EnvironmentInformationLogger at start-up.
[assembly: AssemblyBuildNumber("0")]
