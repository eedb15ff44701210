/*
 * Compiles a parsed StControl into an executable plan: Analyze walks the tree as a visitor, then
 * builds a chain of LINQ delegates that reads report items, groups them and runs the calculator.
 * Each Visit pushes a fresh AddressVarianceInfo onto _varianceStack, visits the node's children,
 * and pops the variance into _map keyed by the node, so later steps can look up any node's
 * addresses, sections, lag and sum functions. An address is registered for every variance still on
 * the stack, so each ancestor collects all addresses beneath it. While a ControlItem's clause is
 * visited, _clauseParts collects its In, Between, Difference and DoubleDifference nodes, and
 * CheckTipf on comparisons sets Tipf, NeedSP and NeedSPU, which ControlItem combines into
 * MultyfOneusl. Analyze reads those flags to choose between a single rule pipeline and a rule
 * pipeline joined with a clause pipeline, stored in plan.Func.
 */
using System;
using System.Collections.Generic;
using System.Text;
using St.Controls.Expressions;
using St.Controls.Processor.Visitor;
using St.Controls.Rules;

namespace St.Controls.Processor
{
	using St.Controls.Processor.Tools;

	/// <summary>
	/// Keeps per-tree state in fields that Analyze does not reset (_map, _varianceStack), so each
	/// instance should analyze one tree; a node finished twice makes Dictionary.Add in
	/// LeaveVariance throw ArgumentException.
	/// </summary>
	public class Analyzer : IVisitor
	{
		/// <summary>
		/// Created fresh by Analyze from the form; collects addresses, explanations and the flags
		/// set during the visit, and is attached to the control only when analysis finishes without
		/// a caught exception.
		/// </summary>
		private ExecutionPlan _plan;

		private IContextBase _superContext;

		/// <summary>
		/// Finished variance for every visited node, keyed by node; filled in post-order, so a
		/// parent can read its children's entries right after visiting them.
		/// </summary>
		private readonly Dictionary<Expression, AddressVarianceInfo> _map = new Dictionary<Expression, AddressVarianceInfo>();

		/// <summary>
		/// Variances of the nodes currently open, innermost on top; an AddressExpression adds
		/// itself to all of them.
		/// </summary>
		private Stack<KeyValuePair<Expression, AddressVarianceInfo>> _varianceStack = new Stack<KeyValuePair<Expression, AddressVarianceInfo>>();

		/// <summary>
		/// Non-null only while a ControlItem's clause is visited; clause nodes append themselves in
		/// visit order, outer before inner, and Difference nodes use its presence as the signal
		/// that they belong to a clause.
		/// </summary>
		List<LogicalExpression> _clauseParts;

		/// <summary>
		/// Classifies a comparison from the first address on each side, sets mainVariance.Tipf, and
		/// returns whether the comparison varies over specifics: false when no specific position
		/// counts or when the first section has no specific columns. Sets _plan.Error and returns
		/// false if no SumType entry matches. A side with no addresses gets a null explanation and
		/// counts as spanning many rows and columns.
		/// </summary>
		private bool CheckTipf(AddressVarianceInfo mainVariance, ScalarExpression left, ScalarExpression right)
		{
			bool res = true;
			bool isConstant = false;

			AddressExplanation leftExplanation = null;
			AddressExplanation rightExplanation = null;
			AddressExplanation explanation = null;

			if (left is ConstantExpression)
			{
				isConstant = true;

				AddressVarianceInfo rightVariance = _map[right];
				// Only the first address of the side is used; -1 marks a side that contains no
				// address, leaving its explanation null.
				int rightIndex = rightVariance.Items.Count > 0 ? rightVariance.Items[0] : -1;

				explanation = rightIndex >= 0 ? _plan.Explanations[rightIndex] : null;
				rightExplanation = explanation;
			}
			else if (right is ConstantExpression)
			{
				isConstant = true;

				AddressVarianceInfo leftVariance = _map[left];
				int leftIndex = leftVariance.Items.Count > 0 ? leftVariance.Items[0] : -1;

				explanation = leftIndex >= 0 ? _plan.Explanations[leftIndex] : null;
				leftExplanation = explanation;
			}
			else if (!(left is ConstantExpression) && !(right is ConstantExpression))
			{
				AddressVarianceInfo leftVariance = _map[left];
				AddressVarianceInfo rightVariance = _map[right];

				int leftIndex = leftVariance.Items.Count > 0 ? leftVariance.Items[0] : -1;
				int rightIndex = rightVariance.Items.Count > 0 ? rightVariance.Items[0] : -1;

				leftExplanation = leftIndex >= 0 ? _plan.Explanations[leftIndex] : null;
				rightExplanation = rightIndex >= 0 ? _plan.Explanations[rightIndex] : null;
			}

			/* вычисление FormulaType. */
			string key = "";
			// Key is four letters: left rows, right rows, left columns, right columns, each N when
			// that explanation has exactly one, else C (also C for a missing explanation).
			// Example: left is one cell, right spans three rows of one column, giving NCNN.
			if (leftExplanation != null && leftExplanation.Rows.Count == 1) key += "N";
			else
				key += "C";
			if (rightExplanation != null && rightExplanation.Rows.Count == 1) key += "N";
			else
				key += "C";

			if (leftExplanation != null && leftExplanation.Columns.Count == 1) key += "N";
			else
				key += "C";
			if (rightExplanation != null && rightExplanation.Columns.Count == 1) key += "N";
			else
				key += "C";

			SumType st;
			// Entries with Sum 2 apply either way; 1 only to comparisons with a sum function as an
			// operand, 0 only to those without.
			if (mainVariance.Sum)
				st = SumType.List.Find(c => (c.Key == key) && (c.Sum == 1 || c.Sum == 2));
			else
				st = SumType.List.Find(c => (c.Key == key) && (c.Sum == 0 || c.Sum == 2));
			// No formula type exists for this shape: the plan is marked in error and the caller
			// gets false.
			if (st == null)
			{
				_plan.Error = true;
				return false;
			}
			mainVariance.Tipf = st.Tipf;

			// A summed side compared with a constant gets no per-row or per-column grouping.
			if (mainVariance.Sum)
			{
				if (left is ConstantExpression || right is ConstantExpression)
				{
					mainVariance.Tipf = FormulaType.None;
				}
			}


			/* вычисление NeedSPU . */
			int countsSPU = 0;
			if (!isConstant)
			{
				if (leftExplanation != null && rightExplanation != null)
				{
					// Walks specific positions present on both sides. Because && binds tighter
					// than ||, the Sum test applies only to the second alternative: a position
					// counts when both sides share the same non-null, non-single specific, or, in
					// a non-summed comparison, when they differ and both are non-null and
					// non-single. A ?. comparison on a null specific is false.
					for (int i = 0; i < Math.Min(leftExplanation.Specifics.Count, rightExplanation.Specifics.Count); i++)
					{
						if ((leftExplanation.Specifics[i] == rightExplanation.Specifics[i] && rightExplanation.Specifics[i] != null && rightExplanation.Specifics[i].IsSingleRef == false)
						   || (leftExplanation.Specifics[i] != rightExplanation.Specifics[i] && leftExplanation.Specifics[i]?.IsSingleRef == false &&
							   rightExplanation.Specifics[i]?.IsSingleRef == false) && (mainVariance.Sum == false))
							countsSPU++;
					}
				}
				if (countsSPU == 0) res = false;
			}
			else if (explanation != null)
			{
				// With a constant side only the address side's specifics are checked; a null
				// specific does not count.
				for (int i = 0; i < explanation.Specifics.Count; i++)
				{
					if (explanation.Specifics != null && explanation.Specifics[i]?.IsSingleRef == false)
						countsSPU++;
				}
				if (countsSPU == 0) res = false;// Warning
			}

			int maxSP = 0;

			// Uses the section of the first address gathered for the comparison; with no address
			// maxSP stays 0 and the result is false whatever the counts above gave.
			if (mainVariance.ListRazdel.Count > 0)
				maxSP = _plan.Form.GetSpecColumnCount(mainVariance.ListRazdel[0]);

			if (maxSP == 0) res = false;// Warning

			return res;

		}

