// Stand-in for Stan's Assets (Android native plugins): only `using` lines name these namespaces, and a
// namespace needs a type to exist.
namespace SA.Common.Models { internal class Unused { } }
namespace SA.Android.GooglePlay { internal class Unused { } }
