// Stand-in for SDKs the scripts import but never use (Facebook.Unity, Wiggle, FTRuntime, EP,
// RenewalPopup): one internal placeholder type each, so that their using directives compile.
namespace Facebook.Unity { internal class Placeholder { } }

namespace Wiggle { internal class Placeholder { } }

namespace FTRuntime { internal class Placeholder { } }

namespace EP { internal class Placeholder { } }

namespace RenewalPopup { internal class Placeholder { } }