		/// <summary>
		/// Must be paired with LeaveVariance once the node's children are visited.
		/// </summary>
		private void EnterVariance(Expression expression)
		{
			_varianceStack.Push(new KeyValuePair<Expression, AddressVarianceInfo>(expression, new AddressVarianceInfo(this)));
		}

		private AddressVarianceInfo LeaveVariance()
		{
			var pair = _varianceStack.Pop();
			// Dictionary.Add throws ArgumentException if the same node instance is finished twice.
			_map.Add(pair.Key, pair.Value);
			return pair.Value;
		}

		/// <summary>
		/// Throws InvalidOperationException from Peek when no node is open, which Analyze catches
		/// as corruption.
		/// </summary>
		private AddressVarianceInfo GetCurrentVariance()
		{
			return _varianceStack.Peek().Value;
		}

		/// <summary>
		/// Adds the address to the variance of every node on the stack, from the address itself up
		/// to the root.
		/// </summary>
		private void VarianceAdd(AddressExpression address)
		{
			foreach (var pair in _varianceStack)
			{
				AddAddress(pair.Value, address);
			}
		}
		private void AddAddress(AddressVarianceInfo variance, AddressExpression expression)
		{
			// The returned index also addresses _plan.Explanations, and Items stores it.
			int addressindex = _plan.Add(expression);
			variance.Items.Add(addressindex);
			var explanation = _plan.Explanations[addressindex];
			variance.ListRazdel.Add(explanation.Section);
			// SpecCount always follows the first recorded section, whatever later addresses add.
			// MaxLag keeps the largest lag seen, e.g. lags 0 and 1 give 1.
			if (variance.ListRazdel.Count > 0)
				variance.SpecCount = _plan.Form.GetSpecColumnCount(variance.ListRazdel[0]);
			variance.MaxLag = Math.Max(variance.MaxLag, expression.Lag);
		}

		/// <summary>
		/// Sections referenced anywhere in the tree, each once; order follows HashSet enumeration.
		/// </summary>
		private HashSet<long> GetFullSectionList()
		{
			HashSet<long> res = new HashSet<long>();
			foreach (var item in _map.Values)
			{
				res.AddRange(item.ListRazdel);
			}
			return res;
		}

