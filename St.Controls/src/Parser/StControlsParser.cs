/*
 * Parses control expressions with a backtracking recursive-descent parser over a token stream. The
 * grammar covers conditions joined by OR, AND and NOT; single and chained comparisons; IN and
 * BETWEEN tests; arithmetic with unary signs; CASE expressions; function calls; macros; and
 * bracketed addresses. The token codes, decision predictors and follow sets declared here are what
 * the class's rule methods consult while parsing. Each predictor looks at upcoming tokens and
 * returns an alternative number, except DFA27 and DFA35, which run trial parses through the
 * syntactic predicates. Errors are counted rather than printed, so a caller checks CountErrors
 * once parsing is done.
 */
namespace  St.Controls.Parser 
{
using Antlr.Runtime;
using Antlr.Runtime.Collections;
using Hashtable = System.Collections.Hashtable;

public partial class StControlsParser : Parser
{
    /// <summary>
    /// Token type codes. Each must equal the code the lexer gives the same token, and each code is
    /// also that token's bit index in the follow sets below. Renumbering one here without the lexer
    /// would make every comparison and follow set that uses it silently wrong.
    /// </summary>
    public const int T__29 = 29;
    public const int T__28 = 28;
    public const int T__27 = 27;
    public const int T__26 = 26;
    public const int T__25 = 25;
    public const int T__24 = 24;
    public const int T__23 = 23;
    public const int T__22 = 22;
    public const int T__21 = 21;
    public const int T__20 = 20;
    public const int CASE = 9;
    public const int FLOAT = 15;
    public const int NOT = 8;
    public const int AND = 4;
    /// <summary>
    /// LA returns this value at the end of input. None of the predictors below test for it, so at
    /// the end each falls to its default branch. For example, DFA31 returns 2 and the sum ends.
    /// </summary>
    public const int EOF = -1;
    public const int T__19 = 19;
    public const int IN = 7;
    public const int THEN = 11;
    public const int IDENTIFIER = 16;
    public const int T__42 = 42;
    public const int T__43 = 43;
    public const int T__40 = 40;
    public const int T__41 = 41;
    public const int ELSE = 12;
    public const int SPEC = 17;
    public const int NUM = 14;
    public const int T__30 = 30;
    public const int T__31 = 31;
    public const int T__32 = 32;
    public const int T__33 = 33;
    public const int WS = 18;
    public const int T__34 = 34;
    public const int T__35 = 35;
    public const int T__36 = 36;
    public const int T__37 = 37;
    public const int T__38 = 38;
    public const int T__39 = 39;
    public const int WHEN = 10;
    public const int OR = 5;
    public const int END = 13;
    public const int BETWEEN = 6;

    /// <summary>
    /// Static, so every parser instance shares one array of names through TokenNames.
    /// </summary>
    public static readonly string[] tokenNames;

    /// <summary>
    /// Starts at zero for each new parser, and ReportError raises it by one per reported exception.
    /// A parser reused for a second input keeps counting from the first.
    /// </summary>
    int _countErrors;

    #region StackList
	/// <summary>
	/// In ANTLR's dynamic scope scheme, a rule pushes its scope object on entry and pops it on
	/// exit. A nested use of the same rule, such as an IN test inside a list of another IN test,
	/// therefore sees its own entry on top. logical_in_stack carries logical_in_scope objects,
	/// whose list gathers the values of the IN test being read.
	/// </summary>
	protected StackList logical_in_stack = new StackList(); 
	protected StackList logical_not_stack = new StackList(); 
	protected StackList logical_and_expression_stack = new StackList(); 
	protected StackList logical_expression_stack = new StackList(); 
	protected StackList scalar_expression_stack = new StackList(); 
	protected StackList multiplicative_expression_stack = new StackList(); 
	#endregion


    /// <summary>
    /// Gives the parser its own fresh shared state, so backtracking depth, the failed flag and the
    /// follow stack all start empty.
    /// </summary>
    public StControlsParser(ITokenStream input)
        : this(input, new RecognizerSharedState())
    {
    }

    /// <summary>
    /// A caller-supplied state is used as given. The syntactic predicates raise and lower its
    /// backtracking depth and clear its failed flag, so a state that is mid-parse elsewhere would
    /// be disturbed.
    /// </summary>
    public StControlsParser(ITokenStream input, RecognizerSharedState state)
        : base(input, state)
    {
        // Must run before any rule method asks a predictor for a decision. The dfa fields stay
        // null until here.
        InitializeCyclicDFAs();
        // One memo dictionary slot per rule index, 87 slots in all. Any rule index used with
        // memoization while backtracking must be below 87, or the lookup runs past the array.
        this.state.ruleMemo = new System.Collections.Generic.Dictionary<int, int>[87];
    }
    
