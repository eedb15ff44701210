/*
 * Visitor over the two reference kinds, with one Visit for RefAny and one for RefCommon.
 */
using St.Controls.References;

namespace St.Controls.Processor.Visitor
{
    internal interface IRefVisitor
    {
        void Visit(RefAny reference);
        void Visit(RefCommon reference);
    }
}