		/// <summary>
		/// Pads specifics to maxSP with "0"; null counts as empty. Example: ["a"] with maxSP 3
		/// gives ["a","0","0"]. spec must not be longer than maxSP, or indexing res throws.
		/// </summary>
		private static string[] GetFullSpecifics(string[] spec, int maxSP)
		{
			var specLength = spec != null ? spec.Length : 0;

			string[] res = new string[maxSP];
			for (int i = 0; i < specLength; i++)
				res[i] = spec[i];
			for (int i = specLength; i < maxSP; i++)
				res[i] = "0";
			return res;
		}
		/// <summary>
		/// Every row and column cell of every referenced section as a zero-valued period-1 row with
		/// null Specifics; CreateSelect1 uses it when no section has specific columns. Example: a
		/// section with 2 rows and 3 columns yields 6 rows.
		/// </summary>
		IEnumerable<SourceRow> GetFormStruct()
		{
			List<SourceRow> result = new List<SourceRow>();
			var fullSectionList = GetFullSectionList();

			foreach (long section in fullSectionList)
				foreach (long row in _plan.Form.GetRows(section))
					foreach (long column in _plan.Form.GetColumns(section))
					{
						result.Add(new SourceRow
						{
							Section = section,
							Row = row,
							Column = column,
							Period = 1,
							Value = 0
						});
					}

			return result;
		}
		/// <summary>
		/// Visits the tree first, since the pipeline needs _map, the plan's addresses and the
		/// MultyfOneusl flag the visit sets, then builds the delegates and stores plan.Func. An
		/// InvalidOperationException or ArgumentOutOfRangeException marks the control corrupted and
		/// leaves expression.Plan unset; other exceptions propagate.
		/// </summary>
		public void Analyze(StControl expression, IFormInfo form, IContextBase superContext)
		{
			// Already corrupted controls are skipped without touching Plan.
			if (expression.IsCorrupted) return;

			try
			{
				_superContext = superContext;
				_plan = new ExecutionPlan(form);

				expression.Accept(this);

				bool createLag = false;

				// Previous-report rows are loaded when the first clause part, or the rule,
				// references a lagged address.
				if (_plan.ClauseParts != null)
					if (_plan.ClauseParts.Length > 0)
					{
						var clauseVariance = _map[_plan.ClauseParts[0]];
						if (clauseVariance.MaxLag > 0)
						{
							createLag = true;
						}
					}


				// The rule's variance drives grouping (Tipf), summing and the section filter; the
				// entry exists because ControlItem visits its Rule.
				var mainVariance = _map[expression.MainItem.Rule];

				var fullSectionList = GetFullSectionList();
				// ncol is the specific-column count of the section with the most specific columns,
				// so every row's Specifics is padded to one common length.
				long rowIndexMaxSpec = GetMaxSpec(fullSectionList);
				int ncol = _plan.Form.GetSpecColumnCount(rowIndexMaxSpec);
				var formStruct = GetFormStruct();

				// Left null, so no readable text is produced and every dsb branch below is
				// skipped.
				DelegateStringBuilder dsb = null;


				// Rule pipeline: read and filter source rows, group them into CalcRows, then
				// evaluate each group and keep failures. When MultyfOneusl is set the rule stage
				// ignores the clause (ignoreClause true), since the clause is then evaluated
				// separately and joined in.
				var select1 = DelegateGenerator.CreateSelect1(
					false,
					createLag || mainVariance.MaxLag > 0,
					formStruct,
					_plan,
					mainVariance,
					fullSectionList,
					ncol,
					dsb);


				var select2 = DelegateGenerator.CreateSelect2(false, _plan, mainVariance, select1, dsb);

				var select3 = DelegateGenerator.CreateSelect3(
					select2,
					_plan.MultyfOneusl,
					false,
					dsb);


				if (_plan.MultyfOneusl)
				{
					// Clause-only pipeline: CreateSelect1 reads every referenced section,
					// CreateSelect2 collapses everything into one group, and CreateSelect3 keeps
					// rows whose clause holds.
					var select21 = DelegateGenerator.CreateSelect1(
						true,
						createLag || mainVariance.MaxLag > 0,
						formStruct,
						_plan,
						mainVariance,
						fullSectionList,
						ncol,
						dsb);

					var select22 = DelegateGenerator.CreateSelect2(
						true,
						_plan,
						mainVariance,
						select21,
						dsb);

					var select23 = DelegateGenerator.CreateSelect3(
						select22,
						false,
						true,
						dsb);

					List<long> stGrs = new List<long>();

					// Rule rows are restricted to the rows or columns named by the rule's
					// addresses, matching how CreateSelect2 grouped them; for other Tipf values
					// stGrs stays empty and no restriction applies.
					Func<AddressExplanation, IList<long>> stGrPropGetter = null;
					if (mainVariance.Tipf == FormulaType.Columns)
					{
						stGrPropGetter = c => c.Columns;
					}
					else if (mainVariance.Tipf == FormulaType.Row)
					{
						stGrPropGetter = c => c.Rows;
					}

					if (stGrPropGetter != null)
						foreach (int item in mainVariance.Items)
						{
							stGrs.AddRange(stGrPropGetter(_plan.Explanations[item]));
						}

					_plan.Func = DelegateGenerator.FinalOtherSelect(select3, select23, stGrs, dsb);
				}
				else
				{
					_plan.Func = select3;
				}

				// Only reachable with a text builder; empty text for the final delegate means some
				// stage left no record.
				if (dsb != null)
				{
					var all = dsb[_plan.Func];
					if (string.IsNullOrEmpty(all))
						throw new Exception("nullRes");
				}

				// Plan is published only after every delegate was built.
				expression.Plan = _plan;
			}
			catch (InvalidOperationException)
			{
				expression.IsCorrupted = true;
			}
			catch (ArgumentOutOfRangeException)
			{
				expression.IsCorrupted = true;
			}
		}

		/// <summary>
		/// Returns the section with the most specific columns; the first section wins ties, and an
		/// empty sequence gives 0.
		/// </summary>
		long GetMaxSpec(IEnumerable<long> sections)
		{
			int maxSpec = 0;
			long maxSec = 0;
			bool first = true;

			foreach (long section in sections)
			{
				var indSpec = _plan.Form.GetSpecColumnCount(section);
				if (first || indSpec > maxSpec)
				{
					maxSec = section;
					maxSpec = indSpec;
				}
				first = false;
			}

			return maxSec;
		}

