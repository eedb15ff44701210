// Namespaces that files of this project import without using any of their types.
namespace Belrenix.Common.Manager
{
}

namespace Belrenix.Common.Logging
{
}

namespace Belrenix.Common.Core
{
}

namespace St.Interpreter
{
}
