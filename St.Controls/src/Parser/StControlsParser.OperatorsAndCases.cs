/*
 * Turns token sequences into operator codes and expression objects for sums, products,
 * comparisons, numeric constants, function calls, IN lists, BETWEEN ranges and both CASE forms.
 * Each method looks ahead to choose an alternative, matches the tokens and calls sibling methods
 * such as scalar_expression, logical_expression or simple_when_list for nested parts, then returns
 * what it built to its caller. All methods share the parser's input stream and state. While
 * state.backtracking is above zero, a method only tests whether the input fits: it sets
 * state.failed instead of throwing, builds nothing, and stores its outcome against its start index
 * so a later attempt at the same position returns at once. Operators and expressions are created
 * only in a real parse, when state.backtracking is zero.
 */
using System;
using System.Collections.Generic;
using Antlr.Runtime;
using IList = System.Collections.IList;
using ArrayList = System.Collections.ArrayList;
using Stack = Antlr.Runtime.Collections.StackList;

using IDictionary = System.Collections.IDictionary;
using Hashtable = System.Collections.Hashtable;


using St.Controls.Expressions;

using St.Controls.Processor.Tools;


namespace St.Controls.Parser
{
public partial class StControlsParser : Antlr.Runtime.Parser
{
        // $ANTLR start "summ_operator"
    // StControls.g:298:1: summ_operator returns [Operator op = Operator.OP_NONE] : ( '+' | '-' );
    public St.Controls.Expressions.Operator summ_operator() // throws RecognitionException [1]
    {   
        // Stays OP_NONE when the method fails, recovers from an error or runs while backtracking,
        // because the assignments below happen only in a real parse.
        Operator op = Operator.OP_NONE;
        // Start position of this rule in the token stream; the finally block stores the outcome
        // against it so repeated speculative attempts at the same position are not parsed again.
        int summ_operator_StartIndex = input.Index;

            try 
    	    {
    	    // While speculating, a stored outcome for this position ends the method at once; the
    	    // runtime either moves the input past the earlier match or marks the attempt failed,
    	    // and the default op is returned because values are not built while backtracking.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, ELSE) ) 
    	    {
    	    	return op; 
    	    }
            // StControls.g:298:75: ( '+' | '-' )
            int alt8 = 2;
            // One token of lookahead is enough here: token type 29 is '+' and 20 is '-', as the
            // Match calls below confirm.
            int LA8_0 = input.LA(1);
            
            if ( (LA8_0 == 29) )
            {
                alt8 = 1;
            }
            else if ( (LA8_0 == 20) )
            {
                alt8 = 2;
            }
            else 
            {
                // In speculative mode a mismatch is reported through state.failed and an early
                // return, so the caller can try another alternative; only a real parse throws.
                if ( state.backtracking > 0 ) {state.failed = true; return op;}
                NoViableAltException nvae_d8s0 =
                    new NoViableAltException("", ELSE, 0, input);

                throw nvae_d8s0;
            }
            switch (alt8) 
            {
                case 1 :
                    // StControls.g:298:76: '+'
                    {
                    	// Match consumes the token; if it failed while backtracking, state.failed
                    	// is set and the method stops before op is touched.
                    	Match(input,29,FOLLOW_29_in_summ_operator665); if (state.failed) return op;
                    // Only a real parse assigns the result, e.g. input '+' yields OP_PLUS and '-'
                    // below yields OP_MINUS.
                    if ( state.backtracking == 0 ) 
                    {
                      op = Operator.OP_PLUS;
                    }

                    }
                    break;
                case 2 :
                    // StControls.g:298:108: '-'
                    {
                    	Match(input,20,FOLLOW_20_in_summ_operator672); if (state.failed) return op;
                    if ( state.backtracking == 0 ) 
                    {
                      op = Operator.OP_MINUS;
                    }

                    }
                    break;

            }
        }
            catch (RecognitionException re) 
            {
                // The error is reported and Recover skips tokens to resynchronise; op keeps
                // OP_NONE, so the caller gets an empty operator instead of an exception.
                ReportError(re);
                Recover(input,re);
        	}
        	finally 
    	    {
            // Runs on every exit path, including failed matches and early returns, so the stored
            // outcome always reflects what this speculative attempt did; a real parse stores
            // nothing.
            if ( state.backtracking > 0 ) 
            {
                Memoize(input, ELSE, summ_operator_StartIndex); 
            }
        }
        return op;
    }

    // $ANTLR start "multiply_operator"
    // StControls.g:299:1: multiply_operator returns [Operator op = Operator.OP_NONE] : ( '*' | '/' | '%' );
    public St.Controls.Expressions.Operator multiply_operator() // throws RecognitionException [1]
    {   
        // Returned unchanged as OP_NONE on failure, after error recovery or during speculation.
        Operator op = Operator.OP_NONE;
        // Start position used by the finally block to store this rule's outcome while
        // backtracking.
        int multiply_operator_StartIndex = input.Index;

            try 
    	    {
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, END) ) 
    	    {
    	    	return op; 
    	    }
            // StControls.g:299:77: ( '*' | '/' | '%' )
            int alt9 = 3;
            // Token types 21, 30 and 31 are '*', '/' and '%' in that order; any other token ends
            // the attempt.
            switch ( input.LA(1) ) 
            {
            case 21:
            	{
                alt9 = 1;
                }
                break;
            case 30:
            	{
                alt9 = 2;
                }
                break;
            case 31:
            	{
                alt9 = 3;
                }
                break;
            	default:
            	    // As in summ_operator, speculation fails quietly through state.failed while a
            	    // real parse raises NoViableAltException for the handler below.
            	    if ( state.backtracking > 0 ) {state.failed = true; return op;}
            	    NoViableAltException nvae_d9s0 =
            	        new NoViableAltException("", END, 0, input);

            	    throw nvae_d9s0;
            }