		#region IVisitor implementation

		public void Visit(MacroExpression expression)
		{
			EnterVariance(expression);
			LeaveVariance();
		}

		/// <summary>
		/// Operands only pass their addresses up into this node's variance; arithmetic nodes take
		/// no part in clause or Tipf decisions.
		/// </summary>
		public void Visit(BinaryExpression expression)
		{
			EnterVariance(expression);

			foreach (var el in expression.Items)
				el.Value.Accept(this);
			
			LeaveVariance();
		}

		/// <summary>
		/// In and Between register as clause parts but, unlike Difference nodes, do not run
		/// CheckTipf, so their Tipf stays as the new variance was created.
		/// </summary>
		public void Visit(InExpression expression)
		{
			EnterVariance(expression);

			if (_clauseParts != null) _clauseParts.Add(expression);
			expression.Main.Accept(this);
			foreach (var el in expression.List)
				el.Accept(this);

			LeaveVariance();
		}

		public void Visit(UnaryLogicalExpression expression)
		{
			EnterVariance(expression);
			expression.Inner.Accept(this);
			LeaveVariance();
		}

		public void Visit(ConstantExpression expression)
		{
			EnterVariance(expression);
			LeaveVariance();
		}

		public void Visit(BetweenExpression expression)
		{
			EnterVariance(expression);

			if (_clauseParts != null) _clauseParts.Add(expression);
			expression.Main.Accept(this);
			expression.Left.Accept(this);
			expression.Right.Accept(this);
			LeaveVariance();
		}


		public void Visit(UnaryExpression expression)
		{
			EnterVariance(expression);
			expression.Inner.Accept(this);
			LeaveVariance();
		}

		/// <summary>
		/// Left, Middle and Right are visited in that order. A sum function that is itself the Left
		/// or Right operand marks the comparison as Sum; a sum as Middle is only registered with
		/// AddReplaced.
		/// </summary>
		public void Visit(DoubleDifferenceExpression expression)
		{
			EnterVariance(expression);

			if (_clauseParts != null) _clauseParts.Add(expression);

			expression.Left.Accept(this);
			var leftvi = _map[expression.Left];
			if (leftvi.SumFunctions.Count > 0)
			{
				GetCurrentVariance().Sum = true;
				_plan.AddReplaced(leftvi.SumFunctions[0]);
			}
			expression.Middle.Accept(this);
			var middlevi = _map[expression.Middle];
			if (middlevi.SumFunctions.Count > 0)
			{
				_plan.AddReplaced(middlevi.SumFunctions[0]);
			}
			expression.Right.Accept(this);
			var rightvi = _map[expression.Right];
			if (rightvi.SumFunctions.Count > 0)
			{
				GetCurrentVariance().Sum = true;
				_plan.AddReplaced(rightvi.SumFunctions[0]);
				if (rightvi.SumFunctions.Count > 1) _plan.AddReplaced(rightvi.SumFunctions[1]);
			}

			var vi = LeaveVariance();

			// Tipf checks run only inside a clause; NeedSPU is taken only when this node is the
			// single clause part collected so far, that is the first one, with none registered
			// beneath it.
			if (_clauseParts != null)
			{
				bool needSP = CheckTipf(vi, expression.Left, expression.Right);
				if (_clauseParts != null)
					if (_clauseParts.Count == 1)
						_plan.NeedSPU = needSP;
			}
		}

		/// <summary>
		/// Two-operand form of the double difference: a sum on either side sets Sum, and CheckTipf
		/// runs only inside a clause.
		/// </summary>
		public void Visit(DifferenceExpression expression)
		{
			EnterVariance(expression);

			if (_clauseParts != null) _clauseParts.Add(expression);

			expression.Left.Accept(this);
			var leftvi = _map[expression.Left];
			if (leftvi.SumFunctions.Count > 0)
			{
				GetCurrentVariance().Sum = true;
			   _plan.AddReplaced(leftvi.SumFunctions[0]);
			}

			expression.Right.Accept(this);
			var rightvi = _map[expression.Right];
			if (rightvi.SumFunctions.Count > 0)
			{
				GetCurrentVariance().Sum = true;
				_plan.AddReplaced(rightvi.SumFunctions[0]);
				if (rightvi.SumFunctions.Count > 1) _plan.AddReplaced(rightvi.SumFunctions[1]);
			}

			AddressVarianceInfo vi = LeaveVariance();
			if (_clauseParts != null)
			{
				bool needSP = CheckTipf(vi, expression.Left, expression.Right);
				if (_clauseParts != null)
					if (_clauseParts.Count == 1)
						_plan.NeedSPU = needSP;
			}
		}

		/// <summary>
		/// A rule always runs CheckTipf, and its result overwrites NeedSP; with several rules in
		/// one tree the last visited decides.
		/// </summary>
		public void Visit(SingleRule expression)
		{
			EnterVariance(expression);
			expression.Left.Accept(this);
			var leftvi = _map[expression.Left];
			if (leftvi.SumFunctions.Count > 0)
			{
				GetCurrentVariance().Sum = true;
				_plan.AddReplaced(leftvi.SumFunctions[0]);
			}

			expression.Right.Accept(this);
			var rightvi = _map[expression.Right];
			if (rightvi.SumFunctions.Count > 0)
			{
				GetCurrentVariance().Sum = true;
				_plan.AddReplaced(rightvi.SumFunctions[0]);
				if (rightvi.SumFunctions.Count > 1) _plan.AddReplaced(rightvi.SumFunctions[1]);
			}
			AddressVarianceInfo vi = LeaveVariance();
			_plan.NeedSP = CheckTipf(vi, expression.Left, expression.Right);
		}

