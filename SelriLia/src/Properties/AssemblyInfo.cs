using System.Reflection;
using System.Runtime.CompilerServices;

// The client version 002 reports to the server (IRestApi SetSignatureStatus: version=3.6.8); the version check compares it with the server's latestVersion.
[assembly: AssemblyVersion("3.6.8")]
[assembly: InternalsVisibleTo("SelriLia.Tests")]
