/*
 * Evaluates a control's expression tree as a visitor, keeping the current result in shared fields:
 * a scalar, a logical value and an isNull flag. Each Visit overload sets these fields, and its
 * caller reads them right after the child's Accept. Calculate(StControl) must run first: it stores
 * the control, delta and clamped precision, checks the Period gate, then runs the plan's
 * row-producing delegate, which receives this calculator. Calculate(double[], ...) evaluates the
 * control's main item against one array of cell values, indexed by the plan's address slots, and
 * leaves the outcome in ClauseResult, RuleResult, Left and Right.
 */
using System;
using System.Collections.Generic;
using St.Controls.Expressions;
using St.Controls.Processor.Visitor;
using St.Controls.Rules;

namespace St.Controls.Processor {
    class Calculator : IVisitor {
        ICalculateContext _context;
        Protocol _protocol;
        StControl _control;
        bool _logicalValue;
        double _scalarValue;
        decimal _right;
        decimal _left;
        bool _isNull;
        int _drob;
        decimal _delta;
        bool _ignoreClause;
        bool _onlyClause;
        bool _clauseResult;
        bool _ruleResult;
        double[] _values;

        public decimal Right {
            get { return _right; }
        }

        public decimal Left {
            get { return _left; }
        }

        public bool ClauseResult {
            get { return _clauseResult; }
        }

        public bool RuleResult {
            get { return _ruleResult; }
        }

        public Calculator(ICalculateContext context, Protocol protocol) {
            _context = context;
            _protocol = protocol;
        }

        public void Calculate(StControl control) {
            // Corrupted controls, and controls without a compiled plan or delegate, are skipped,
            // and the protocol is left untouched.
            if (control.IsCorrupted || control.Plan == null || control.Plan.Func == null) return;
            _control = control;
            _delta = control.Delta;
            _drob = control.Drob;
            // Math.Round on decimal accepts only 0 to 28 digits and throws outside that range, so
            // the precision is clamped into it first.
            if (_drob < 0) {
                _drob = 0;
            }
            if (_drob > 28) {
                _drob = 28;
            }
            control.Accept(this);
        }

        /// <summary>
        /// Resets the shared result fields so nothing from the previous value set leaks in. Any
        /// ArithmeticException ends the evaluation and sets RuleResult to true. This covers the
        /// explicit divide-by-zero and the OverflowException that decimal conversion raises for NaN
        /// or infinity.
        /// </summary>
        public void Calculate(double[] values, bool ignoreClause, bool onlyClause) {
            _scalarValue = 0;
            _ignoreClause = ignoreClause;
            _onlyClause = onlyClause;
            _logicalValue = false;
            _isNull = false;
            _values = values;
            try {
                _control.MainItem.Accept(this);
            }
            catch (ArithmeticException) {
                _ruleResult = true;
            }
        }

