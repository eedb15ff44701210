/*
 * Base for rules, which are logical expressions. Its static factories SingleRule and DoubleRule
 * are the public way to build the two rule kinds, since their constructors are internal.
 */
using St.Controls.Expressions;

namespace St.Controls.Rules {
	public abstract class Rule : LogicalExpression {
		public static SingleRule SingleRule(ScalarExpression left , Operator operation , ScalarExpression right) {
			return new SingleRule(left , operation , right);
		}
		public static DoubleRule DoubleRule(
			ScalarExpression left, Operator operationLeft, ScalarExpression middle,
			Operator operationRight, ScalarExpression right) {
			return new DoubleRule(left, operationLeft, middle, operationRight, right);
		}
	}
}
