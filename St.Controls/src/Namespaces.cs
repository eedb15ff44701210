// Namespaces named only by using directives in the parser pieces; they hold no types.
namespace St.Controls.Context
{
}

namespace St.Controls.Interpreter
{
}

namespace St.Controls.Expressions.Columns
{
}