    /// <summary>
    /// Exposes the shared static array, so a change to it shows in every instance.
    /// </summary>
    public override string[] TokenNames {
		get { return tokenNames; }
    }

    /// <summary>
    /// A constant literal, not a path computed at run time. Only the runtime's naming of the
    /// grammar uses it.
    /// </summary>
    public override string GrammarFileName {
		get { return "C:\\Develop\\trunk\\Projects\\Belrenix2\\St.Controls\\StControls.g"; }
    }


    #region Errors
    /// <summary>
    /// Zero after a parse means ReportError was never called. Any positive value means at least one
    /// recognition error occurred, since the overridden ReportError leaves no other trace.
    /// </summary>
    public int CountErrors
    {
        get { return _countErrors; }
    }

    /// <summary>
    /// The base method is not called, so nothing is displayed for the error and the counter is the
    /// only record of it.
    /// </summary>
    public override void ReportError(RecognitionException e)
    {
        _countErrors++;
    }

    #endregion

    #region DFA 14

    /// <summary>
    /// Created once per parser in InitializeCyclicDFAs and reused for each time decision 14 is made
    /// during the parse.
    /// </summary>
    protected DFA14 dfa14;

    protected class DFA14 : DFA
    {
        /// <summary>
        /// Keeps the recognizer so the runtime can reach the parser's state. Predictors that run
        /// predicates cast it back to StControlsParser.
        /// </summary>
        public DFA14(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 14;
        }

        // Optional '|' (T__32) before the comparison operator.
        public override int Predict(IIntStream input)
        {
            // Looks at one token only. If '|' is next, alternative 1 consumes it; any other token,
            // including end of input, takes alternative 2 and consumes nothing.
            return input.LA(1) == T__32 ? 1 : 2;
        }
    }
    #endregion
    #region DFA 16

    protected DFA16 dfa16;

    protected class DFA16 : DFA
    {
        public DFA16(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 16;
        }

        // Optional '|' (T__32) after the comparison operator.
        public override int Predict(IIntStream input)
        {
            // Same test as DFA14 but at the spot after the operator, so '|' can appear on either
            // side independently.
            return input.LA(1) == T__32 ? 1 : 2;
        }
    }
    #endregion
    #region DFA 19

    protected DFA19 dfa19;

    protected class DFA19 : DFA
    {
        public DFA19(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 19;
        }

        // '(' ')' is alternative 1, '(' with arguments 2, an address (no '(') 3.
        public override int Predict(IIntStream input)
        {
            // Any token other than '(' picks the address branch, even one that cannot start an
            // address. The mismatch then surfaces while the address rule is matched, not here.
            if (input.LA(1) != T__42)
                return 3;
            // Two tokens of lookahead separate the empty call from one with arguments. With "( )"
            // LA(2) is ')' and the result is 1. With "( x , y )" LA(2) is x and the result is 2.
            return input.LA(2) == T__43 ? 1 : 2;
        }
    }
    #endregion
    #region DFA 25

    protected DFA25 dfa25;

    protected class DFA25 : DFA
    {
        public DFA25(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 25;
        }

        // CASE WHEN ... is the searched form (2); CASE with an operand is the simple form (1).
        public override int Predict(IIntStream input)
        {
            // Only the second token is tested, so LA(1) is taken to be CASE. For "CASE WHEN a > 1
            // THEN ..." LA(2) is WHEN and the result is 2. For "CASE x WHEN 1 THEN ..." LA(2) is x
            // and the result is 1.
            return input.LA(2) == WHEN ? 2 : 1;
        }
    }
    #endregion
    #region DFA 27

    protected DFA27 dfa27;

    protected class DFA27 : DFA
    {
        public DFA27(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            // The decision number set here is what the runtime puts into the NoViableAltException
            // raised at the end of Predict.
            this.decisionNumber = 27;
        }