		/// <summary>
		/// Children are visited Left, Right, Middle, but the Tipf check compares Left with Middle;
		/// a sum in Middle is registered without setting Sum.
		/// </summary>
		public void Visit(DoubleRule expression)
		{
			EnterVariance(expression);
			
			expression.Left.Accept(this);
			var leftvi = _map[expression.Left];
			if (leftvi.SumFunctions.Count > 0)
			{
				GetCurrentVariance().Sum = true;
				_plan.AddReplaced(leftvi.SumFunctions[0]);
			}

			expression.Right.Accept(this);
			var rightvi = _map[expression.Right];
			if (rightvi.SumFunctions.Count > 0)
			{
				GetCurrentVariance().Sum = true;
				_plan.AddReplaced(rightvi.SumFunctions[0]);
				if (rightvi.SumFunctions.Count > 1) _plan.AddReplaced(rightvi.SumFunctions[1]);
			}

			expression.Middle.Accept(this);
			var midvi = _map[expression.Middle];
			if (midvi.SumFunctions.Count > 0)
			{
				_plan.AddReplaced(midvi.SumFunctions[0]);
			}

			var vi = LeaveVariance();

			_plan.NeedSP = CheckTipf(vi, expression.Left, expression.Middle);
		}

		public void Visit(FunctionExpression expression)
		{
			EnterVariance(expression);

			// A function named exactly "sum" records itself in its own variance, where the
			// enclosing comparison looks for it; other functions only pass their arguments'
			// addresses up.
			if (expression.Name == "sum") GetCurrentVariance().SumFunctions.Add(expression);

			if (expression.Arguments != null)
				foreach (var el in expression.Arguments)
					el.Accept(this);

			LeaveVariance();
		}

		public void Visit(AddressExpression expression)
		{
			EnterVariance(expression);

			// Runs while the address's own variance is on the stack, so its own map entry holds
			// the address too.
			VarianceAdd(expression);

			LeaveVariance();
		}

		public void Visit(BinaryLogicalExpression expression)
		{
			EnterVariance(expression);
			foreach (var el in expression.Items)
				el.Value.Accept(this);

			LeaveVariance();
		}
		/// <summary>
		/// Visits the clause with _clauseParts active, then the rule with it cleared, so rule
		/// comparisons never register as clause parts. Afterwards MultyfOneusl records whether
		/// clause and rule must be evaluated separately and joined.
		/// </summary>
		public void Visit(ControlItem expression)
		{
			EnterVariance(expression);

			if (expression.Clause != null)
			{
				_clauseParts = new List<LogicalExpression>();
				expression.Clause.Accept(this);
				_plan.ClauseParts = _clauseParts.ToArray();
				_clauseParts = null;
			}

			expression.Rule.Accept(this);

			LeaveVariance();

			if (_plan.ClauseParts != null)
				if (_plan.ClauseParts.Length > 0)
				{
					var ruleVariance = _map[expression.Rule];
					var clauseVariance = _map[_plan.ClauseParts[0]];

					// Compares the rule's Tipf with the first clause part's. Without NeedSP, a
					// grouped rule with an ungrouped clause sets the flag; with NeedSP the same
					// holds, and also when both are ungrouped and NeedSPU is false.
					if (_plan.NeedSP == false)
					{
						if (ruleVariance.Tipf != FormulaType.None && clauseVariance.Tipf == FormulaType.None)
                            _plan.MultyfOneusl = true;
					}
					else
						if (ruleVariance.Tipf != FormulaType.None && clauseVariance.Tipf == FormulaType.None || ruleVariance.Tipf == FormulaType.None && clauseVariance.Tipf == FormulaType.None && _plan.NeedSPU == false)
							_plan.MultyfOneusl = true;

				}
		}


		/// <summary>
		/// Only MainItem is visited; Analyze relies on the rule entry this visit creates.
		/// </summary>
		public void Visit(StControl expression)
		{
			EnterVariance(expression);
			expression.MainItem.Accept(this);
			LeaveVariance();
		}
		public void Visit(NullExpression expression)
		{

			EnterVariance(expression);

			LeaveVariance();
		}
		/// <summary>
		/// Input, each when/then pair and Else are all visited so their addresses reach the
		/// enclosing variance; Else must not be null.
		/// </summary>
		public void Visit(SimpleCaseExpression expression)
		{
			EnterVariance(expression);
			expression.Input.Accept(this);
			foreach (var el in expression.SimpleWhens)
			{
				el.ScalarWhen.Accept(this);
				el.Then.Accept(this);
			}
			expression.Else.Accept(this);
			LeaveVariance();
		}
		public void Visit(SearchedCaseExpression expression)
		{
			EnterVariance(expression);
			foreach (var el in expression.SearchedWhens)
			{
				el.SearchedWhen.Accept(this);
				el.Then.Accept(this);
			}
			expression.Else.Accept(this);
			LeaveVariance();
		}

		#endregion

		/// <summary>
		/// One report cell fed into the pipeline; Period is 1 for the current report and 2 for the
		/// previous one.
		/// </summary>
		class SourceRow
		{
			public int Period { get; set; }

			public long Section { get; set; }

			public long Row { get; set; }

			public long Column { get; set; }

			public string[] Specifics { get; set; }

			public double Value { get; set; }
		}

		/// <summary>
		/// Per-group sums indexed like plan.Addresses, handed to Calculator.Calculate.
		/// </summary>
		class CalcRow
		{
			double[] _values;

