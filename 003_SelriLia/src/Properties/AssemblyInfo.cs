using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SelriLia.Tests")]
