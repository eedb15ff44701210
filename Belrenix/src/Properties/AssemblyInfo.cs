using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("App.Tests")]
[assembly: InternalsVisibleTo("MetaData.Tests")]