			public CalcRow(int addressCount)
			{
				_values = new double[addressCount];
			}

			public double[] Values { get { return _values; } }

			public string[] Specifics { get; set; }

			public long StGr { get; set; }

			public FormulaType Tipf { get; set; }
		}

		/// <summary>
		/// Grouping and join key. Equality compares StGr only when this key's UseStGr is set, then
		/// Specifics element by element; two null Specifics are equal.
		/// </summary>
		class GroupKey
		{
			int? _hash = default(int?);

			public string[] Specifics { get; set; }

			public long StGr { get; set; }

			public bool UseStGr { get; set; }

			public override bool Equals(object obj)
			{
				var second = obj as GroupKey;
				if (second == null) return false;

				if (UseStGr)
				{
					if (StGr != second.StGr) return false;
				}

				if (Specifics == null && second.Specifics == null) return true;
				if (Specifics == null || second.Specifics == null) return false;
				if (Specifics.Length != second.Specifics.Length) return false;
				for (int i = 0; i < Specifics.Length; i++)
				{
					if (Specifics[i] != second.Specifics[i]) return false;
				}

				return true;
			}

			public override int GetHashCode()
			{
				// The hash is computed once and cached, so properties must be set before the key
				// is hashed; XOR makes it ignore specific order, while Equals still compares in
				// order.
				if (_hash == null)
				{
					var res = UseStGr.GetHashCode();
					if (UseStGr)
						res ^= StGr.GetHashCode();

					if (Specifics != null)
					{
						foreach (string sp in Specifics)
						{
							res ^= sp.GetHashCode();
						}
					}

					_hash = res;
				}
				return _hash.Value;
			}
		}

		/// <summary>
		/// Maps each generated delegate to readable text; a delegate with no entry reads as an
		/// empty string, so compositions can format missing parts without checks.
		/// </summary>
		class DelegateStringBuilder
		{
			readonly Dictionary<Delegate, string> _cache = new Dictionary<Delegate, string>();

			public string this[Delegate key]
			{
				get
				{
					if (_cache.ContainsKey(key)) return _cache[key];
					else return "";
				}
				set { _cache[key] = value; }
			}
		}

		static class DelegateGenerator
		{
			/// <summary>
			/// A row matches when its section agrees, its row and column are listed, and each
			/// specific position present on both sides is accepted; a null Specifics on either side
			/// skips the specific test.
			/// </summary>
			static bool CheckSourceRow(SourceRow row, AddressExplanation explanation)
			{
				if (row.Section != explanation.Section) return false;
				if (explanation.Rows.Contains(row.Row) == false) return false;
				if (explanation.Columns.Contains(row.Column) == false) return false;
				if (explanation.Specifics != null && row.Specifics != null)
					for (int i = 0; i < Math.Min(explanation.Specifics.Count, row.Specifics.Length); i++)
					{
						if (explanation.Specifics[i].IsAccept(row.Specifics[i]) == false) return false;
					}
				return true;
			}

			/// <summary>
			/// True when any explanation matches; an empty list matches nothing.
			/// </summary>
			static bool CheckSourceRow(SourceRow row, IEnumerable<AddressExplanation> explanations)
			{
				foreach (var explanation in explanations)
				{
					if (CheckSourceRow(row, explanation))
						return true;
				}

				return false;
			}