        // Tries the syntactic predicates in priority order: three-operand comparison, comparison,
        // IN, BETWEEN; otherwise '(' logical_expression ')' when a '(' comes next. With no '('
        // nothing fits: the error is raised here, since matching a missing '(' would recover by
        // inserting one and enter this rule again at the same token, without end.
        public override int Predict(IIntStream input)
        {
            // The order is significant. Each wrapper rewinds the input, so every later test starts
            // at the same token. For "x BETWEEN 1 AND 5", synpred42 and synpred43 fail at BETWEEN
            // and synpred44 fails at the missing IN, so the tokens are parsed three times on trial
            // before 4 is returned.
            StControlsParser parser = (StControlsParser)recognizer;
            if (parser.synpred42_StControls())
                return 1;
            if (parser.synpred43_StControls())
                return 2;
            if (parser.synpred44_StControls())
                return 3;
            if (parser.synpred45_StControls())
                return 4;
            // Reached, for example, by "(a > 1 OR b < 2)". The comparison predicates try a
            // parenthesised scalar, read a, meet '>' where ')' is expected, and fail. The IN and
            // BETWEEN predicates fail as well, so the leading '(' selects alternative 5.
            if (input.LA(1) == T__42)
                return 5;
            NoViableAlt(0, input);
            // NoViableAlt returns instead of throwing only while backtracking, after it sets
            // state.failed. The 0 names no alternative, and the set flag is what makes an
            // enclosing trial parse report false.
            return 0;
        }
    }
    #endregion
    #region DFA 28

    protected DFA28 dfa28;

    protected class DFA28 : DFA
    {
        public DFA28(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 28;
        }

        // Optional NOT.
        public override int Predict(IIntStream input)
        {
            // At most one NOT is taken here. In "NOT NOT a" the second NOT is left for the
            // comparison rule, where no predicate matches and no '(' follows, so DFA27 raises the
            // error.
            return input.LA(1) == NOT ? 1 : 2;
        }
    }
    #endregion
    #region DFA 31

    protected DFA31 dfa31;

    protected class DFA31 : DFA
    {
        public DFA31(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 31;
        }

        // Another '+' or '-' term continues the sum.
        public override int Predict(IIntStream input)
        {
            // The loop over terms runs left to right. In "a - b + c" the test returns 1 after a
            // (minus) and again after b (plus), then 2 after c, so the three terms are joined from
            // the left.
            int la = input.LA(1);
            return la == T__29 || la == T__20 ? 1 : 2;
        }
    }
    #endregion
    #region DFA 32

    protected DFA32 dfa32;

    protected class DFA32 : DFA
    {
        public DFA32(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 32;
        }

        // Another '*', '/' or '%' factor continues the product.
        public override int Predict(IIntStream input)
        {
            // A product binds tighter than a sum because each term of the sum is a whole product.
            // In "1 + 2 * 3" this loop reads "2 * 3" before the sum loop sees any further '+' or
            // '-'.
            int la = input.LA(1);
            return la == T__21 || la == T__30 || la == T__31 ? 1 : 2;
        }
    }
    #endregion
    #region DFA 33

    protected DFA33 dfa33;

    protected class DFA33 : DFA
    {
        public DFA33(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 33;
        }

        // A leading '+' or '-' is a unary operator (2); anything else is a primary expression (1).
        public override int Predict(IIntStream input)
        {
            // Alternative 2 parses a unary operator and then a unary expression again, so signs
            // nest. In "- - 5" this returns 2 twice and then 1 at the constant.
            int la = input.LA(1);
            return la == T__29 || la == T__20 ? 2 : 1;
        }
    }
    #endregion
    #region DFA 35

    protected DFA35 dfa35;

    protected class DFA35 : DFA
    {
        public DFA35(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 35;
        }

        // Three-operand rule when its predicate matches, else the two-operand rule.
        public override int Predict(IIntStream input)
        {
            // Unlike DFA27 there is no error branch here. Any input the predicate rejects goes to
            // alternative 2, and a mistake then shows while that alternative is matched. A
            // two-operand rule costs one failed trial parse plus the real one.
            return ((StControlsParser)recognizer).synpred53_StControls() ? 1 : 2;
        }
    }
    #endregion

    #region Follow sets

    #region macro
    /// <summary>
    /// Each set lists the token types allowed right after the named element at that spot in the
    /// grammar. PushFollow puts the set on the follow stack before the element is parsed. On a
    /// mismatch, the runtime reads the stack to decide whether one token can be inserted or
    /// deleted, or how far to skip to resynchronise. A macro is token 19 followed by an IDENTIFIER.
    /// </summary>
    public static readonly BitSet FOLLOW_19_in_macro290 = new BitSet(
        new ulong[]{0x0000000000010000L});

    public static readonly BitSet FOLLOW_IDENTIFIER_in_macro292 = new BitSet(
        new ulong[]{0x0000000000800002L});

    #endregion // follow set for macro

