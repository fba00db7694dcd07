// Stands in for the control system's SIMPL# Pro and threading assemblies, which host this code on
// site. The project's files name these namespaces only in using directives, so each holds one
// empty placeholder type, which makes the namespace exist.
namespace Crestron.SimplSharp.Cryptography { internal class Placeholder { } }
namespace Crestron.SimplSharpPro { internal class Placeholder { } }
namespace Crestron.SimplSharpPro.CrestronThread { internal class Placeholder { } }
namespace Crestron.SimplSharpPro.Diagnostics { internal class Placeholder { } }
namespace Crestron.SimplSharpPro.DeviceSupport { internal class Placeholder { } }
namespace Crestron.SimplSharpPro.UI { internal class Placeholder { } }
namespace Amib.Threading { internal class Placeholder { } }
