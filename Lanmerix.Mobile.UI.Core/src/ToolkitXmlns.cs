// The toolkit's XAML namespace, for pages that name its converters (the stand-in assembly is found
// by name when a page is loaded, as the toolkit's own start-up registration would make it known).
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Converters", AssemblyName = "CommunityToolkit.Maui")]