    #region specifica
    /// <summary>
    /// The specifier is matched as a set of token types rather than one fixed type, and its return
    /// holds only the token span.
    /// </summary>
    public static readonly BitSet FOLLOW_set_in_specifica0 = new BitSet(
        new ulong[]{0x0000000000004000L});

    #endregion // follow set for specifica

    #region item_ref
    public static readonly BitSet FOLLOW_NUM_in_item_ref326 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for item_ref

    #region range_ref
    /// <summary>
    /// A range is an item, token 20, then another item. range_ref_return holds both ends as
    /// numbers.
    /// </summary>
    public static readonly BitSet FOLLOW_item_ref_in_range_ref341 = new BitSet(
        new ulong[]{0x0000000000100000L});

    public static readonly BitSet FOLLOW_20_in_range_ref343 = new BitSet(
        new ulong[]{0x0000000000004000L});

    public static readonly BitSet FOLLOW_item_ref_in_range_ref347 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for range_ref

    #region range_specifica
    /// <summary>
    /// Same shape as range_ref, but each end is a specifier. range_specifica_return keeps both ends
    /// as texts, not numbers.
    /// </summary>
    public static readonly BitSet FOLLOW_specifica_in_range_specifica361 = new BitSet(
        new ulong[]{0x0000000000100000L});

    public static readonly BitSet FOLLOW_20_in_range_specifica363 = new BitSet(
        new ulong[]{0x0000000000020000L});

    public static readonly BitSet FOLLOW_specifica_in_range_specifica367 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for range_specifica

    #region any
    public static readonly BitSet FOLLOW_21_in_any376 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for any

    #region reference
    /// <summary>
    /// A reference opens with token 22 and closes with token 24. Between them come items, ranges or
    /// the any token, with token 23 separating entries, for example an item, then 23, then a range.
    /// </summary>
    public static readonly BitSet FOLLOW_22_in_reference388 = new BitSet(
        new ulong[]{0x0000000000600000L});

    public static readonly BitSet FOLLOW_any_in_reference391 = new BitSet(
        new ulong[]{0x0000000001000000L});

    public static readonly BitSet FOLLOW_item_ref_in_reference408 = new BitSet(
        new ulong[]{0x0000000002000000L});

    public static readonly BitSet FOLLOW_range_ref_in_reference418 = new BitSet(
        new ulong[]{0x0000000002000000L});

    public static readonly BitSet FOLLOW_23_in_reference431 = new BitSet(
        new ulong[]{0x0000000000400000L});

    public static readonly BitSet FOLLOW_item_ref_in_reference440 = new BitSet(
        new ulong[]{0x0000000001000000L});

    public static readonly BitSet FOLLOW_range_ref_in_reference451 = new BitSet(
        new ulong[]{0x0000000001000000L});

    public static readonly BitSet FOLLOW_24_in_reference466 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for reference

    #region specifica_ref
    /// <summary>
    /// Built like a reference, but its entries are specifiers and specifier ranges instead of
    /// numeric items.
    /// </summary>
    public static readonly BitSet FOLLOW_22_in_specifica_ref477 = new BitSet(
        new ulong[]{0x0000000000E20000L});

    public static readonly BitSet FOLLOW_any_in_specifica_ref480 = new BitSet(
        new ulong[]{0x0000000000820000L});

    public static readonly BitSet FOLLOW_specifica_in_specifica_ref496 = new BitSet(
        new ulong[]{0x0000000000820000L});

    public static readonly BitSet FOLLOW_range_specifica_in_specifica_ref506 = new BitSet(
        new ulong[]{0x0000000000820000L});

    public static readonly BitSet FOLLOW_23_in_specifica_ref517 = new BitSet(
        new ulong[]{0x0000000000020000L});

    public static readonly BitSet FOLLOW_specifica_in_specifica_ref525 = new BitSet(
        new ulong[]{0x0000000000820000L});

    public static readonly BitSet FOLLOW_range_specifica_in_specifica_ref536 = new BitSet(
        new ulong[]{0x0000000000820000L});

    public static readonly BitSet FOLLOW_24_in_specifica_ref551 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for specifica_ref

    #region address
    /// <summary>
    /// An address takes one of two bracketed forms: token 25 ... token 26, or token 27 ... token
    /// 28. Each alternative names its own closing token, so a 25 opener cannot be closed by 28.
    /// Inside, three references come first and a specifier list follows.
    /// </summary>
    public static readonly BitSet FOLLOW_25_in_address564 = new BitSet(
        new ulong[]{0x00000000D2400000L});