			#region Collect analyser
			/// <summary>
			/// Returns a delegate that reads one report and yields the SourceRows relevant to the
			/// plan. forUsl makes every referenced section count, as the clause pipeline needs;
			/// otherwise, when MultyfOneusl is set, only the rule's sections are read.
			/// </summary>
			public static Func<IReportInfo, IEnumerable<SourceRow>> CreateSelect1(
				bool forUsl,
				bool useOldPeriod,
				IEnumerable<SourceRow> form,
				ExecutionPlan plan,
				AddressVarianceInfo mainVariance,
				IEnumerable<long> fullListSection,
				int maxSP,
				DelegateStringBuilder dsb)
			{
				Func<IReportInfo, IEnumerable<SourceRow>> resFun;

				bool specifics = false;
				List<Func<IReportInfo, IEnumerable<SourceRow>>> selectors = new List<Func<IReportInfo, IEnumerable<SourceRow>>>();
				foreach (long section in fullListSection)
				{
					int specCount = plan.Form.GetSpecColumnCount(section);
					// Tracks whether any section has specific columns, including sections skipped
					// below.
					if (specCount > 0)
						specifics = true;

					if (plan.MultyfOneusl == false || mainVariance.ListRazdel.Contains(section) || forUsl)
					{
                        // Copied into a local so each lambda keeps its own section.
                        long localSection = section;

					    AddressExplanation[] explanations = plan.Explanations
					           .Where(c => c.Section == localSection)
					           .ToArray();

					    // Specifics are padded to maxSP before filtering, and only this section's
					    // explanations decide which items pass.
					    Func<IReportInfo, IEnumerable<SourceRow>> selectorTemplate =
					        report => report
					                          .GetReportItems(localSection)
					                          .Select(c => new SourceRow
					                          {
					                              Period = 1,
					                              Section = c.Section,
					                              Row = c.Row,
					                              Column = c.Column,
					                              Value = c.Value,
					                              Specifics = GetFullSpecifics(c.Specifics, maxSP)
					                          }).Where(c => CheckSourceRow(c, explanations));

						if (dsb != null)
						{
							string explanationsStr = explanations.ToString(",");
							dsb[selectorTemplate] =
							string.Format("report.GetReportItems({0}) \r\n\t.Select(c => new SourceRow {{ \r\n\t\t\tPeriod = 1,\r\n\t\t\tSection = c.Section, \r\n\t\t\tRow = c.Row, \r\n\t\t\tColumn = c.Column, \r\n\t\t\tValue = c.Value, \r\n\t\t\tSpecifics = GetFullSpecifics(c.Specifics, {1})\t}}) \r\n \t.Where(c => CheckSourceRow(c, [{2}]))"
								, localSection, maxSP, explanationsStr);
						}

					    selectors.Add(selectorTemplate);
					}
				}

				// Without specific columns, the zero-valued form cells matching any explanation
				// are added to the union, so addressed cells yield rows even where the report has
				// no item.
				if (!specifics)
				{
					Func<IReportInfo, IEnumerable<SourceRow>> formSelector = report => form.Where(c => CheckSourceRow(c, plan.Explanations));

					if (dsb != null)
						dsb[formSelector] = string.Format("form.Where(c => CheckSourceRow(c, [{0}]))", plan.Explanations.ToString(","));
					selectors.Add(formSelector);

				}

				// Evaluated lazily per report: each call reruns every selector.
				resFun = report => Tool.Union(selectors.Select(c => c(report)));

				if (dsb != null)
				{
					StringBuilder unionStr = new StringBuilder();
					for (int i = 0; i < selectors.Count; i++)
					{
						if (i != 0) unionStr.Append("\r\n.Union(\r\n");
						unionStr.Append(dsb[selectors[i]]);
						if (i != 0) unionStr.Append(")");
					}
					dsb[resFun] = unionStr.ToString();
				}

				// With lags, the previous report's rows are added with Period 2, which
				// CreateSelect2 matches to addresses of lag 1; with no previous report only
				// current rows are returned.
				if (useOldPeriod)
				{
				    Func<IReportInfo, IEnumerable<SourceRow>> localSql = resFun;

				    Func<IReportInfo, IEnumerable<SourceRow>> previtems =
					           report =>
					           localSql(report).ForEach(c => c.Period = 2);

					if (dsb != null)
					{
						dsb[previtems] = string.Format("{0}.ForEach(c => c.Period = 2)", dsb[localSql]);
					}

					resFun = report =>
					{
						var prev = report.GetPreviousReport();
						if (prev == null)
							return localSql(report);
						else
							return Tool.Union(new IEnumerable<SourceRow>[] { localSql(report), previtems(prev) });
					};
					if (dsb != null)
					{
						dsb[resFun] = string.Format(
							"if (report.GetPreviousReport() == null) {{ \r\n\treturn ({0}); \r\n}} else {{ \r\n\treturn {0}.Union({1}[report.GetPreviousReport()]); \r\n}}"
							, dsb[localSql], dsb[previtems]);
					}
				}

				return resFun;
			}
			#endregion

			#region Make analyser
			/// <summary>
			/// Groups source rows into CalcRows and sums each address's matching values. Grouping
			/// follows Tipf: per row for Row, per column for Columns, otherwise one group for
			/// everything; forClause always uses one group. Specifics in the key are always null
			/// here.
			/// </summary>
			public static Func<IReportInfo, IEnumerable<CalcRow>> CreateSelect2(
				bool forClause,
				ExecutionPlan plan,
				AddressVarianceInfo mainVariance,
				Func<IReportInfo, IEnumerable<SourceRow>> source,
				DelegateStringBuilder dsb)
			{
				Func<SourceRow, GroupKey> keySelector;
				string keySelectorStr;
				FormulaType tip = forClause ? FormulaType.None : mainVariance.Tipf;

				switch (tip)
				{
					case FormulaType.Row:
						keySelector = c => new GroupKey { Specifics = null, StGr = c.Row, UseStGr = true };
						keySelectorStr = "c => new GroupKey { Specifics = null, StGr = c.Row, UseStGr = true }";
						break;
					case FormulaType.Columns:
						keySelector = c => new GroupKey { Specifics = null, StGr = c.Column, UseStGr = true };
						keySelectorStr = "c => new GroupKey { Specifics = null, StGr = c.Column, UseStGr = true }";
						break;
					default:
						keySelector = c => new GroupKey { Specifics = null, UseStGr = false };
						keySelectorStr = "c => new GroupKey { Specifics = null, UseStGr = false }";
						break;
				}

				if (dsb != null)
				{
					dsb[keySelector] = keySelectorStr;
				}

				var tipf = mainVariance.Tipf;
				// Index i refers to the same address in plan.Addresses and plan.Explanations.
				int addressCount = plan.Addresses.Count;

				Func<IGrouping<GroupKey, SourceRow>, CalcRow> selector = selectorSource =>
				{
					CalcRow res = new CalcRow(addressCount)
					{
						Tipf = tipf,
						StGr = selectorSource.Key.StGr,
						Specifics = selectorSource.Key.Specifics,
					};

					foreach (SourceRow sourceItem in selectorSource)
					{
						// A row adds to address i when it matches that address's explanation and
						// its period fits the lag: Period 1 for lag 0, Period 2 for lag 1.
						// Example: a row of value 5 matching two addresses adds 5 to both.
						for (int i = 0; i < addressCount; i++)
							if (CheckSourceRow(sourceItem, plan.Explanations[i])
								&& (sourceItem.Period - 1) == plan.Addresses[i].Lag)
							{
								res.Values[i] += sourceItem.Value;
							}
					}

					return res;
				};

				if (dsb != null)
				{
					string str = string.Format(@"delegate(IGrouping<GroupKey, SourceRow> selectorSource) {{ 
	var explanations=new []{{{2}}}; 
	var res = new CalcRow({0}) {{ Tipf = {1}, StGr = selectorSource.Key.StGr, Specifics = selectorSource.Key.Specifics }}; 
	foreach (var sourceItem in selectorSource) {{ 
		for (var i = 0; i < {0}; i++) {{ 
			if (CheckSourceRow(sourceItem, explanations[i]) && sourceItem.Period - 1 == plan.Addresses[i].Lag) {{ 
				res.Values[i] += sourceItem.Value; 
 			}} 
		}} 
	}} 
	return res; 
}};"
						, addressCount, tipf, plan.Explanations.ToString(", "));
					dsb[selector] = str;
				}
				Func<IReportInfo, IEnumerable<CalcRow>> resSql = report => source(report)
					.GroupBy(keySelector)
					.Select(selector);

