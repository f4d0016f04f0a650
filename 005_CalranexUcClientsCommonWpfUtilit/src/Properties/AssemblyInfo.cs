using System.Windows;

// Theme-specific dictionaries: none; the generic dictionary (Themes/Generic.xaml) is in this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