    public static readonly BitSet FOLLOW_reference_in_address568 = new BitSet(
        new ulong[]{0x0000000004300000L});

    public static readonly BitSet FOLLOW_reference_in_address572 = new BitSet(
        new ulong[]{0x0000000004300000L});

    public static readonly BitSet FOLLOW_reference_in_address576 = new BitSet(
        new ulong[]{0x0000000004300000L});

    public static readonly BitSet FOLLOW_specifica_list_in_address578 = new BitSet(
        new ulong[]{0x0000000004000000L});

    public static readonly BitSet FOLLOW_26_in_address580 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_27_in_address587 = new BitSet(
        new ulong[]{0x00000000D2400000L});

    public static readonly BitSet FOLLOW_reference_in_address591 = new BitSet(
        new ulong[]{0x0000000004300000L});

    public static readonly BitSet FOLLOW_reference_in_address595 = new BitSet(
        new ulong[]{0x0000000004300000L});

    public static readonly BitSet FOLLOW_reference_in_address599 = new BitSet(
        new ulong[]{0x0000000004300000L});

    public static readonly BitSet FOLLOW_specifica_list_in_address601 = new BitSet(
        new ulong[]{0x0000000010000000L});

    public static readonly BitSet FOLLOW_28_in_address603 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for address

    #region specifica_list
    /// <summary>
    /// The list is built from specifica_ref entries.
    /// </summary>
    public static readonly BitSet FOLLOW_specifica_ref_in_specifica_list623 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for specifica_list

    #region unary_operator
    /// <summary>
    /// unary_operator and summ_operator match the same two tokens, 29 and 20. Which rule applies
    /// depends only on position: before an operand, or between two terms.
    /// </summary>
    public static readonly BitSet FOLLOW_29_in_unary_operator639 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_20_in_unary_operator647 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for unary_operator

    #region summ_operator
    public static readonly BitSet FOLLOW_29_in_summ_operator665 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_20_in_summ_operator672 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for summ_operator

    #region multiply_operator
    /// <summary>
    /// Token 21 is both a multiplication operator here and the any token in references. The
    /// enclosing rule decides which meaning it has.
    /// </summary>
    public static readonly BitSet FOLLOW_21_in_multiply_operator687 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_30_in_multiply_operator694 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_31_in_multiply_operator701 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for multiply_operator

    #region comparison_operator
    /// <summary>
    /// Nine operator tokens, 32 through 40, are accepted, and token 32 is matched again at the end
    /// of the rule. DFA14 and DFA16 decide whether that token is present around the operator.
    /// </summary>
    public static readonly BitSet FOLLOW_32_in_comparison_operator718 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_33_in_comparison_operator724 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_34_in_comparison_operator731 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_35_in_comparison_operator737 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_36_in_comparison_operator743 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_37_in_comparison_operator749 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_38_in_comparison_operator755 = new BitSet(
        new ulong[]{0x0000000000100000L});

    public static readonly BitSet FOLLOW_39_in_comparison_operator762 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_40_in_comparison_operator769 = new BitSet(
        new ulong[]{0x0000000000100000L});

    public static readonly BitSet FOLLOW_32_in_comparison_operator777 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for comparison_operator

    #region constant
    public static readonly BitSet FOLLOW_NUM_in_constant794 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_FLOAT_in_constant800 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for constant

    #region scalar_function
    /// <summary>
    /// A function name is IDENTIFIER, token 41, IDENTIFIER. Then DFA19 chooses between an empty
    /// call, a call with arguments, or an address that follows the name.
    /// </summary>
    public static readonly BitSet FOLLOW_IDENTIFIER_in_scalar_function817 = new BitSet(
        new ulong[]{0x0000020000000000L});

    public static readonly BitSet FOLLOW_41_in_scalar_function819 = new BitSet(
        new ulong[]{0x0000000000010000L});

    public static readonly BitSet FOLLOW_IDENTIFIER_in_scalar_function825 = new BitSet(
        new ulong[]{0x0000040000000000L});

    public static readonly BitSet FOLLOW_42_in_scalar_function832 = new BitSet(
        new ulong[]{0x0000080000000000L});

    public static readonly BitSet FOLLOW_43_in_scalar_function834 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_42_in_scalar_function842 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_argument_expression_list_in_scalar_function846 = new BitSet(
        new ulong[]{0x0000080000000000L});

    public static readonly BitSet FOLLOW_43_in_scalar_function848 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_address_in_scalar_function858 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for scalar_function

