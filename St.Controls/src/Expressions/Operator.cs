/*
 * Lists the operators: none, five arithmetic ones, three logical ones and six comparisons,
 * numbered implicitly from zero, so inserting or reordering members changes their values.
 */
using St.Controls.Expressions;
using St.Controls.Rules;
using St.Controls.Processor.Tools;
using St.Controls.Processor.Visitor;
using St.Controls.References;

namespace St.Controls.Expressions
{
    public enum Operator
    {
        OP_NONE,
        OP_PLUS,
        OP_MINUS,
        OP_MULTIPLY,
        OP_DIVIDE,
        OP_MODULO,
        LOGIC_AND,
        LOGIC_OR,
        LOGIC_NOT,
        DIF_EUAL,
        DIF_NOTEUAL,
        DIF_GREATE,
        DIF_GREATEOREUAL,
        DIF_LESS,
        DIF_LESOREQUAL
    }
}
