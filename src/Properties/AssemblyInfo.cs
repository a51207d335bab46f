using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("XLDelete.Tests")]