    #region logical_in
    /// <summary>
    /// IN test: a value, IN, '(', one or more values separated by token 23, then ')'. Each value is
    /// gathered into the list of the logical_in_scope on top of logical_in_stack.
    /// </summary>
    public static readonly BitSet FOLLOW_scalar_expression_in_logical_in883 = new BitSet(
        new ulong[]{0x0000000000000080L});

    public static readonly BitSet FOLLOW_IN_in_logical_in885 = new BitSet(
        new ulong[]{0x0000040000000000L});

    public static readonly BitSet FOLLOW_42_in_logical_in887 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_logical_in891 = new BitSet(
        new ulong[]{0x0000800000000000L});

    public static readonly BitSet FOLLOW_23_in_logical_in896 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_logical_in900 = new BitSet(
        new ulong[]{0x0000880000000000L});

    public static readonly BitSet FOLLOW_43_in_logical_in907 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for logical_in

    #region logical_between
    /// <summary>
    /// BETWEEN requires its own AND. In "x BETWEEN 1 AND 5 AND y &gt; 0" the first AND is consumed
    /// here, and only the second joins two conditions in logical_and_expression.
    /// </summary>
    public static readonly BitSet FOLLOW_scalar_expression_in_logical_between926 = new BitSet(
        new ulong[]{0x0000000000000040L});

    public static readonly BitSet FOLLOW_BETWEEN_in_logical_between928 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_logical_between932 = new BitSet(
        new ulong[]{0x0000000000000010L});

    public static readonly BitSet FOLLOW_AND_in_logical_between934 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_logical_between938 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for logical_between

    #region simple_when_list
    /// <summary>
    /// Simple form: WHEN value THEN value. Each WHEN is compared against the operand given after
    /// CASE.
    /// </summary>
    public static readonly BitSet FOLLOW_WHEN_in_simple_when_list960 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_simple_when_list964 = new BitSet(
        new ulong[]{0x0000000000000800L});

    public static readonly BitSet FOLLOW_THEN_in_simple_when_list966 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_simple_when_list970 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for simple_when_list

    #region simple_case_epxression
    /// <summary>
    /// CASE, operand, the WHEN list, an ELSE value, then END. This is the branch DFA25 picks when
    /// the token after CASE is not WHEN.
    /// </summary>
    public static readonly BitSet FOLLOW_CASE_in_simple_case_epxression987 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_simple_case_epxression991 = new BitSet(
        new ulong[]{0x0000000000000200L});

    public static readonly BitSet FOLLOW_simple_when_list_in_simple_case_epxression995 = new BitSet(
        new ulong[]{0x0000000000002000L});

    public static readonly BitSet FOLLOW_ELSE_in_simple_case_epxression998 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_simple_case_epxression1002 = new BitSet(
        new ulong[]{0x0000000000002000L});

    public static readonly BitSet FOLLOW_END_in_simple_case_epxression1006 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for simple_case_epxression

    #region searched_when_list
    /// <summary>
    /// Searched form: WHEN takes a whole condition, so NOT, AND, OR and parentheses are allowed
    /// between WHEN and THEN.
    /// </summary>
    public static readonly BitSet FOLLOW_WHEN_in_searched_when_list1026 = new BitSet(
        new ulong[]{0x00000000D6000DD0L});

    public static readonly BitSet FOLLOW_logical_expression_in_searched_when_list1030 = new BitSet(
        new ulong[]{0x0000000000000800L});

    public static readonly BitSet FOLLOW_THEN_in_searched_when_list1032 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_searched_when_list1036 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for searched_when_list

    #region searched_case_expression
    public static readonly BitSet FOLLOW_CASE_in_searched_case_expression1053 = new BitSet(
        new ulong[]{0x0000000000000200L});

    public static readonly BitSet FOLLOW_searched_when_list_in_searched_case_expression1057 = new BitSet(
        new ulong[]{0x0000000000002000L});

    public static readonly BitSet FOLLOW_ELSE_in_searched_case_expression1060 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_searched_case_expression1064 = new BitSet(
        new ulong[]{0x0000000000002000L});

    public static readonly BitSet FOLLOW_END_in_searched_case_expression1068 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for searched_case_expression

    #region case_expression
    /// <summary>
    /// DFA25 chooses between these two calls from the token after CASE.
    /// </summary>
    public static readonly BitSet FOLLOW_simple_case_epxression_in_case_expression1085 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_searched_case_expression_in_case_expression1094 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for case_expression

