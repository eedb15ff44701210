/*
 * Visitor contract with one Visit overload for each expression, rule and control node type, so a
 * pass over the tree is one class that implements all the overloads. Adding a node type here
 * forces every implementing class to add the matching overload too.
 */
using St.Controls.Expressions;
using St.Controls.Rules;

namespace St.Controls.Processor.Visitor
{
    internal interface IVisitor
    {
        void Visit(MacroExpression expression);
        void Visit(BinaryExpression expression);
        void Visit(InExpression expression);
        void Visit(UnaryLogicalExpression expression);
        void Visit(ConstantExpression expression);
        void Visit(BetweenExpression expression);
        void Visit(UnaryExpression expression);
        void Visit(DifferenceExpression expression);
        void Visit(SingleRule expression);
        void Visit(DoubleRule expression);
        void Visit(FunctionExpression expression);
        void Visit(AddressExpression expression);
        void Visit(BinaryLogicalExpression expression);
        void Visit(ControlItem expression);
        void Visit(StControl expression);
        void Visit(DoubleDifferenceExpression expression);

        void Visit(NullExpression expression);

        void Visit(SimpleCaseExpression expression);

        void Visit(SearchedCaseExpression expression);
    }
}