				if (dsb != null)
				{
					dsb[resSql] = string.Format(@"	{0}.GroupBy({1})
		.Select({2})", dsb[source], dsb[keySelector], dsb[selector]);
				}

				return resSql;
			}

			/// <summary>
			/// Evaluates each CalcRow with the shared Calculator and filters: normally rows whose
			/// clause holds (or is ignored) and whose rule fails; with onlyClause, every row whose
			/// clause holds.
			/// </summary>
			public static Func<IReportInfo, Calculator, IEnumerable<ProtocolRow>> CreateSelect3(
				Func<IReportInfo, IEnumerable<CalcRow>> source,
				bool ignoreClause,
				bool onlyClause,
				DelegateStringBuilder dsb)
			{
				// Results are read straight after Calculate, before the next row reuses the same
				// Calculator.
				Func<CalcRow, Calculator, ProtocolRow> selector = (sourceItem, calc) =>
				{
					calc.Calculate(sourceItem.Values, ignoreClause, onlyClause);
					return new ProtocolRow
					{
						Specifics = sourceItem.Specifics,
						StGr = sourceItem.StGr,
						Tipf = sourceItem.Tipf,
						Left = calc.Left,
						Right = calc.Right,
						ClauseRes = calc.ClauseResult,
						RuleRes = calc.RuleResult,
					};
				};

				if (dsb != null)
					dsb[selector] = string.Format(@"delegate(CalcRow sourceItem, Calculator calc) {{ 
	calc.Calculate(sourceItem.Values, {0}, {1}); 
	return new ProtocolRow {{ Specifics = sourceItem.Specifics, StGr = sourceItem.StGr, Tipf = sourceItem.Tipf, Left = calc.Left, Right = calc.Right, ClauseRes = calc.ClauseResult, RuleRes = calc.RuleResult }}; 
}}", ignoreClause, onlyClause);

				// Example: ignoreClause false and onlyClause false keep ClauseRes true with
				// RuleRes false; ignoreClause true keeps every rule failure.
				Func<IReportInfo, Calculator, IEnumerable<ProtocolRow>> resSql = (report, calc) => source(report)
					.Select(c => selector(c, calc))
					.Where(c => (ignoreClause || c.ClauseRes) && (c.RuleRes == false || onlyClause != false));

				if (dsb != null)
					dsb[resSql] = string.Format(@"{0}.Select(c => {1}) 
	.Where(c => ({2} || c.ClauseRes) && (!c.RuleRes || {3}))",
				dsb[source], dsb[selector], ignoreClause, onlyClause);

				return resSql;
			}

			/// <summary>
			/// Keeps rule rows that share Specifics with a clause row whose clause holds and, when
			/// stGrs is not empty, whose StGr is listed. Join returns a rule row once per matching
			/// clause row.
			/// </summary>
			public static Func<IReportInfo, Calculator, IEnumerable<ProtocolRow>> FinalOtherSelect(
				Func<IReportInfo, Calculator, IEnumerable<ProtocolRow>> sourceRule,
				Func<IReportInfo, Calculator, IEnumerable<ProtocolRow>> sourceClause,
				List<long> stGrs,
				DelegateStringBuilder dsb)
			{
				Func<IReportInfo, Calculator, IEnumerable<ProtocolRow>> resSql;

				// Keys ignore StGr; since CreateSelect2 leaves Specifics null, every rule row
				// matches every clause row that passed.
				Func<ProtocolRow, GroupKey> addKeySelector = c => new GroupKey
				{
					Specifics = c.Specifics,
					UseStGr = false
				};

				if (dsb != null)
				{
					dsb[addKeySelector] = "c => new GroupKey { Specifics = c.Specifics, UseStGr = false }";
				}

				Func<ProtocolRow, bool> filter;
				if (stGrs.Count > 0)
				{
				    filter = c => stGrs.Contains(c.StGr);
				}
				else
					filter = c => true;

				if (dsb != null)
				{
					string param = stGrs.Count > 0 ? string.Format("c.ClauseRes && c.StGr in [{0}]", stGrs.ToString(",")) : "c.ClauseRes";
					dsb[filter] = param;
				}

				resSql = (report, calc) =>
					sourceRule(report, calc)
					.Join(
						sourceClause(report, calc).Where(c => c.ClauseRes)
						, addKeySelector
						, addKeySelector
						, (rule, clause) => rule)
					.Where(filter);

				if (dsb != null)
				{
					dsb[resSql] = string.Format(
						@"{0}.Join({1}.Where(c.ClauseRes), 
	{2}, 
	{2}, 
	(rule, clause) => rule)
 .Where({3})",
						dsb[sourceRule],
						dsb[sourceClause],
						dsb[addKeySelector],
						dsb[filter]);
				}

				return resSql;
			}
			#endregion
		}
	}
}