    #region primary_expression
    /// <summary>
    /// The primary forms are a CASE expression, a function, an address, a constant, a macro, or a
    /// parenthesised scalar expression. A parenthesised condition is handled by logical_comparison
    /// instead.
    /// </summary>
    public static readonly BitSet FOLLOW_case_expression_in_primary_expression1112 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_scalar_function_in_primary_expression1121 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_address_in_primary_expression1130 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_constant_in_primary_expression1139 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_macro_in_primary_expression1148 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_42_in_primary_expression1155 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_primary_expression1159 = new BitSet(
        new ulong[]{0x0000080000000000L});

    public static readonly BitSet FOLLOW_43_in_primary_expression1161 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for primary_expression

    #region logical_comparison
    /// <summary>
    /// These sets serve the five alternatives that DFA27 chooses among, in the same order: chained
    /// comparison, single comparison, IN, BETWEEN, and the parenthesised condition.
    /// </summary>
    public static readonly BitSet FOLLOW_scalar_expression_in_logical_comparison1180 = new BitSet(
        new ulong[]{0x00000100FF000000L});

    public static readonly BitSet FOLLOW_comparison_operator_in_logical_comparison1186 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_logical_comparison1192 = new BitSet(
        new ulong[]{0x00000100FF000000L});

    public static readonly BitSet FOLLOW_comparison_operator_in_logical_comparison1198 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_logical_comparison1204 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_scalar_expression_in_logical_comparison1215 = new BitSet(
        new ulong[]{0x00000100FF000000L});

    public static readonly BitSet FOLLOW_comparison_operator_in_logical_comparison1218 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_logical_comparison1223 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_logical_in_in_logical_comparison1231 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_logical_between_in_logical_comparison1238 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_42_in_logical_comparison1245 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_logical_expression_in_logical_comparison1247 = new BitSet(
        new ulong[]{0x0000080000000000L});

    public static readonly BitSet FOLLOW_43_in_logical_comparison1249 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for logical_comparison

    #region logical_not
    /// <summary>
    /// The NOT is optional, as decided by DFA28, and is followed by exactly one comparison.
    /// </summary>
    public static readonly BitSet FOLLOW_NOT_in_logical_not1271 = new BitSet(
        new ulong[]{0x00000000D6000DD0L});

    public static readonly BitSet FOLLOW_logical_comparison_in_logical_not1279 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for logical_not

    #region logical_and_expression
    /// <summary>
    /// AND binds tighter than OR because each operand of OR is a whole AND chain. "a OR b AND c"
    /// groups as a OR (b AND c).
    /// </summary>
    public static readonly BitSet FOLLOW_logical_not_in_logical_and_expression1306 = new BitSet(
        new ulong[]{0x0000000000000012L});

    public static readonly BitSet FOLLOW_AND_in_logical_and_expression1314 = new BitSet(
        new ulong[]{0x00000000D6000DD0L});

    public static readonly BitSet FOLLOW_logical_not_in_logical_and_expression1318 = new BitSet(
        new ulong[]{0x0000000000000012L});

    #endregion // follow set for logical_and_expression

    #region logical_expression
    /// <summary>
    /// A condition is one or more AND chains joined by OR, read left to right.
    /// </summary>
    public static readonly BitSet FOLLOW_logical_and_expression_in_logical_expression1348 = new BitSet(
        new ulong[]{0x0000000000000022L});

    public static readonly BitSet FOLLOW_OR_in_logical_expression1356 = new BitSet(
        new ulong[]{0x00000000D6000DD0L});

    public static readonly BitSet FOLLOW_logical_and_expression_in_logical_expression1360 = new BitSet(
        new ulong[]{0x0000000000000022L});

    #endregion // follow set for logical_expression

    #region scalar_expression
    /// <summary>
    /// A scalar expression is products joined by the sum operators, as decided by DFA31.
    /// </summary>
    public static readonly BitSet FOLLOW_multiplicative_expression_in_scalar_expression1392 = new BitSet(
        new ulong[]{0x0000000020000002L});

    public static readonly BitSet FOLLOW_summ_operator_in_scalar_expression1401 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_multiplicative_expression_in_scalar_expression1405 = new BitSet(
        new ulong[]{0x0000000020000002L});

    #endregion // follow set for scalar_expression

    #region multiplicative_expression
    /// <summary>
    /// A product is unary expressions joined by the multiplication operators, as decided by DFA32.
    /// </summary>
    public static readonly BitSet FOLLOW_unary_expression_in_multiplicative_expression1434 = new BitSet(
        new ulong[]{0x00000000C0200002L});

    public static readonly BitSet FOLLOW_multiply_operator_in_multiplicative_expression1443 = new BitSet(
        new ulong[]{0x00000000D04004D0L});

