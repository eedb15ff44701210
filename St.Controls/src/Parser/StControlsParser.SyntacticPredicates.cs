/*
 * Tries, without consuming input, whether the tokens ahead form a chained comparison (expression,
 * operator, expression, operator, expression), a single comparison, an IN test or a BETWEEN test.
 * Each fragment method runs its rule calls in order and stops at the first failure. Each public
 * predicate wraps its fragment: it raises the backtracking depth, marks the input, runs the
 * fragment, reads state.failed, then rewinds and restores the state. InitializeCyclicDFAs builds
 * the decision predictors that the parser consults.
 */
using System;
using Antlr.Runtime;
namespace St.Controls.Parser {
public partial class StControlsParser : Antlr.Runtime.Parser {
	/// <summary>
	/// Each PushFollow is paired with the decrement after the call, so the follow stack returns to
	/// its prior depth. The check after each call stops at the first rule that failed, because
	/// under backtracking a failed rule sets state.failed instead of throwing.
	/// </summary>
	public void synpred42_StControls_fragment() {
		PushFollow(FOLLOW_scalar_expression_in_synpred42_StControls1180);
		scalar_expression();
		state._fsp--;
		if (state.failed) return;
		PushFollow(FOLLOW_comparison_operator_in_synpred42_StControls1186);
		comparison_operator();
		state._fsp--;
		if (state.failed) return;
		PushFollow(FOLLOW_scalar_expression_in_synpred42_StControls1192);
		scalar_expression();
		state._fsp--;
		if (state.failed) return;
		PushFollow(FOLLOW_comparison_operator_in_synpred42_StControls1198);
		comparison_operator();
		state._fsp--;
		if (state.failed) return;
		PushFollow(FOLLOW_scalar_expression_in_synpred42_StControls1204);
		scalar_expression();
		state._fsp--;
		if (state.failed) return;
	}
	/// <summary>
	/// Matches expression, operator, expression, which is also the first three steps of synpred42's
	/// sequence, so a true result here does not rule out a chained comparison such as a &lt; b &lt;
	/// c.
	/// </summary>
	public void synpred43_StControls_fragment() {
		PushFollow(FOLLOW_scalar_expression_in_synpred43_StControls1215);
		scalar_expression();
		state._fsp--;
		if (state.failed) return;
		PushFollow(FOLLOW_comparison_operator_in_synpred43_StControls1218);
		comparison_operator();
		state._fsp--;
		if (state.failed) return;
		PushFollow(FOLLOW_scalar_expression_in_synpred43_StControls1223);
		scalar_expression();
		state._fsp--;
		if (state.failed) return;
	}
	/// <summary>
	/// A true result means a whole BETWEEN test parses from the current token.
	/// </summary>
	public void synpred44_StControls_fragment() {
		PushFollow(FOLLOW_logical_in_in_synpred44_StControls1231);
		logical_in();
		state._fsp--;
		if (state.failed) return;
	}
	public void synpred45_StControls_fragment() {
		PushFollow(FOLLOW_logical_between_in_synpred45_StControls1238);
		logical_between();
		state._fsp--;
		if (state.failed) return;
	}
	/// <summary>
	/// Same five-step sequence as synpred42, but it uses its own follow sets.
	/// </summary>
	public void synpred53_StControls_fragment() {
		PushFollow(FOLLOW_scalar_expression_in_synpred53_StControls1537);
		scalar_expression();
		state._fsp--;
		if (state.failed) return;
		PushFollow(FOLLOW_comparison_operator_in_synpred53_StControls1541);
		comparison_operator();
		state._fsp--;
		if (state.failed) return;
		PushFollow(FOLLOW_scalar_expression_in_synpred53_StControls1545);
		scalar_expression();
		state._fsp--;
		if (state.failed) return;
		PushFollow(FOLLOW_comparison_operator_in_synpred53_StControls1549);
		comparison_operator();
		state._fsp--;
		if (state.failed) return;
		PushFollow(FOLLOW_scalar_expression_in_synpred53_StControls1553);
		scalar_expression();
		state._fsp--;
		if (state.failed) return;
	}

	// $ANTLR start synpred53_StControls
	public bool synpred53_StControls() {
		// The depth is a counter rather than a flag, so predicates nested inside the fragment's
		// rules each raise and restore it in turn.
		state.backtracking++;
		// Marks the position so that everything the fragment consumes can be undone afterwards.
		int start = input.Mark();
		try {
			synpred53_StControls_fragment(); // can never throw exception
		}
		catch (RecognitionException re) {
			// Only logs the exception; success is still taken from state.failed below.
			Console.Error.WriteLine("impossible: "+re);
		}
		// Read before failed is cleared below. For input a < b this is false, because the second
		// operator is missing.
		bool success = !state.failed;
		input.Rewind(start);
		state.backtracking--;
		// Clearing the flag keeps a failed trial from making the caller's own parse look failed.
		state.failed = false;
		return success;
	}
	// $ANTLR end synpred53_StControls

	// $ANTLR start synpred45_StControls
	public bool synpred45_StControls() {
		state.backtracking++;
		int start = input.Mark();
		try {
			synpred45_StControls_fragment(); // can never throw exception
		}
		catch (RecognitionException re) {
			Console.Error.WriteLine("impossible: "+re);
		}
		bool success = !state.failed;
		input.Rewind(start);
		state.backtracking--;
		state.failed = false;
		return success;
	}
	// $ANTLR end synpred45_StControls
	// $ANTLR start synpred44_StControls
	public bool synpred44_StControls() {
		// A true result means a whole IN test parses from the current token.
		state.backtracking++;
		int start = input.Mark();
		try {
			synpred44_StControls_fragment(); // can never throw exception
		}
		catch (RecognitionException re) {
			Console.Error.WriteLine("impossible: "+re);
		}
		bool success = !state.failed;
		input.Rewind(start);
		state.backtracking--;
		state.failed = false;
		return success;
	}
	// $ANTLR end synpred44_StControls
	// $ANTLR start synpred43_StControls
	public bool synpred43_StControls() {
		state.backtracking++;
		int start = input.Mark();
		try {
			synpred43_StControls_fragment(); // can never throw exception
		}
		catch (RecognitionException re) {
			Console.Error.WriteLine("impossible: "+re);
		}
		bool success = !state.failed;
		input.Rewind(start);
		state.backtracking--;
		state.failed = false;
		return success;
	}
	// $ANTLR end synpred43_StControls

	// $ANTLR start synpred42_StControls
	public bool synpred42_StControls() {
		// Like the other wrappers, this leaves the input where it was, so a caller can test
		// synpred42 and then synpred43 on the same tokens.
		state.backtracking++;
		int start = input.Mark();
		try {
			synpred42_StControls_fragment(); // can never throw exception
		}
		catch (RecognitionException re) {
			Console.Error.WriteLine("impossible: "+re);
		}
		bool success = !state.failed;
		input.Rewind(start);
		state.backtracking--;
		state.failed = false;
		return success;
	}
	// $ANTLR end synpred42_StControls

	private void InitializeCyclicDFAs()
	{
    	this.dfa14 = new DFA14(this);
    	this.dfa16 = new DFA16(this);
    	this.dfa19 = new DFA19(this);
    	this.dfa25 = new DFA25(this);
    	this.dfa27 = new DFA27(this);
    	this.dfa28 = new DFA28(this);
    	this.dfa31 = new DFA31(this);
    	this.dfa32 = new DFA32(this);
    	this.dfa33 = new DFA33(this);
    	this.dfa35 = new DFA35(this);
	}

}
}