        /// <summary>
        /// An unknown operator compares as false.
        /// </summary>
        static bool CheckDiff(decimal left, decimal right, Operator op) {
            switch (op) {
                case Operator.DIF_EUAL:
                    return left == right;
                case Operator.DIF_GREATE:
                    return left > right;
                case Operator.DIF_GREATEOREUAL:
                    return left >= right;
                case Operator.DIF_LESOREQUAL:
                    return left <= right;
                case Operator.DIF_LESS:
                    return left < right;
                case Operator.DIF_NOTEUAL:
                    return left != right;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Each argument starts from a fresh null flag, so a null argument becomes a null entry
        /// without affecting the others: arguments (a, null, c) give [a, null, c].
        /// </summary>
        public double?[] VisitArguments(IList<ScalarExpression> arguments) {
            int count = arguments.Count;
            double?[] args = new double?[count];
            for (int i = 0; i < count; i++) {
                var arg = arguments[i];
                _isNull = false; _scalarValue = 0;
                arg.Accept(this);
                args[i] = !_isNull ? new double?(_scalarValue) : default(double?);
            }
            return args;
        }

        #region IVisitor

        public void Visit(MacroExpression expression) {
            _isNull = false;
            _scalarValue = _context.GetMacroValue(expression.Name);
        }

        public void Visit(BinaryExpression expression) {
            // Applies the operators strictly left to right, with no precedence among the items:
            // items 2, +3, *4 give (2 + 3) * 4 = 20. The first item's operator is ignored. A null
            // operand leaves isNull set, so the whole expression is null, and an empty item list
            // is null as well.
            int count = expression.Items.Count;
            if (count > 0) {
                _isNull = false;
                expression.Items[0].Value.Accept(this);
                if (_isNull) return;
                double result = _scalarValue;
                for (int i = 1; i < count; i++) {
                    KeyValuePair<Operator, ScalarExpression> item = expression.Items[i];
                    item.Value.Accept(this);
                    if (_isNull) return;
                    double value = _scalarValue;
                    switch (item.Key) {
                        case Operator.OP_DIVIDE:
                            // Double division by zero yields infinity instead of throwing, so the
                            // exception is raised here; Calculate catches it as an
                            // ArithmeticException.
                            if (value == 0)
                                throw new DivideByZeroException("Divide by zero");
                            result /= value;
                            break;
                        case Operator.OP_MINUS:
                            result -= value;
                            break;
                        case Operator.OP_MODULO:
                            result %= value;
                            break;
                        case Operator.OP_MULTIPLY:
                            result *= value;
                            break;
                        case Operator.OP_PLUS:
                            result += value;
                            break;
                    }
                }
                _scalarValue = result;
            }
            else
                _isNull = true;
        }

        public void Visit(InExpression expression) {
            _isNull = false;
            expression.Main.Accept(this);
            if (_isNull) return;
            double mainValue = _scalarValue;
            // Sets true at the first equal item; a null item met before any match leaves the
            // result null.
            for (int i = 0; i < expression.List.Count; i++) {
                expression.List[i].Accept(this);
                if (_isNull) return;
                if (mainValue == _scalarValue)
                {
                    _logicalValue = true;
                    return;
                }
            }
            _logicalValue = false;
        }

        public void Visit(UnaryLogicalExpression expression) {
            _isNull = false;
            expression.Inner.Accept(this);
            if (_isNull) return;
            if (expression.Operator == Operator.LOGIC_NOT) {
                _logicalValue = !_logicalValue;
            }
        }

        public void Visit(ConstantExpression expression) {
            _isNull = false;
            _scalarValue = expression.Value;
        }

        public void Visit(BetweenExpression expression) {
            _isNull = false;
            expression.Main.Accept(this);
            if (_isNull) return;
            double mainValue = _scalarValue;
            expression.Left.Accept(this);
            if (_isNull) return;
            double leftValue = _scalarValue;
            expression.Right.Accept(this);
            if (_isNull) return;
            _logicalValue = mainValue >= leftValue && mainValue <= _scalarValue;
        }

        public void Visit(UnaryExpression expression) {
            _isNull = false;
            expression.Inner.Accept(this);
            if (_isNull) return;
            if (expression.Operator == Operator.OP_MINUS)
                _scalarValue = -_scalarValue;
        }

        /// <summary>
        /// Rounds to the control's precision with decimal rounding, which sends midpoints to the
        /// even digit; with precision 2, 3.14159 becomes 3.14. Comparisons go through this method,
        /// so values that differ only beyond the precision compare equal. new decimal on NaN or
        /// infinity throws OverflowException.
        /// </summary>
        public decimal ToDecimal(double val) {
            return Math.Round(new decimal(val), _drob);
        }

        /// <summary>
        /// All three operands are evaluated before either comparison is made.
        /// </summary>
        public void Visit(DoubleDifferenceExpression expression) {
            _isNull = false;
            expression.Left.Accept(this);
            if (_isNull) return;
            decimal leftValue = ToDecimal(_scalarValue);
            expression.Middle.Accept(this);
            if (_isNull) return;
            decimal middleValue = ToDecimal(_scalarValue);
            expression.Right.Accept(this);
            if (_isNull) return;
            _logicalValue = CheckDiff(leftValue, middleValue, expression.OperatorLeft) && CheckDiff(middleValue, ToDecimal(_scalarValue), expression.OperatorRight);
        }

        public void Visit(DifferenceExpression expression) {
            _isNull = false;
            expression.Left.Accept(this);
            if (_isNull) return;
            double leftValue = _scalarValue;
            expression.Right.Accept(this);
            if (_isNull) return;
            _logicalValue = CheckDiff(ToDecimal(leftValue), ToDecimal(_scalarValue), expression.Operator);
        }

        /// <summary>
        /// Left and Right keep the rounded operands for the caller. With delta 0.05, the rule 10.00
        /// = 10.03 fails the comparison, but it passes because the difference 0.03 is within delta.
        /// </summary>
        public void Visit(SingleRule expression) {
            _isNull = false;
            expression.Left.Accept(this);
            if (_isNull) return;
            _left = ToDecimal(_scalarValue);
            expression.Right.Accept(this);
            if (_isNull) return;
            _right = ToDecimal(_scalarValue);
            _logicalValue = CheckDiff(_left, _right, expression.Operation);
            if (_delta != 0)
                _logicalValue = _logicalValue || Math.Abs(_left - _right) <= _delta;
        }

        /// <summary>
        /// Right holds the middle value. The right operand is evaluated only when the left
        /// comparison holds, so a failing first comparison skips it.
        /// </summary>
        public void Visit(DoubleRule expression) {
            _isNull = false;
            expression.Left.Accept(this);
            if (_isNull) return;
            _left = ToDecimal(_scalarValue);
            expression.Middle.Accept(this);
            if (_isNull) return;
            _right = ToDecimal(_scalarValue);
            _logicalValue = CheckDiff(_left, _right, expression.OperatorLeft);
            if (!_logicalValue) return;
            expression.Right.Accept(this);
            if (_isNull) return;
            _logicalValue = CheckDiff(_right, ToDecimal(_scalarValue), expression.OperatorRight);
        }

        public void Visit(FunctionExpression expression) {
            _isNull = false;
            IFunctionDescription fd = _context.GetFunction(expression.Prefix, expression.Name);
            if (fd == null) {
                _isNull = true;
                return;
            }
            // A sum listed as replaced is not invoked; its value is the value of its first
            // argument alone.
            if (_control.Plan.ReplacedSums.Contains(expression)) {
                if (expression.Arguments != null && expression.Arguments.Count > 0) {
                    expression.Arguments[0].Accept(this);
                }
                return;
            }
            double?[] args = expression.Arguments != null ? VisitArguments(expression.Arguments) : null;
            IFunctionDescription f = _context.GetFunction(expression.Prefix, expression.Name);
            if (f == null) {
                _isNull = true;
                return;
            }
            _isNull = false;
            _scalarValue = 0;
            var result = f.Invoke(args);
            // A null result from the function marks the expression null rather than zero.
            if (result.HasValue) {
                _scalarValue = result.Value;
            }
            else {
                _isNull = true;
            }
        }

        public void Visit(AddressExpression expression) {
            // The plan gives the slot by address text, and the value is read from the array passed
            // to Calculate.
            int index = _control.Plan.GetAddressIndex(expression);
            _scalarValue = _values[index];
        }

        public void Visit(BinaryLogicalExpression expression) {
            _isNull = false;
            int count = expression.Items.Count;
            // AND and OR fold left to right over all items without short-circuiting; a null
            // operand leaves the whole expression null.
            if (count > 0) {
                expression.Items[0].Value.Accept(this);
                if (_isNull) return;
                bool result = _logicalValue;
                for (int i = 1; i < count; i++) {
                    KeyValuePair<Operator, LogicalExpression> item = expression.Items[i];
                    item.Value.Accept(this);
                    if (_isNull) return;
                    switch (item.Key) {
                        case Operator.LOGIC_AND:
                            result &= _logicalValue;
                            break;
                        case Operator.LOGIC_OR:
                            result |= _logicalValue;
                            break;
                    }
                }
                _logicalValue = result;
            }
        }

        public void Visit(ControlItem expression) {
            // The clause is evaluated unless clauses are ignored, and onlyClause forces it even
            // then. A null clause counts as false, and a false clause stops before the rule,
            // leaving RuleResult unchanged. With no clause, or an ignored one, the clause result
            // is true.
            if (expression.Clause != null && (_ignoreClause == false || _onlyClause == true)) {
                _isNull = false;
                expression.Clause.Accept(this);
                _clauseResult = !_isNull && _logicalValue;
                if (!_clauseResult) {
                    return;
                }
            }
            else {
                _clauseResult = true;
            }
            if (_onlyClause) {
                return;
            }
            _isNull = false;
            expression.Rule.Accept(this);
            // A null rule result counts as passed.
            _ruleResult = _isNull || _logicalValue;
        }

        public void Visit(StControl expression) {
            _isNull = false;
            // A false or null period condition skips the control entirely.
            if (expression.Period != null) {
                expression.Period.Accept(this);
                if (!_logicalValue || _isNull) return;
            }
            // Every row the plan's delegate yields is tagged with the current control before it is
            // added to the protocol.
            _protocol.AddRange(Tools.Tool.ForEach<ProtocolRow>(_control.Plan.Func(_context.Report, this), c => { c.Control = _control; }));
        }

        public void Visit(NullExpression expression) {
            _isNull = true;
        }

        public void Visit(SimpleCaseExpression expression) {
            _isNull = false;
            expression.Input.Accept(this);
            // The input is compared to each WHEN value by exact double equality, and the first
            // match evaluates its THEN and returns. A null input or no match falls through to
            // ELSE; with no ELSE the result is null.
            if (!_isNull) {
                double inputValue = _scalarValue;
                foreach (var caseEx in expression.SimpleWhens) {
                    _isNull = false;
                    caseEx.ScalarWhen.Accept(this);
                    if (!_isNull && inputValue == _scalarValue) {
                        caseEx.Then.Accept(this);
                        return;
                    }
                }
            }
            if (expression.Else != null) {
                _isNull = false;
                expression.Else.Accept(this);
            }
            else
                _isNull = true;
        }

        public void Visit(SearchedCaseExpression expression) {
            // The first condition that is true and not null selects its THEN. The logical value is
            // reset before each condition, so a stale true cannot select a branch.
            foreach (var caseEx in expression.SearchedWhens) {
                _isNull = false;
                _logicalValue = false;
                caseEx.SearchedWhen.Accept(this);
                if (!_isNull && _logicalValue) {
                    caseEx.Then.Accept(this);
                    return;
                }
            }
            if (expression.Else != null) {
                _isNull = false;
                expression.Else.Accept(this);
            }
            else
                _isNull = true;
        }

        #endregion

    }
}