            switch (alt9) 
            {
                case 1 :
                    // StControls.g:299:78: '*'
                    {
                    	// Each branch consumes its token and then maps it: '*' to OP_MULTIPLY, '/'
                    	// to OP_DIVIDE and '%' to OP_MODULO, only when not backtracking.
                    	Match(input,21,FOLLOW_21_in_multiply_operator687); if (state.failed) return op;
                    if ( state.backtracking == 0 ) 
                    {
                      op = Operator.OP_MULTIPLY;
                    }

                    }
                    break;
                case 2 :
                    // StControls.g:299:111: '/'
                    {
                    	Match(input,30,FOLLOW_30_in_multiply_operator694); if (state.failed) return op;
                    if ( state.backtracking == 0 ) 
                    {
                      op = Operator.OP_DIVIDE;
                    }

                    }
                    break;
                case 3 :
                    // StControls.g:299:142: '%'
                    {
                    	Match(input,31,FOLLOW_31_in_multiply_operator701); if (state.failed) return op;
                    if ( state.backtracking == 0 ) 
                    {
                      op = Operator.OP_MODULO;
                    }

                    }
                    break;

            }
        }
            catch (RecognitionException re) 
            {
                // After reporting, Recover resynchronises the input and the caller receives
                // OP_NONE.
                ReportError(re);
                Recover(input,re);
        	}
        	finally 
    	    {
            // Stores success or failure for this start position only during speculation.
            if ( state.backtracking > 0 ) 
            {
                Memoize(input, END, multiply_operator_StartIndex); 
            }
        }
        return op;
    }

    // $ANTLR start "comparison_operator"
    // StControls.g:300:1: comparison_operator returns [Operator op = Operator.OP_NONE] : ( ' ' )? ( '<' | '>' | '<=' | '>=' | '=' | '==' | '!=' | '<>' ) ( ' ' )? ;
    public St.Controls.Expressions.Operator comparison_operator() // throws RecognitionException [1]
    {   
        // Several spellings share one code below: '=' and '==' both give DIF_EUAL, and '!=' and
        // '<>' both give DIF_NOTEUAL.
        Operator op = Operator.OP_NONE;
        int comparison_operator_StartIndex = input.Index;

            try 
    	    {
    	    // A stored outcome for this position short-circuits speculative attempts, which
    	    // matters because the space handling below uses prediction automata that cost more
    	    // than one lookahead test.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, NUM) ) 
    	    {
    	    	return op; 
    	    }
            // StControls.g:300:78: ( ' ' )? ( '<' | '>' | '<=' | '>=' | '=' | '==' | '!=' | '<>' ) ( ' ' )?
            int alt12 = 2;
            // The leading space token (type 32) is optional; dfa14 predicts from the upcoming
            // tokens whether to consume it (alternative 1) or leave it (alternative 2).
            alt12 = dfa14.Predict(input);
            switch (alt12) 
            {
                case 1 :
                    // StControls.g:0:0: ' '
                    {
                    	Match(input,32,FOLLOW_32_in_comparison_operator718); if (state.failed) return op;

                    }
                    break;

            }

            int alt13 = 8;
            // Eight operator tokens, types 33 to 40 in the order '<', '>', '<=', '>=', '=', '==',
            // '!=', '<>', each select one alternative; two-character operators arrive as single
            // tokens, so one token of lookahead decides.
            switch ( input.LA(1) ) 
            {
            case 33:
            	{
                alt13 = 1;
                }
                break;
            case 34:
            	{
                alt13 = 2;
                }
                break;
            case 35:
            	{
                alt13 = 3;
                }
                break;
            case 36:
            	{
                alt13 = 4;
                }
                break;
            case 37:
            	{
                alt13 = 5;
                }
                break;
            case 38:
            	{
                alt13 = 6;
                }
                break;
            case 39:
            	{
                alt13 = 7;
                }
                break;
            case 40:
            	{
                alt13 = 8;
                }
                break;
            	default:
            	    // Without an operator token the attempt fails quietly while speculating, and a
            	    // real parse throws NoViableAltException.
            	    if ( state.backtracking > 0 ) {state.failed = true; return op;}
            	    NoViableAltException nvae_d13s0 =
            	        new NoViableAltException("", FLOAT, 0, input);

            	    throw nvae_d13s0;
            }

            switch (alt13) 
            {
                case 1 :
                    // StControls.g:300:87: '<'
                    {
                    	// Example: input ' < ' in a real parse matches the leading space above,
                    	// sets DIF_LESS here, and the trailing space is matched after this switch.
                    	Match(input,33,FOLLOW_33_in_comparison_operator724); if (state.failed) return op;
                    if ( state.backtracking == 0 ) 
                    {
                      op = Operator.DIF_LESS;
                    }

                    }
                    break;
                case 2 :
                    // StControls.g:301:23: '>'
                    {
                    	Match(input,34,FOLLOW_34_in_comparison_operator731); if (state.failed) return op;
                    if ( state.backtracking == 0 ) 
                    {
                      op = Operator.DIF_GREATE;
                    }

                    }
                    break;
                case 3 :
                    // StControls.g:302:24: '<='
                    {
                    	Match(input,35,FOLLOW_35_in_comparison_operator737); if (state.failed) return op;
                    if ( state.backtracking == 0 ) 
                    {
                      op = Operator.DIF_LESOREQUAL;
                    }

                    }
                    break;
                case 4 :
                    // StControls.g:303:23: '>='
                    {
                    	Match(input,36,FOLLOW_36_in_comparison_operator743); if (state.failed) return op;
                    if ( state.backtracking == 0 ) 
                    {
                      op = Operator.DIF_GREATEOREUAL;
                    }

                    }
                    break;
                case 5 :
                    // StControls.g:304:23: '='
                    {
                    	Match(input,37,FOLLOW_37_in_comparison_operator749); if (state.failed) return op;
                    if ( state.backtracking == 0 ) 
                    {
                      op = Operator.DIF_EUAL;
                    }

                    }
                    break;
                case 6 :
                    // StControls.g:305:23: '=='
                    {
                    	// '==' is accepted as a synonym of '=' and produces the same DIF_EUAL
                    	// code.
                    	Match(input,38,FOLLOW_38_in_comparison_operator755); if (state.failed) return op;
                    if ( state.backtracking == 0 ) 
                    {
                      op = Operator.DIF_EUAL;
                    }

                    }
                    break;
                case 7 :
                    // StControls.g:306:29: '!='
                    {
                    	Match(input,39,FOLLOW_39_in_comparison_operator762); if (state.failed) return op;
                    if ( state.backtracking == 0 ) 
                    {
                      op = Operator.DIF_NOTEUAL;
                    }

                    }
                    break;
                case 8 :
                    // StControls.g:307:29: '<>'
                    {
                    	// '<>' is accepted as a synonym of '!=' and produces the same DIF_NOTEUAL
                    	// code.
                    	Match(input,40,FOLLOW_40_in_comparison_operator769); if (state.failed) return op;
                    if ( state.backtracking == 0 ) 
                    {
                      op = Operator.DIF_NOTEUAL;
                    }

                    }
                    break;

            }

            int alt16 = 2;
            // dfa16 likewise predicts whether a following space token belongs to this operator;
            // when it chooses alternative 2 any space is left for the caller to match.
            alt16 = dfa16.Predict(input);
            switch (alt16) 
            {
                case 1 :
                    // StControls.g:0:0: ' '
                    {
                    	Match(input,32,FOLLOW_32_in_comparison_operator777); if (state.failed) return op;

                    }
                    break;

            }

        }
            catch (RecognitionException re) 
            {
                // On a recognition error the operator stays OP_NONE after recovery, even if a
                // leading space was already consumed.
                ReportError(re);
                Recover(input,re);
        	}
        	finally 
    	    {
            // The outcome is stored at the start index, so the optional spaces are included in the
            // remembered span.
            if ( state.backtracking > 0 ) 
            {
                Memoize(input, NUM, comparison_operator_StartIndex); 
            }
        }
        return op;
    }

    // $ANTLR start "constant"
    // StControls.g:307:35: constant returns [ScalarExpression val = null] : ( NUM | FLOAT );
    public St.Controls.Expressions.ScalarExpression constant() // throws RecognitionException [1]
    {   
        // Stays null unless a real parse succeeds; callers receive null after an error or while
        // backtracking.
        ScalarExpression val = null;
        int constant_StartIndex = input.Index;
        // Holds the matched token whether it was NUM or FLOAT, so one conversion step below serves
        // both alternatives.
        IToken NUM2 = null;

            try 
    	    {
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, FLOAT) ) 
    	    {
    	    	return val; 
    	    }
            // StControls.g:307:47: ( NUM | FLOAT )
            int alt17 = 2;
            int LA17_0 = input.LA(1);
            
            // NUM and FLOAT are the only tokens that can start a constant; an identifier or
            // operator here fails the rule.
            if ( (LA17_0 == NUM) )
            {
                alt17 = 1;
            }
            else if ( (LA17_0 == FLOAT) )
            {
                alt17 = 2;
            }
            else 
            {
                if ( state.backtracking > 0 ) {state.failed = true; return val;}
                NoViableAltException nvae_d17s0 =
                    new NoViableAltException("", SPEC, 0, input);

                throw nvae_d17s0;
            }
            switch (alt17) 
            {
                case 1 :
                    // StControls.g:307:48: NUM
                    {
                    	NUM2 = (IToken)Match(input,NUM,FOLLOW_NUM_in_constant794); if (state.failed) return val;

                    }
                    break;
                case 2 :
                    // StControls.g:307:54: FLOAT
                    {
                    	// The FLOAT token is stored in the same variable as NUM, so the branch
                    	// taken makes no difference to the conversion.
                    	NUM2 = (IToken)Match(input,FLOAT,FOLLOW_FLOAT_in_constant800); if (state.failed) return val;

                    }
                    break;

            }

            if ( state.backtracking == 0 ) 
            {
              // The token text, such as "42" or "3.5", goes through Tool.ParseDouble and is
              // wrapped by ScalarExpression.Constant; the null check guards the case where no
              // token was captured.
              val = ScalarExpression.Constant(Tool.ParseDouble((NUM2!=null?NUM2.Text:null))); 
            }

        }
            catch (RecognitionException re) 
            {
                // Recovery leaves val null, so a caller building a larger expression may receive a
                // null operand.
                ReportError(re);
                Recover(input,re);
        	}
        	finally 
    	    {
            if ( state.backtracking > 0 ) 
            {
                // Stored only during speculation, keyed by the start index.
                Memoize(input, FLOAT, constant_StartIndex); 
            }
        }
        return val;
    }

    // $ANTLR start "scalar_function"
    // StControls.g:324:1: scalar_function returns [ScalarExpression val = null] : ( IDENTIFIER '.' )? IDENTIFIER ( '(' ')' | '(' argument_expression_list ')' | address ) ;
    public St.Controls.Expressions.ScalarExpression scalar_function() // throws RecognitionException [1]
    {   
        ScalarExpression val = null;
        int scalar_function_StartIndex = input.Index;
        // Set only when the name is qualified, e.g. to "Math" in "Math.Round(x)"; for "Round(x)"
        // it stays null and that null is passed to ScalarExpression.Function.
        IToken prefix = null;
        IToken name = null;
        // Filled only by the argument-list form; the other forms build their argument value
        // directly.
        IList<ScalarExpression> args = default(IList<ScalarExpression>);
        ScalarExpression addressExpression = default(ScalarExpression);

            try 
    	    {
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, IDENTIFIER) ) 
    	    {
    	    	return val; 
    	    }
            // StControls.g:325:2: ( IDENTIFIER '.' )?
            int alt18 = 2;
            // Two tokens of lookahead are needed: an IDENTIFIER is taken as a prefix only when the
            // next token is '.' (type 41); otherwise it is left to be matched as the function
            // name.
            int LA18_0 = input.LA(1);
            
            if ( (LA18_0 == IDENTIFIER) )
            {
                int LA18_1 = input.LA(2);
                
                if ( (LA18_1 == 41) )
                {
                    alt18 = 1;
                }
            }
            switch (alt18) 
            {
                case 1 :
                    // StControls.g:326:3: IDENTIFIER '.'
                    {
                    	prefix = (IToken)Match(input,IDENTIFIER,FOLLOW_IDENTIFIER_in_scalar_function817); if (state.failed) return val;
                    	Match(input,41,FOLLOW_41_in_scalar_function819); if (state.failed) return val;

                    }
                    break;

            }

            // The function name is required in every form and is always the identifier just before
            // the call part.
            name = (IToken)Match(input,IDENTIFIER,FOLLOW_IDENTIFIER_in_scalar_function825); if (state.failed) return val;
            // StControls.g:327:3: ( '(' ')' | '(' argument_expression_list ')' | address )
            int alt19 = 3;
            // dfa19 chooses between empty parentheses, an argument list and the address form; both
            // parenthesised forms start with '(' (type 42), so the choice needs more than one
            // token of lookahead.
            alt19 = dfa19.Predict(input);
            switch (alt19) 
            {
                case 1 :
                    // StControls.g:327:5: '(' ')'
                    {
                    	Match(input,42,FOLLOW_42_in_scalar_function832); if (state.failed) return val;
                    	Match(input,43,FOLLOW_43_in_scalar_function834); if (state.failed) return val;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	  // Empty parentheses pass null rather than an empty list as the
                    	  // arguments, so code reading a function's arguments must allow for null.
                    	  val = ScalarExpression.Function((prefix!=null?prefix.Text:null), (name!=null?name.Text:null), null); 
                    	}

                    }
                    break;
                case 2 :
                    // StControls.g:329:5: '(' argument_expression_list ')'
                    {
                    	Match(input,42,FOLLOW_42_in_scalar_function842); if (state.failed) return val;
                    	// PushFollow records which tokens may follow the argument list for error
                    	// recovery, and the decrement after the call pops that entry; the two must
                    	// stay paired or later recovery uses the wrong follow set.
                    	PushFollow(FOLLOW_argument_expression_list_in_scalar_function846);
                    	args = argument_expression_list();
                    	state._fsp--;
                    	if (state.failed) return val;
                    	// The closing parenthesis is type 43; a missing ')' fails here after the
                    	// arguments were already parsed.
                    	Match(input,43,FOLLOW_43_in_scalar_function848); if (state.failed) return val;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	  // Example: "Math.Max(a, b)" gives Function("Math", "Max", args) with
                    	  // args holding a and b as built by argument_expression_list.
                    	  val = ScalarExpression.Function((prefix!=null?prefix.Text:null), (name!=null?name.Text:null), args); 
                    	}

                    }
                    break;
                case 3 :
                    // StControls.g:330:5: address
                    {
                    	PushFollow(FOLLOW_address_in_scalar_function858);
                    	// The address form has no parentheses; its single expression is wrapped in
                    	// a one-element list so Function receives the same argument shape as a
                    	// one-argument call.
                    	addressExpression = address();
                    	state._fsp--;
                    	if (state.failed) return val;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	  val = ScalarExpression.Function((prefix!=null?prefix.Text:null), (name!=null?name.Text:null), new List<ScalarExpression>() { addressExpression }); 
                    	}

                    }
                    break;

            }
        }
            catch (RecognitionException re) 
            {
                // After recovery val stays null even if the name and prefix were matched.
                ReportError(re);
                Recover(input,re);
        	}
        	finally 
    	    {
            if ( state.backtracking > 0 ) 
            {
                // Stored only during speculation, so alternative callers that try this rule at the
                // same position reuse the outcome.
                Memoize(input, IDENTIFIER, scalar_function_StartIndex); 
            }
        }
        return val;
    }

    // $ANTLR start "logical_in"
    // StControls.g:535:1: logical_in returns [LogicalExpression val = null] options {k=1; } @init{$logical_in::list = new List<ScalarExpression>();} : e1= scalar_expression IN '(' e2= scalar_expression ( ',' e2= scalar_expression )* ')' ;
    public St.Controls.Expressions.LogicalExpression logical_in() // throws RecognitionException [1]
    {
    		// Each call pushes its own scope before anything else, so an IN nested inside one of
    		// its operands collects into a separate list; the finally block pops it on every exit,
    		// including the early memoized return.
    		logical_in_stack.Push(new logical_in_scope());
        LogicalExpression val = null;
        int logical_in_StartIndex = input.Index;
        ScalarExpression e1 = default(ScalarExpression);
        ScalarExpression e2 = default(ScalarExpression);

        ((logical_in_scope)logical_in_stack.Peek()).list = new List<ScalarExpression>();
        try
        {
            // The memo check comes after the scope push, which stays balanced because the finally
            // block pops unconditionally.
            if ( (state.backtracking > 0) && AlreadyParsedRule(input, SPEC) ) 
            {
                return val; 
            }
            // StControls.g:537:2: e1= scalar_expression IN '(' e2= scalar_expression ( ',' e2= scalar_expression )* ')'
            {
            	PushFollow(FOLLOW_scalar_expression_in_logical_in883);
            	// The tested value comes first, e.g. x in "x IN (1, 2, 3)".
            	e1 = scalar_expression();
            	state._fsp--;
            	if (state.failed) return val;
            	// Token 7 is IN and token 42 is '(', so the tested value must be followed directly
            	// by IN and an opening parenthesis.
            	Match(input,7,FOLLOW_IN_in_logical_in885); if (state.failed) return val;
            	Match(input,42,FOLLOW_42_in_logical_in887); if (state.failed) return val;
            	PushFollow(FOLLOW_scalar_expression_in_logical_in891);
            	// At least one list element is required; "x IN ()" fails here because ')' cannot
            	// start a scalar expression.
            	e2 = scalar_expression();
            	state._fsp--;
            	if (state.failed) return val;
            	// Elements are collected only in a real parse, so a speculative pass leaves the
            	// scope list empty.
            	if ( state.backtracking == 0 ) 
            	{
            	  ((logical_in_scope)logical_in_stack.Peek()).list.Add(e2);
            	}
            	// StControls.g:539:3: ( ',' e2= scalar_expression )*
            	while (true) 
            	{
            	    int alt21 = 2;
            	    // Each further element is introduced by ',' (type 23); any other token ends
            	    // the loop and must then be the closing ')'.
            	    int LA21_0 = input.LA(1);
            	    
            	    if ( (LA21_0 == 23) )
            	    {
            	        alt21 = 1;
            	    }
            	    
            	    if (alt21 != 1)
            	    {
            	        break;
            	    }

            	    // StControls.g:539:4: ',' e2= scalar_expression
            	    Match(input,23,FOLLOW_23_in_logical_in896); if (state.failed) return val;
            	    PushFollow(FOLLOW_scalar_expression_in_logical_in900);
            	    e2 = scalar_expression();
            	    state._fsp--;
            	    if (state.failed) return val;
            	    if ( state.backtracking == 0 ) 
            	    {
            	      ((logical_in_scope)logical_in_stack.Peek()).list.Add(e2);
            	    }
            	}
            	
            	// The closing ')' (type 43) is required after the last element.
            	Match(input,43,FOLLOW_43_in_logical_in907); if (state.failed) return val;
            	if ( state.backtracking == 0 ) 
            	{
            	   // Passes the current scope's list in source order, so "x IN (1, 2, 3)" gives
            	   // In(x, [1, 2, 3]); the list object is still held by the result after the scope
            	   // is popped.
            	   val = LogicalExpression.In(e1, ((logical_in_scope)logical_in_stack.Peek()).list);
            	}

            }

        }
        	
            catch (RecognitionException re) 
            {
                // After recovery val stays null while the partially filled list is dropped with
                // its scope.
                ReportError(re);
                Recover(input,re);
        	}
        	finally 
    	    {
            if ( state.backtracking > 0 ) 
            {
                Memoize(input, SPEC, logical_in_StartIndex); 
            }
                // Popped in finally so the scope stack stays balanced on success, failure,
                // exception and early return alike.
                logical_in_stack.Pop();
        }
        return val;
    }

    // $ANTLR start "logical_between"
    // StControls.g:542:1: logical_between returns [LogicalExpression val = null] : e1= scalar_expression 'BETWEEN' e2= scalar_expression 'AND' e3= scalar_expression ;
    public St.Controls.Expressions.LogicalExpression logical_between() // throws RecognitionException [1]
    {   
        // Stays null unless all three operands and both keywords are matched in a real parse.
        LogicalExpression val = null;
        int logical_between_StartIndex = input.Index;
        ScalarExpression e1 = default(ScalarExpression);
        ScalarExpression e2 = default(ScalarExpression);
        ScalarExpression e3 = default(ScalarExpression);

        try 
    	    {
    	    // A stored outcome lets repeated speculative attempts at this position skip the three
    	    // nested scalar_expression calls.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, WS) ) 
    	    {
    	    	return val; 
    	    }
            // StControls.g:543:2: e1= scalar_expression 'BETWEEN' e2= scalar_expression 'AND' e3= scalar_expression
            {
            	// Three scalar expressions in fixed order: "a BETWEEN 1 AND 10" gives e1 = a, e2 =
            	// 1 and e3 = 10, passed to Between in that order.
            	PushFollow(FOLLOW_scalar_expression_in_logical_between926);
            	e1 = scalar_expression();
            	state._fsp--;
            	if (state.failed) return val;
            	// Token 6 is BETWEEN and token 4 is AND; both are required, so "a BETWEEN 1" alone
            	// fails at the AND match.
            	Match(input,6,FOLLOW_BETWEEN_in_logical_between928); if (state.failed) return val;
            	PushFollow(FOLLOW_scalar_expression_in_logical_between932);
            	e2 = scalar_expression();
            	state._fsp--;
            	if (state.failed) return val;
            	Match(input,4,FOLLOW_AND_in_logical_between934); if (state.failed) return val;
            	PushFollow(FOLLOW_scalar_expression_in_logical_between938);
            	e3 = scalar_expression();
            	state._fsp--;
            	if (state.failed) return val;
            	if ( state.backtracking == 0 ) 
            	{
            	   // The bounds are passed as written; no check here that the lower bound is below
            	   // the upper one.
            	   val = LogicalExpression.Between(e1, e2, e3);
            	}

            }

        }
            catch (RecognitionException re) 
            {
                // After recovery val stays null and the parsed operands are discarded.
                ReportError(re);
                Recover(input,re);
        	}
        	finally 
    	    {
            if ( state.backtracking > 0 ) 
            {
                Memoize(input, WS, logical_between_StartIndex); 
            }
        }
        return val;
    }

    // $ANTLR start "simple_when_list"
    // StControls.g:758:1: simple_when_list returns [List<SimpleWhenExpression> list = null] : ( WHEN e1= scalar_expression THEN e2= scalar_expression )+ ;
    public System.Collections.Generic.List<St.Controls.Expressions.SimpleWhenExpression> simple_when_list() // throws RecognitionException [1]
    {   
        List<SimpleWhenExpression> list = null;
        int simple_when_list_StartIndex = input.Index;
        ScalarExpression e1 = default(ScalarExpression);
        ScalarExpression e2 = default(ScalarExpression);

        	// The list is created before the memo check, so callers get an empty list rather than
        	// null when the rule returns early, fails or runs while backtracking.
        	list = new List<SimpleWhenExpression>();
        try 
    	    {
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 19) ) 
    	    {
    	    	return list; 
    	    }
            // StControls.g:761:2: ( WHEN e1= scalar_expression THEN e2= scalar_expression )+
            {
            	// Counts completed WHEN ... THEN pairs; the loop needs at least one before a
            	// non-WHEN token may end it.
            	int cnt27 = 0;
            	while (true) 
            	{
            	    int alt27 = 2;
            	    int LA27_0 = input.LA(1);
            	    
            	    if ( (LA27_0 == WHEN) )
            	    {
            	        alt27 = 1;
            	    }
            	    
            	    if (alt27 != 1)
            	    {
            	        // After one or more pairs any non-WHEN token, such as ELSE or END, ends
            	        // the list; with none, a real parse throws EarlyExitException and
            	        // speculation fails quietly.
            	        if ( cnt27 >= 1 ) break;
            	        if ( state.backtracking > 0 ) {state.failed = true; return list;}
            	        EarlyExitException eee = new EarlyExitException(21, input);
            	        throw eee;
            	    }

            	    // StControls.g:762:3: WHEN e1= scalar_expression THEN e2= scalar_expression
            	    Match(input,WHEN,FOLLOW_WHEN_in_simple_when_list960); if (state.failed) return list;
            	    PushFollow(FOLLOW_scalar_expression_in_simple_when_list964);
            	    // Here the WHEN operand is a scalar value to be compared with the CASE
            	    // subject, unlike searched_when_list which parses a logical condition at this
            	    // point.
            	    e1 = scalar_expression();
            	    state._fsp--;
            	    if (state.failed) return list;
            	    // THEN is required between the compared value and the result value.
            	    Match(input,THEN,FOLLOW_THEN_in_simple_when_list966); if (state.failed) return list;
            	    PushFollow(FOLLOW_scalar_expression_in_simple_when_list970);
            	    e2 = scalar_expression();
            	    state._fsp--;
            	    if (state.failed) return list;
            	    if ( state.backtracking == 0 ) 
            	    {
            	       // Pairs are appended in source order, so "WHEN 1 THEN 10 WHEN 2 THEN 20"
            	       // gives two entries, the pair of 1 and 10 first.
            	       list.Add(CaseExpression.When(e1, e2)); 
            	    }

            	    cnt27++;
            	}

            }

        }
            catch (RecognitionException re) 
            {
                // After recovery the caller receives whatever pairs were added before the error.
                ReportError(re);
                Recover(input,re);
        	}
        	finally 
    	    {
            if ( state.backtracking > 0 ) 
            {
                Memoize(input, 19, simple_when_list_StartIndex); 
            }
        }
        return list;
    }

    // $ANTLR start "simple_case_epxression"
    // StControls.g:789:1: simple_case_epxression returns [CaseExpression val = null] : CASE e1= scalar_expression list= simple_when_list ( ELSE e2= scalar_expression )? END ;
    public St.Controls.Expressions.CaseExpression simple_case_epxression() // throws RecognitionException [1]
    {   
        // Stays null unless the whole CASE ... END form is matched in a real parse.
        CaseExpression val = null;
        int simple_case_epxression_StartIndex = input.Index;
        ScalarExpression e1 = default(ScalarExpression);
        System.Collections.Generic.List<St.Controls.Expressions.SimpleWhenExpression> list = default(System.Collections.Generic.List<St.Controls.Expressions.SimpleWhenExpression>);
        ScalarExpression e2 = default(ScalarExpression);

        try 
    	    {
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 20) ) 
    	    {
    	    	return val; 
    	    }
            // StControls.g:790:2: CASE e1= scalar_expression list= simple_when_list ( ELSE e2= scalar_expression )? END
            {
            	// Token 9 is CASE; the scalar expression right after it is the subject, which is
            	// what separates this form from searched_case_expression.
            	Match(input,9,FOLLOW_CASE_in_simple_case_epxression987); if (state.failed) return val;
            	PushFollow(FOLLOW_scalar_expression_in_simple_case_epxression991);
            	e1 = scalar_expression();
            	state._fsp--;
            	if (state.failed) return val;
            	PushFollow(FOLLOW_simple_when_list_in_simple_case_epxression995);
            	// At least one WHEN pair must follow the subject, as simple_when_list fails on an
            	// empty list.
            	list = simple_when_list();
            	state._fsp--;
            	if (state.failed) return val;
            	// StControls.g:792:3: ( ELSE e2= scalar_expression )?
            	int alt28 = 2;
            	int LA28_0 = input.LA(1);
            	
            	// ELSE is optional; without it e2 keeps its default null and that null is passed
            	// to CaseExpression.Case as the fallback.
            	if ( (LA28_0 == ELSE) )
            	{
            	    alt28 = 1;
            	}
            	switch (alt28) 
            	{
            	    case 1 :
            	        // StControls.g:792:4: ELSE e2= scalar_expression
            	        {
            	        	Match(input,ELSE,FOLLOW_ELSE_in_simple_case_epxression998); if (state.failed) return val;
            	        	PushFollow(FOLLOW_scalar_expression_in_simple_case_epxression1002);
            	        	e2 = scalar_expression();
            	        	state._fsp--;
            	        	if (state.failed) return val;

            	        }
            	        break;

            	}

            	// END is required whether or not an ELSE part was present.
            	Match(input,END,FOLLOW_END_in_simple_case_epxression1006); if (state.failed) return val;
            	if ( state.backtracking == 0 ) 
            	{
            	  // Example: "CASE x WHEN 1 THEN 10 ELSE 0 END" gives Case(x, list, 0) where list
            	  // holds the single pair of 1 and 10.
            	  val = CaseExpression.Case(e1, list, e2); 
            	}

            }

        }
            catch (RecognitionException re) 
            {
                // After recovery val stays null even if the subject and WHEN list were parsed.
                ReportError(re);
                Recover(input,re);
        	}
        	finally 
    	    {
            if ( state.backtracking > 0 ) 
            {
                Memoize(input, 20, simple_case_epxression_StartIndex); 
            }
        }
        return val;
    }

    // $ANTLR start "searched_when_list"
    // StControls.g:826:1: searched_when_list returns [List<SearchedWhenExpression> list = new List<SearchedWhenExpression>()] : ( WHEN e1= logical_expression THEN e2= scalar_expression )+ ;
    public System.Collections.Generic.List<St.Controls.Expressions.SearchedWhenExpression> searched_when_list() // throws RecognitionException [1]
    {   
        // Created at declaration, so an early, failed or speculative return still yields an empty
        // list rather than null.
        List<SearchedWhenExpression> list =  new List<SearchedWhenExpression>();
        int searched_when_list_StartIndex = input.Index;
        LogicalExpression e1 = default(LogicalExpression);
        ScalarExpression e2 = default(ScalarExpression);

        try 
    	    {
    	    // A stored outcome skips re-parsing every condition and result when speculation
    	    // returns to this position.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 21) ) 
    	    {
    	    	return list; 
    	    }
            // StControls.g:828:2: ( WHEN e1= logical_expression THEN e2= scalar_expression )+
            {
            	int cnt29 = 0;
            	while (true) 
            	{
            	    int alt29 = 2;
            	    int LA29_0 = input.LA(1);
            	    
            	    if ( (LA29_0 == WHEN) )
            	    {
            	        alt29 = 1;
            	    }
            	    
            	    if (alt29 != 1)
            	    {
            	        // As in simple_when_list, one pair is the minimum; a bare CASE followed by
            	        // ELSE or END fails here.
            	        if ( cnt29 >= 1 ) break;
            	        if ( state.backtracking > 0 ) {state.failed = true; return list;}
            	        EarlyExitException eee = new EarlyExitException(23, input);
            	        throw eee;
            	    }

            	    // StControls.g:829:3: WHEN e1= logical_expression THEN e2= scalar_expression
            	    Match(input,WHEN,FOLLOW_WHEN_in_searched_when_list1026); if (state.failed) return list;
            	    PushFollow(FOLLOW_logical_expression_in_searched_when_list1030);
            	    // Each WHEN condition is a full logical expression, e.g. "a > 5", rather than
            	    // a value compared with a subject.
            	    e1 = logical_expression();
            	    state._fsp--;
            	    if (state.failed) return list;
            	    Match(input,THEN,FOLLOW_THEN_in_searched_when_list1032); if (state.failed) return list;
            	    PushFollow(FOLLOW_scalar_expression_in_searched_when_list1036);
            	    e2 = scalar_expression();
            	    state._fsp--;
            	    if (state.failed) return list;
            	    if ( state.backtracking == 0 ) 
            	    {
            	       // The condition and result are appended in source order; evaluation order
            	       // of the pairs follows this list.
            	       list.Add(CaseExpression.When(e1, e2)); 
            	    }

            	    cnt29++;
            	}

            }

        }
            catch (RecognitionException re) 
            {
                // After recovery the caller receives the pairs added before the error.
                ReportError(re);
                Recover(input,re);
        	}
        	finally 
    	    {
            if ( state.backtracking > 0 ) 
            {
                Memoize(input, 21, searched_when_list_StartIndex); 
            }
        }
        return list;
    }

    // $ANTLR start "searched_case_expression"
    // StControls.g:855:1: searched_case_expression returns [CaseExpression val = null] : CASE list= searched_when_list ( ELSE e2= scalar_expression )? END ;
    public St.Controls.Expressions.CaseExpression searched_case_expression() // throws RecognitionException [1]
    {   
        // Stays null unless CASE, the WHEN list and END are all matched in a real parse.
        CaseExpression val = null;
        int searched_case_expression_StartIndex = input.Index;
        System.Collections.Generic.List<St.Controls.Expressions.SearchedWhenExpression> list = default(System.Collections.Generic.List<St.Controls.Expressions.SearchedWhenExpression>);
        ScalarExpression e2 = default(ScalarExpression);

        try 
    	    {
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 22) ) 
    	    {
    	    	return val; 
    	    }
            // StControls.g:856:2: CASE list= searched_when_list ( ELSE e2= scalar_expression )? END
            {
            	// CASE (type 9) is followed directly by the WHEN list, with no subject expression
            	// between them.
            	Match(input,9,FOLLOW_CASE_in_searched_case_expression1053); if (state.failed) return val;
            	PushFollow(FOLLOW_searched_when_list_in_searched_case_expression1057);
            	list = searched_when_list();
            	state._fsp--;
            	if (state.failed) return val;
            	// StControls.g:856:32: ( ELSE e2= scalar_expression )?
            	int alt30 = 2;
            	// ELSE is optional; without it e2 stays null and the CASE has no explicit fallback
            	// value.
            	int LA30_0 = input.LA(1);
            	
            	if ( (LA30_0 == ELSE) )
            	{
            	    alt30 = 1;
            	}
            	switch (alt30) 
            	{
            	    case 1 :
            	        // StControls.g:857:3: ELSE e2= scalar_expression
            	        {
            	        	Match(input,ELSE,FOLLOW_ELSE_in_searched_case_expression1060); if (state.failed) return val;
            	        	PushFollow(FOLLOW_scalar_expression_in_searched_case_expression1064);
            	        	e2 = scalar_expression();
            	        	state._fsp--;
            	        	if (state.failed) return val;

            	        }
            	        break;

            	}

            	// END closes the expression in every form, with or without ELSE.
            	Match(input,END,FOLLOW_END_in_searched_case_expression1068); if (state.failed) return val;
            	if ( state.backtracking == 0 ) 
            	{
            	  // Example: "CASE WHEN a > 5 THEN 1 ELSE 0 END" gives Case with one
            	  // condition/result pair and 0 as the fallback; without ELSE the fallback passed
            	  // is null.
            	  val = CaseExpression.Case(list, e2); 
            	}

            }

        }
            catch (RecognitionException re) 
            {
                // After recovery val stays null and the parsed WHEN list is discarded.
                ReportError(re);
                Recover(input,re);
        	}
        	finally 
    	    {
            if ( state.backtracking > 0 ) 
            {
                // Stored only during speculation, under this rule's start position.
                Memoize(input, 22, searched_case_expression_StartIndex); 
            }
        }
        return val;
    }
}
}