    public static readonly BitSet FOLLOW_unary_expression_in_multiplicative_expression1447 = new BitSet(
        new ulong[]{0x00000000C0200002L});

    #endregion // follow set for multiplicative_expression

    #region unary_expression
    /// <summary>
    /// Either a primary expression or a sign followed by another unary expression, as decided by
    /// DFA33.
    /// </summary>
    public static readonly BitSet FOLLOW_primary_expression_in_unary_expression1468 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_unary_operator_in_unary_expression1475 = new BitSet(
        new ulong[]{0x00000000D04004D0L});

    public static readonly BitSet FOLLOW_unary_expression_in_unary_expression1479 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for unary_expression

    #region argument_expression_list
    /// <summary>
    /// One or more values separated by token 23. This is the same separator used in IN lists and
    /// references.
    /// </summary>
    public static readonly BitSet FOLLOW_scalar_expression_in_argument_expression_list1505 = new BitSet(
        new ulong[]{0x0000800000000002L});

    public static readonly BitSet FOLLOW_23_in_argument_expression_list1514 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_argument_expression_list1518 = new BitSet(
        new ulong[]{0x0000800000000002L});

    #endregion // follow set for argument_expression_list

    #region rule
    /// <summary>
    /// The top-level rule has two forms: three operands with two operators, or two operands with
    /// one operator. DFA35 picks between them through synpred53.
    /// </summary>
    public static readonly BitSet FOLLOW_scalar_expression_in_rule1537 = new BitSet(
        new ulong[]{0x00000300FFE00000L});

    public static readonly BitSet FOLLOW_comparison_operator_in_rule1541 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_rule1545 = new BitSet(
        new ulong[]{0x00000100FF000002L});

    public static readonly BitSet FOLLOW_comparison_operator_in_rule1549 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_rule1553 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_scalar_expression_in_rule1562 = new BitSet(
        new ulong[]{0x00000100FF400000L});

    public static readonly BitSet FOLLOW_comparison_operator_in_rule1564 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_rule1568 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for rule

    #region $ANTLR start synpred42_StControls
    /// <summary>
    /// These five sets hold the same values as the logical_comparison sets with the same numeric
    /// suffix. A trial parse therefore runs under the same follow context as the real parse of that
    /// alternative.
    /// </summary>
    public static readonly BitSet FOLLOW_scalar_expression_in_synpred42_StControls1180 = new BitSet(
        new ulong[]{0x00000100FF000000L});

     public static readonly BitSet FOLLOW_comparison_operator_in_synpred42_StControls1186 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_synpred42_StControls1192 = new BitSet(
        new ulong[]{0x00000100FF000000L});

    public static readonly BitSet FOLLOW_comparison_operator_in_synpred42_StControls1198 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_synpred42_StControls1204 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion
    #region $ANTLR start synpred43_StControls
    /// <summary>
    /// These match the single-comparison sets of logical_comparison with suffixes 1215 to 1223.
    /// </summary>
    public static readonly BitSet FOLLOW_scalar_expression_in_synpred43_StControls1215 = new BitSet(
        new ulong[]{0x00000100FF000000L});

    public static readonly BitSet FOLLOW_comparison_operator_in_synpred43_StControls1218 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_synpred43_StControls1223 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion 

    #region synpred44_StControls
    /// <summary>
    /// The only element of the IN predicate is the whole logical_in rule.
    /// </summary>
    public static readonly BitSet FOLLOW_logical_in_in_synpred44_StControls1231 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion

    #region $ANTLR start synpred45_StControls

    /// <summary>
    /// The only element of the BETWEEN predicate is the whole logical_between rule.
    /// </summary>
    public static readonly BitSet FOLLOW_logical_between_in_synpred45_StControls1238 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion

    #region synpred53_StControls
    /// <summary>
    /// These mirror the three-operand sets of rule with suffixes 1537 to 1553, which synpred53
    /// replays on trial before DFA35 commits to alternative 1.
    /// </summary>
    public static readonly BitSet FOLLOW_scalar_expression_in_synpred53_StControls1537 = new BitSet(
        new ulong[]{0x00000300FFE00000L});

    public static readonly BitSet FOLLOW_comparison_operator_in_synpred53_StControls1541 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_synpred53_StControls1545 = new BitSet(
        new ulong[]{0x00000100FF000002L});

    public static readonly BitSet FOLLOW_comparison_operator_in_synpred53_StControls1549 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_synpred53_StControls1553 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion


    #endregion // Follow sets
}
}
