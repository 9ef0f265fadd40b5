using System.Runtime.CompilerServices;

// The entry points are called by the API's native side, which is not here: the calling program's
// part (the example, stubs/VxScanApiHost/Example) and the tests call them in its place.
[assembly: InternalsVisibleTo("VxScanApiExample")]
[assembly: InternalsVisibleTo("Program.Tests")]
