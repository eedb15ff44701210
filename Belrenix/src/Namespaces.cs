// Namespaces that files of this program import but take no type from; a using needs the
// namespace to exist in this project.
namespace Belrenix.Windows.Forms.MS { }
namespace Belrenix.Common.Security { }
namespace Belrenix.Common.Security.SECURITY { }
namespace Belrenix.Common.Logger { }
namespace Belrenix.Common.Helpers { }
namespace Belrenix.Common.Request { }
namespace Belrenix.Environment.Exceptions { }
namespace Belrenix.Applications.Environment.Certificates { }
