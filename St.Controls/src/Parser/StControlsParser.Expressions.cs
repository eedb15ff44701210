/*
 * Turns a token stream into expression and rule objects by recursive descent. logical_expression
 * splits on OR, logical_and_expression splits on AND, logical_not reads an optional NOT, and
 * logical_comparison reads a two- or three-operand comparison, an IN or BETWEEN test, or a
 * parenthesised logical expression. Each scalar operand passes down through scalar_expression
 * (sums), multiplicative_expression, unary_expression and primary_expression, and can loop back to
 * scalar_expression inside parentheses. rule reads the same comparison shapes as
 * logical_comparison but builds a Rule. All methods share the parser's input and state: actions
 * run only when state.backtracking is zero, outcomes are memoized per rule index while
 * backtracking, and errors are reported and recovered locally, so a method can return null or a
 * partly built object.
 */
using System.Collections.Generic;
using System.Linq;
using Antlr.Runtime;
using IList = System.Collections.IList;
using ArrayList = System.Collections.ArrayList;
using Stack = Antlr.Runtime.Collections.StackList;

using IDictionary = System.Collections.IDictionary;
using Hashtable = System.Collections.Hashtable;

using St.Controls.Expressions;
using St.Controls.Rules;
using IEnumerable = System.Collections.IEnumerable;
namespace St.Controls.Parser {
public partial class StControlsParser : Antlr.Runtime.Parser {
    // $ANTLR start "case_expression"
    // StControlsParser.g:192:1: case_expression returns [CaseExpression obj] : ( simple_case_epxression | searched_case_expression );
    public  CaseExpression case_expression() // throws RecognitionException [1]
    {   

        // Stays null while backtracking, because the assignments below sit in action blocks that
        // run only at backtracking level zero. It also stays null when an error is caught before
        // an alternative finishes.
        CaseExpression obj = null;
        	// The position where the rule starts is kept so the finally block can memoize this
        	// attempt under that position.
        	int case_expression_StartIndex = input.Index;

        CaseExpression simple_case_epxression1 = default(CaseExpression);

        CaseExpression searched_case_expression2 = default(CaseExpression);

        try 
    	{
    	    // While speculating, a memo entry for rule index 23 at this position makes the method
    	    // return without parsing again. The ANTLR runtime then either moves the input past the
    	    // recorded stop point or sets state.failed for a recorded failure.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 23) ) 
    	    {
    	    	return obj; 
    	    }
            // StControlsParser.g:194:5: ( simple_case_epxression | searched_case_expression )
            int alt25 = 2;
            // The choice between the simple and searched forms comes from dfa25, not a one-token
            // switch, so the prediction may look beyond the first token before either method is
            // called.
            alt25 = dfa25.Predict(input);
            switch (alt25) 
            {
                case 1 :
                    // StControlsParser.g:194:10: simple_case_epxression
                    {
                    	// PushFollow records the follow set that error recovery inside the called
                    	// method uses. The decrement of followingStackPointer right after the call
                    	// removes it again, so every call must keep this pair balanced.
                    	PushFollow(FOLLOW_simple_case_epxression_in_case_expression1085);
                    	simple_case_epxression1 = simple_case_epxression();
                    	state._fsp--;
                    	// While backtracking, a mismatch is signalled through state.failed rather
                    	// than an exception. Every call is therefore checked and the method
                    	// unwinds at once, and the finally block still memoizes the failure.
                    	if (state.failed) return obj;
                    	// Object building is skipped during speculative passes, so a failed trial
                    	// never leaves half-built expressions behind.
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   obj = simple_case_epxression1; 
                    	}

                    }
                    break;
                case 2 :
                    // StControlsParser.g:195:13: searched_case_expression
                    {
                    	PushFollow(FOLLOW_searched_case_expression_in_case_expression1094);
                    	searched_case_expression2 = searched_case_expression();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   obj = searched_case_expression2; 
                    	}

                    }
                    break;

            }
        }
        catch (RecognitionException re) 
    	{
            // Outside backtracking a mismatch throws. It is reported here, and Recover then skips
            // tokens to a resynchronisation point, so the caller continues with obj still null
            // instead of seeing the exception.
            ReportError(re);
            Recover(input,re);
        }
        finally 
    	{
            // Memo entries are recorded only while speculating. The index 23 must match the one
            // checked in AlreadyParsedRule and must stay distinct from the other rules' indexes,
            // 24 to 33 here.
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 23, case_expression_StartIndex); 
            }
        }
        return obj;
    }
    // $ANTLR end "case_expression"


    // $ANTLR start "primary_expression"
    // StControlsParser.g:198:1: primary_expression returns [ScalarExpression obj] : ( case_expression | scalar_function | address | constant | macro | '(' scalar_expression ')' );
    public  ScalarExpression primary_expression() // throws RecognitionException [1]
    {   

        // Null when backtracking, when no alternative matches, or when an error is recovered from.
        ScalarExpression obj = null;
        	int primary_expression_StartIndex = input.Index;

        ScalarExpression case_expression5 = default(ScalarExpression);

        ScalarExpression scalar_function6 = default(ScalarExpression);

        ScalarExpression address7 = default(ScalarExpression);

        ScalarExpression constant8 = default(ScalarExpression);

        ScalarExpression macro9 = default(ScalarExpression);

        ScalarExpression scalar_expression10 = default(ScalarExpression);

        try 
    	{
    	    // A memo hit under rule index 24 ends a speculative attempt early, reusing the earlier
    	    // outcome at this position.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 24) ) 
    	    {
    	    	return obj; 
    	    }
            // StControlsParser.g:200:4: ( case_expression | scalar_function | address | constant | macro | '(' scalar_expression ')' )
            int alt26 = 6;
            // One token of lookahead is enough to pick the primary form: 9 goes to
            // case_expression, 16 to scalar_function, 25 or 27 to address, 14 or 15 to constant,
            // 19 to macro and 42 to the parenthesised form. A new kind of primary needs its token
            // added here, because every other token falls to the default branch.
            switch ( input.LA(1) ) 
            {
            case 9:
            	{
                alt26 = 1;
                }
                break;
            case 16:
            	{
                alt26 = 2;
                }
                break;
            case 25:
            case 27:
            	{
                alt26 = 3;
                }
                break;
            case 14:
            case 15:
            	{
                alt26 = 4;
                }
                break;
            case 19:
            	{
                alt26 = 5;
                }
                break;
            case 42:
            	{
                alt26 = 6;
                }
                break;
            	default:
            	    // During backtracking an unexpected token only marks the attempt as failed, so
            	    // the enclosing prediction can try another path without an exception being
            	    // built.
            	    if ( state.backtracking > 0 ) {state.failed = true; return obj;}
            	    NoViableAltException nvae_d26s0 =
            	        new NoViableAltException("", 26, 0, input);

            	    // Outside backtracking the exception is caught by this method's own catch
            	    // block, which reports it and recovers.
            	    throw nvae_d26s0;
            }

            switch (alt26) 
            {
                case 1 :
                    // StControlsParser.g:200:7: case_expression
                    {
                    	PushFollow(FOLLOW_case_expression_in_primary_expression1112);
                    	case_expression5 = case_expression();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   obj = case_expression5; 
                    	}

                    }
                    break;
                case 2 :
                    // StControlsParser.g:201:8: scalar_function
                    {
                    	PushFollow(FOLLOW_scalar_function_in_primary_expression1121);
                    	scalar_function6 = scalar_function();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   obj = scalar_function6; 
                    	}

                    }
                    break;
                case 3 :
                    // StControlsParser.g:202:7: address
                    {
                    	PushFollow(FOLLOW_address_in_primary_expression1130);
                    	address7 = address();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   obj = address7; 
                    	}

                    }
                    break;
                case 4 :
                    // StControlsParser.g:203:8: constant
                    {
                    	PushFollow(FOLLOW_constant_in_primary_expression1139);
                    	constant8 = constant();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   obj = constant8; 
                    	}

                    }
                    break;
                case 5 :
                    // StControlsParser.g:204:7: macro
                    {
                    	PushFollow(FOLLOW_macro_in_primary_expression1148);
                    	macro9 = macro();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   obj = macro9; 
                    	}

                    }
                    break;
                case 6 :
                    // StControlsParser.g:205:7: '(' scalar_expression ')'
                    {
                    	// Token 42 is the opening parenthesis, and the closing one (43) is matched
                    	// after the inner expression. A failed match returns at once while
                    	// backtracking.
                    	Match(input,42,FOLLOW_42_in_primary_expression1155); if (state.failed) return obj;
                    	PushFollow(FOLLOW_scalar_expression_in_primary_expression1159);
                    	scalar_expression10 = scalar_expression();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	Match(input,43,FOLLOW_43_in_primary_expression1161); if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   // Parentheses add no node of their own: grouping survives because the
                    	   // inner scalar_expression becomes one operand of the caller. For
                    	   // example, (a + b) * c gives the multiplicative list [a + b, c], and
                    	   // the sum is a single item.
                    	   obj = scalar_expression10; 
                    	}

                    }
                    break;

            }
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 24, primary_expression_StartIndex); 
            }
        }
        // The result can be null after recovery, and callers that add it to a list pass that null
        // along.
        return obj;
    }
    // $ANTLR end "primary_expression"


    // $ANTLR start "logical_comparison"
    // StControlsParser.g:209:1: logical_comparison returns [LogicalExpression obj] : ( scalar_expression comparison_operator scalar_expression comparison_operator scalar_expression | scalar_expression comparison_operator scalar_expression | logical_in | logical_between | '(' logical_expression ')' );
    public  LogicalExpression logical_comparison() // throws RecognitionException [1]
    {   

        // Remains null during backtracking or after a recovered error.
        LogicalExpression obj = null;
        	int logical_comparison_StartIndex = input.Index;

        ScalarExpression scalar_expression11 = default(ScalarExpression);

        Operator comparison_operator12 = default(Operator);

        ScalarExpression scalar_expression13 = default(ScalarExpression);

        Operator comparison_operator14 = default(Operator);

        ScalarExpression scalar_expression15 = default(ScalarExpression);

        ScalarExpression scalar_expression16 = default(ScalarExpression);

        Operator comparison_operator17 = default(Operator);

        ScalarExpression scalar_expression18 = default(ScalarExpression);

        LogicalExpression logical_in19 = default(LogicalExpression);

        LogicalExpression logical_between20 = default(LogicalExpression);

        LogicalExpression logical_expression21 = default(LogicalExpression);

        try 
    	{
    	    // Rule index 25 identifies this method's memo entries.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 25) ) 
    	    {
    	    	return obj; 
    	    }
            // StControlsParser.g:211:5: ( scalar_expression comparison_operator scalar_expression comparison_operator scalar_expression | scalar_expression comparison_operator scalar_expression | logical_in | logical_between | '(' logical_expression ')' )
            int alt27 = 5;
            // dfa27 has to separate shapes that share long prefixes. A three-operand comparison
            // and a two-operand one only differ after the second operand. A leading '(' can open
            // either a parenthesised logical expression, such as (a = 1 OR b = 2), or a
            // parenthesised scalar that starts a comparison, such as (a + 1) > b. So the
            // prediction may need to look far ahead.
            alt27 = dfa27.Predict(input);
            switch (alt27) 
            {
                case 1 :
                    // StControlsParser.g:211:9: scalar_expression comparison_operator scalar_expression comparison_operator scalar_expression
                    {
                    	// Three operands and two operators are read in source order. For example,
                    	// 0 <= x < 10 reaches Difference as (0, <=, x, <, 10), and the operator
                    	// order must match the operand order.
                    	PushFollow(FOLLOW_scalar_expression_in_logical_comparison1180);
                    	scalar_expression11 = scalar_expression();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	PushFollow(FOLLOW_comparison_operator_in_logical_comparison1186);
                    	comparison_operator12 = comparison_operator();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	PushFollow(FOLLOW_scalar_expression_in_logical_comparison1192);
                    	scalar_expression13 = scalar_expression();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	PushFollow(FOLLOW_comparison_operator_in_logical_comparison1198);
                    	comparison_operator14 = comparison_operator();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	PushFollow(FOLLOW_scalar_expression_in_logical_comparison1204);
                    	scalar_expression15 = scalar_expression();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   // Both operators and all three operands go into a single Difference
                    	   // call, so x is compared against both bounds in one node.
                    	   obj = LogicalExpression.Difference(scalar_expression11, comparison_operator12, scalar_expression13, comparison_operator14, scalar_expression15); 
                    	}

                    }
                    break;
                case 2 :
                    // StControlsParser.g:213:9: scalar_expression comparison_operator scalar_expression
                    {
                    	PushFollow(FOLLOW_scalar_expression_in_logical_comparison1215);
                    	// The two-operand form, such as x = 5, becomes Difference(x, =, 5). The
                    	// same factory is called with a shorter argument list.
                    	scalar_expression16 = scalar_expression();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	PushFollow(FOLLOW_comparison_operator_in_logical_comparison1218);
                    	comparison_operator17 = comparison_operator();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	PushFollow(FOLLOW_scalar_expression_in_logical_comparison1223);
                    	scalar_expression18 = scalar_expression();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   obj = LogicalExpression.Difference(scalar_expression16, comparison_operator17, scalar_expression18); 
                    	}

                    }
                    break;
                case 3 :
                    // StControlsParser.g:214:9: logical_in
                    {
                    	// IN and BETWEEN tests come back already built as LogicalExpression
                    	// objects and are passed through unchanged.
                    	PushFollow(FOLLOW_logical_in_in_logical_comparison1231);
                    	logical_in19 = logical_in();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   obj = logical_in19; 
                    	}

                    }
                    break;
                case 4 :
                    // StControlsParser.g:215:11: logical_between
                    {
                    	PushFollow(FOLLOW_logical_between_in_logical_comparison1238);
                    	logical_between20 = logical_between();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   obj = logical_between20; 
                    	}

                    }
                    break;
                case 5 :
                    // StControlsParser.g:216:9: '(' logical_expression ')'
                    {
                    	// Parenthesised logical expressions re-enter the top of the logical chain,
                    	// so OR can appear inside a comparison slot. For example, NOT (a = 1 OR b
                    	// = 2) negates the whole disjunction.
                    	Match(input,42,FOLLOW_42_in_logical_comparison1245); if (state.failed) return obj;
                    	PushFollow(FOLLOW_logical_expression_in_logical_comparison1247);
                    	logical_expression21 = logical_expression();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	Match(input,43,FOLLOW_43_in_logical_comparison1249); if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   // The inner result is returned as is, with no node for the parentheses
                    	   // themselves.
                    	   obj = logical_expression21; 
                    	}

                    }
                    break;

            }
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 25, logical_comparison_StartIndex); 
            }
        }
        return obj;
    }
    // $ANTLR end "logical_comparison"

    public class logical_not_scope {
        /// <summary>
        /// Set when a NOT token precedes the comparison in the current logical_not call.
        /// </summary>
        public  bool v;
    }
    /// <summary>
    /// Holds one scope per active logical_not call. A parenthesised logical expression can call
    /// logical_not again before the outer call finishes, for example NOT (a = 1 AND NOT b = 2), and
    /// the stack keeps the inner NOT flag from overwriting the outer one.
    /// </summary>
    // logical_not_stack is declared with the other scope stacks in Parser/StControlsParser.cs.

    // $ANTLR start "logical_not"
    // StControlsParser.g:218:1: logical_not returns [LogicalExpression obj] : ( NOT )? logical_comparison ;
    public  LogicalExpression logical_not() // throws RecognitionException [1]
    {
    	// The scope is pushed before the try block, so the Pop in the finally block always matches
    	// it, even when the memo check returns early.
    	logical_not_stack.Push(new logical_not_scope());
        LogicalExpression obj = null;
        	int logical_not_StartIndex = input.Index;

        LogicalExpression logical_comparison22 = default(LogicalExpression);


        	((logical_not_scope)logical_not_stack.Peek()).v = false;

        try 
    	{
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 26) ) 
    	    {
    	    	return obj; 
    	    }
            // StControlsParser.g:221:5: ( ( NOT )? logical_comparison )
            // StControlsParser.g:221:9: ( NOT )? logical_comparison
            {
            	// StControlsParser.g:221:9: ( NOT )?
            	int alt28 = 2;
            	// dfa28 decides whether the optional NOT is present. When it predicts absence, the
            	// method goes straight to the comparison.
            	alt28 = dfa28.Predict(input);
            	switch (alt28) 
            	{
            	    case 1 :
            	        // StControlsParser.g:221:9: NOT
            	        {
            	        	// Token 8 is the NOT keyword. The flag is set only outside
            	        	// backtracking, the same condition under which it is read below.
            	        	Match(input,8,FOLLOW_NOT_in_logical_not1271); if (state.failed) return obj;
            	        	if ( state.backtracking == 0 ) 
            	        	{
            	        	   ((logical_not_scope)logical_not_stack.Peek()).v = true; 
            	        	}

            	        }
            	        break;

            	}

            	PushFollow(FOLLOW_logical_comparison_in_logical_not1279);
            	logical_comparison22 = logical_comparison();
            	state._fsp--;
            	if (state.failed) return obj;
            	if ( state.backtracking == 0 ) 
            	{
            	   // A leading NOT wraps the comparison in a unary LOGIC_NOT node. Otherwise the
            	   // comparison object is returned without any wrapper.
            	   if(((logical_not_scope)logical_not_stack.Peek()).v) obj = LogicalExpression.Unary(Operator.LOGIC_NOT, logical_comparison22);
            	   else obj = logical_comparison22; 
            	}

            }
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 26, logical_not_StartIndex); 
            }
        	// Popping in finally keeps the scope stack's depth equal to the call depth after early
        	// returns, speculative failures and recovered errors.
        	logical_not_stack.Pop();
        }
        return obj;
    }
    // $ANTLR end "logical_not"

    public class logical_and_expression_scope {
        /// <summary>
        /// Collects the operands of the current AND chain, each tagged with the operator that joins
        /// it to the previous one.
        /// </summary>
        public  BinaryLogicalExpression bin;
    }
    /// <summary>
    /// One scope per active call, so nested AND chains inside parentheses each build their own
    /// list.
    /// </summary>
    // logical_and_expression_stack is declared with the other scope stacks in Parser/StControlsParser.cs.

    // $ANTLR start "logical_and_expression"
    // StControlsParser.g:224:1: logical_and_expression returns [LogicalExpression obj] : f= logical_not ( AND g= logical_not )* ;
    public  LogicalExpression logical_and_expression() // throws RecognitionException [1]
    {
    	// Pushed before the try so the Pop in finally is always balanced. A fresh Binary is
    	// created for every call, even when the memo check returns early and the list is
    	// discarded.
    	logical_and_expression_stack.Push(new logical_and_expression_scope());
        LogicalExpression obj = null;
        	int logical_and_expression_StartIndex = input.Index;

        // f is kept apart from the list so a chain with a single operand can be returned without a
        // wrapper.
        LogicalExpression f = default(LogicalExpression);

        LogicalExpression g = default(LogicalExpression);




        	((logical_and_expression_scope)logical_and_expression_stack.Peek()).bin = LogicalExpression.Binary();

        try 
    	{
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 27) ) 
    	    {
    	    	return obj; 
    	    }
            // StControlsParser.g:227:5: (f= logical_not ( AND g= logical_not )* )
            // StControlsParser.g:227:9: f= logical_not ( AND g= logical_not )*
            {
            	PushFollow(FOLLOW_logical_not_in_logical_and_expression1306);
            	f = logical_not();
            	state._fsp--;
            	if (state.failed) return obj;
            	// The first operand is stored with OP_NONE because no operator precedes it. Each
            	// later operand carries the operator that links it to its left neighbour.
            	if ( state.backtracking == 0 ) 
            	{
            	   ((logical_and_expression_scope)logical_and_expression_stack.Peek()).bin.Add(Operator.OP_NONE, f); 
            	}
            	// StControlsParser.g:228:8: ( AND g= logical_not )*
            	do 
            	{
            	    int alt29 = 2;
            	    int LA29_0 = input.LA(1);

            	    // Token 4 is AND. The loop continues for as long as the next token is AND, so
            	    // the chain is consumed greedily.
            	    if ( (LA29_0 == 4) )
            	    {
            	        alt29 = 1;
            	    }

            	    if (alt29 != 1) break;

            	    // StControlsParser.g:228:9: AND g= logical_not
            	    {
            	    	// If the operand after AND fails during backtracking, the whole attempt
            	    	// fails, not just the loop.
            	    	Match(input,4,FOLLOW_AND_in_logical_and_expression1314); if (state.failed) return obj;
            	    	PushFollow(FOLLOW_logical_not_in_logical_and_expression1318);
            	    	g = logical_not();
            	    	state._fsp--;
            	    	if (state.failed) return obj;
            	    	if ( state.backtracking == 0 ) 
            	    	{
            	    	   ((logical_and_expression_scope)logical_and_expression_stack.Peek()).bin.Add(Operator.LOGIC_AND, g); 
            	    	}

            	    }
            	} while (true);

            	if ( state.backtracking == 0 ) 
            	{
            	   // For a = 1 AND b = 2 AND c = 3 the list holds [(OP_NONE, a = 1), (LOGIC_AND, b
            	   // = 2), (LOGIC_AND, c = 3)]. Its count is 3, so the flat list itself is
            	   // returned. For a lone a = 1 the count is 1 and f is returned directly, which
            	   // avoids a one-item Binary node.
            	   if(((logical_and_expression_scope)logical_and_expression_stack.Peek()).bin.Items.Count > 1){ obj = ((logical_and_expression_scope)logical_and_expression_stack.Peek()).bin;} else obj = f; 
            	}

            }
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 27, logical_and_expression_StartIndex); 
            }
        	// Removes this call's scope so the enclosing call's list is on top again.
        	logical_and_expression_stack.Pop();
        }
        return obj;
    }
    // $ANTLR end "logical_and_expression"

    public class logical_expression_scope {
        /// <summary>
        /// Collects the AND chains joined by OR in the current call.
        /// </summary>
        public  BinaryLogicalExpression bin;
    }
    /// <summary>
    /// Separate scopes keep an outer OR list and the OR list of a parenthesised sub-expression
    /// apart.
    /// </summary>
    // logical_expression_stack is declared with the other scope stacks in Parser/StControlsParser.cs.

    // $ANTLR start "logical_expression"
    // StControlsParser.g:230:1: logical_expression returns [LogicalExpression obj] : f= logical_and_expression ( OR g= logical_and_expression )* ;
    public  LogicalExpression logical_expression() // throws RecognitionException [1]
    {
    	// Pushed before the try block so the matching Pop in finally runs on every exit path.
    	logical_expression_stack.Push(new logical_expression_scope());
        LogicalExpression obj = null;
        	int logical_expression_StartIndex = input.Index;

        LogicalExpression f = default(LogicalExpression);

        LogicalExpression g = default(LogicalExpression);




        	((logical_expression_scope)logical_expression_stack.Peek()).bin = LogicalExpression.Binary();

        try 
    	{
    	    // Rule index 28 identifies this method's memo entries.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 28) ) 
    	    {
    	    	return obj; 
    	    }
            // StControlsParser.g:233:5: (f= logical_and_expression ( OR g= logical_and_expression )* )
            // StControlsParser.g:233:9: f= logical_and_expression ( OR g= logical_and_expression )*
            {
            	PushFollow(FOLLOW_logical_and_expression_in_logical_expression1348);
            	f = logical_and_expression();
            	state._fsp--;
            	if (state.failed) return obj;
            	// Each OR operand is a whole AND chain, which makes AND bind tighter than OR.
            	if ( state.backtracking == 0 ) 
            	{
            	   ((logical_expression_scope)logical_expression_stack.Peek()).bin.Add(Operator.OP_NONE, f); 
            	}
            	// StControlsParser.g:234:8: ( OR g= logical_and_expression )*
            	do 
            	{
            	    int alt30 = 2;
            	    int LA30_0 = input.LA(1);

            	    // Token 5 is OR. Any other token ends the disjunction and hands control back
            	    // to the caller.
            	    if ( (LA30_0 == 5) )
            	    {
            	        alt30 = 1;
            	    }

            	    if (alt30 != 1) break;

            	    // StControlsParser.g:234:9: OR g= logical_and_expression
            	    {
            	    	Match(input,5,FOLLOW_OR_in_logical_expression1356); if (state.failed) return obj;
            	    	PushFollow(FOLLOW_logical_and_expression_in_logical_expression1360);
            	    	g = logical_and_expression();
            	    	state._fsp--;
            	    	if (state.failed) return obj;
            	    	if ( state.backtracking == 0 ) 
            	    	{
            	    	   ((logical_expression_scope)logical_expression_stack.Peek()).bin.Add(Operator.LOGIC_OR, g); 
            	    	}

            	    }
            	} while (true);

            	if ( state.backtracking == 0 ) 
            	{
            	   // For a = 1 AND b = 2 OR c = 3 the list is [(OP_NONE, AND-list of a = 1 and b =
            	   // 2), (LOGIC_OR, c = 3)], and its count of 2 returns the list. A single AND
            	   // chain without OR comes back unwrapped as f.
            	   if(((logical_expression_scope)logical_expression_stack.Peek()).bin.Items.Count > 1){ obj = ((logical_expression_scope)logical_expression_stack.Peek()).bin;} else obj = f; 
            	}

            }
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 28, logical_expression_StartIndex); 
            }
        	// Removes this call's scope from the stack.
        	logical_expression_stack.Pop();
        }
        return obj;
    }
    // $ANTLR end "logical_expression"

    public class scalar_expression_scope {
        /// <summary>
        /// Collects the products joined by additive operators in the current call.
        /// </summary>
        public  BinaryExpression bin;
    }
    /// <summary>
    /// Scalar expressions nest through parentheses and function arguments, so each active call
    /// needs its own list.
    /// </summary>
    // scalar_expression_stack is declared with the other scope stacks in Parser/StControlsParser.cs.

    // $ANTLR start "scalar_expression"
    // StControlsParser.g:236:1: scalar_expression returns [ScalarExpression obj] : a= multiplicative_expression ( summ_operator b= multiplicative_expression )* ;
    public  ScalarExpression scalar_expression() // throws RecognitionException [1]
    {
    	// Pushed before the try so the Pop in finally stays balanced on every exit.
    	scalar_expression_stack.Push(new scalar_expression_scope());
        ScalarExpression obj = null;
        	int scalar_expression_StartIndex = input.Index;

        ScalarExpression a = default(ScalarExpression);

        ScalarExpression b = default(ScalarExpression);

        Operator summ_operator23 = default(Operator);



        	((scalar_expression_scope)scalar_expression_stack.Peek()).bin = ScalarExpression.Binary();

        try 
    	{
    	    // Rule index 29 identifies this method's memo entries.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 29) ) 
    	    {
    	    	return obj; 
    	    }
            // StControlsParser.g:239:5: (a= multiplicative_expression ( summ_operator b= multiplicative_expression )* )
            // StControlsParser.g:239:7: a= multiplicative_expression ( summ_operator b= multiplicative_expression )*
            {
            	PushFollow(FOLLOW_multiplicative_expression_in_scalar_expression1392);
            	a = multiplicative_expression();
            	state._fsp--;
            	if (state.failed) return obj;
            	// The first product is tagged OP_NONE. Later products carry the operator returned
            	// by summ_operator.
            	if ( state.backtracking == 0 ) 
            	{
            	   ((scalar_expression_scope)scalar_expression_stack.Peek()).bin.Add(Operator.OP_NONE, a); 
            	}
            	// StControlsParser.g:240:8: ( summ_operator b= multiplicative_expression )*
            	do 
            	{
            	    int alt31 = 2;
            	    // Whether another additive operator follows is decided by dfa31 rather than a
            	    // single token check. The loop ends as soon as the prediction is anything
            	    // other than the first alternative.
            	    alt31 = dfa31.Predict(input);
            	    if (alt31 != 1) break;

            	    // StControlsParser.g:240:9: summ_operator b= multiplicative_expression
            	    {
            	    	PushFollow(FOLLOW_summ_operator_in_scalar_expression1401);
            	    	summ_operator23 = summ_operator();
            	    	state._fsp--;
            	    	if (state.failed) return obj;
            	    	PushFollow(FOLLOW_multiplicative_expression_in_scalar_expression1405);
            	    	b = multiplicative_expression();
            	    	state._fsp--;
            	    	if (state.failed) return obj;
            	    	// Each product is stored with its own operator, so mixed chains such as a
            	    	// + b - c keep the sign of each term.
            	    	if ( state.backtracking == 0 ) 
            	    	{
            	    	   ((scalar_expression_scope)scalar_expression_stack.Peek()).bin.Add(summ_operator23, b); 
            	    	}

            	    }
            	} while (true);

            	if ( state.backtracking == 0 ) 
            	{
            	   // a + b - c gives the flat list [(OP_NONE, a), (+, b), (-, c)] with count 3,
            	   // and that list is returned. Any evaluation order comes from list position
            	   // rather than tree nesting. A single product is returned as a, without a
            	   // wrapper.
            	   if(((scalar_expression_scope)scalar_expression_stack.Peek()).bin.Items.Count > 1){ obj = ((scalar_expression_scope)scalar_expression_stack.Peek()).bin;} else obj = a; 
            	}

            }
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 29, scalar_expression_StartIndex); 
            }
        	// Removes this call's scope from the stack.
        	scalar_expression_stack.Pop();
        }
        return obj;
    }
    // $ANTLR end "scalar_expression"

    public class multiplicative_expression_scope {
        /// <summary>
        /// Collects the unary operands joined by multiplicative operators in the current call.
        /// </summary>
        public  BinaryExpression bin;
    }
    // multiplicative_expression_stack is declared with the other scope stacks in Parser/StControlsParser.cs.

    // $ANTLR start "multiplicative_expression"
    // StControlsParser.g:242:1: multiplicative_expression returns [ScalarExpression obj] : a= unary_expression ( multiply_operator b= unary_expression )* ;
    public  ScalarExpression multiplicative_expression() // throws RecognitionException [1]
    {
    	// Pushed before the try block so the finally Pop always matches it.
    	multiplicative_expression_stack.Push(new multiplicative_expression_scope());
        ScalarExpression obj = null;
        	int multiplicative_expression_StartIndex = input.Index;

        ScalarExpression a = default(ScalarExpression);

        ScalarExpression b = default(ScalarExpression);

        Operator multiply_operator24 = default(Operator);



        	((multiplicative_expression_scope)multiplicative_expression_stack.Peek()).bin = ScalarExpression.Binary();

        try 
    	{
    	    // Rule index 30 identifies this method's memo entries.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 30) ) 
    	    {
    	    	return obj; 
    	    }
            // StControlsParser.g:245:5: (a= unary_expression ( multiply_operator b= unary_expression )* )
            // StControlsParser.g:245:9: a= unary_expression ( multiply_operator b= unary_expression )*
            {
            	PushFollow(FOLLOW_unary_expression_in_multiplicative_expression1434);
            	a = unary_expression();
            	state._fsp--;
            	if (state.failed) return obj;
            	// Each operand of a sum is one call to this method, which makes products group
            	// before sums. For example, 2 + 3 * 4 gives the outer list [(OP_NONE, 2), (+,
            	// [(OP_NONE, 3), (*, 4)])].
            	if ( state.backtracking == 0 ) 
            	{
            	   ((multiplicative_expression_scope)multiplicative_expression_stack.Peek()).bin.Add(Operator.OP_NONE, a); 
            	}
            	// StControlsParser.g:246:8: ( multiply_operator b= unary_expression )*
            	do 
            	{
            	    int alt32 = 2;
            	    // dfa32 predicts whether a multiplicative operator continues the chain. Any
            	    // other prediction stops the loop.
            	    alt32 = dfa32.Predict(input);
            	    if (alt32 != 1) break;

            	    // StControlsParser.g:246:9: multiply_operator b= unary_expression
            	    {
            	    	PushFollow(FOLLOW_multiply_operator_in_multiplicative_expression1443);
            	    	multiply_operator24 = multiply_operator();
            	    	state._fsp--;
            	    	if (state.failed) return obj;
            	    	PushFollow(FOLLOW_unary_expression_in_multiplicative_expression1447);
            	    	b = unary_expression();
            	    	state._fsp--;
            	    	if (state.failed) return obj;
            	    	// The operand is stored with the operator returned by multiply_operator.
            	    	if ( state.backtracking == 0 ) 
            	    	{
            	    	   ((multiplicative_expression_scope)multiplicative_expression_stack.Peek()).bin.Add(multiply_operator24, b); 
            	    	}

            	    }
            	} while (true);

            	if ( state.backtracking == 0 ) 
            	{
            	   // With more than one operand the list is returned. A lone operand comes back
            	   // unwrapped as a, so plain values pass through this level unchanged.
            	   if(((multiplicative_expression_scope)multiplicative_expression_stack.Peek()).bin.Items.Count > 1){ obj = ((multiplicative_expression_scope)multiplicative_expression_stack.Peek()).bin;} else obj = a; 
            	}

            }
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 30, multiplicative_expression_StartIndex); 
            }
        	// Removes this call's scope from the stack.
        	multiplicative_expression_stack.Pop();
        }
        return obj;
    }
    // $ANTLR end "multiplicative_expression"


    // $ANTLR start "unary_expression"
    // StControlsParser.g:251:1: unary_expression returns [ScalarExpression obj] : ( primary_expression | unary_operator a= unary_expression );
    public  ScalarExpression unary_expression() // throws RecognitionException [1]
    {   

        // Null while backtracking or after a recovered error.
        ScalarExpression obj = null;
        	int unary_expression_StartIndex = input.Index;

        ScalarExpression primary_expression25 = default(ScalarExpression);

        Operator unary_operator26 = default(Operator);

        ScalarExpression a = default(ScalarExpression);

        try 
    	{
    	    // Rule index 31 identifies this method's memo entries.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 31) ) 
    	    {
    	    	return obj; 
    	    }
            // StControlsParser.g:254:5: ( primary_expression | unary_operator a= unary_expression )
            int alt33 = 2;
            // dfa33 chooses between a primary value and a leading unary operator.
            alt33 = dfa33.Predict(input);
            switch (alt33) 
            {
                case 1 :
                    // StControlsParser.g:254:7: primary_expression
                    {
                    	PushFollow(FOLLOW_primary_expression_in_unary_expression1468);
                    	primary_expression25 = primary_expression();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   obj = primary_expression25; 
                    	}

                    }
                    break;
                case 2 :
                    // StControlsParser.g:255:8: unary_operator a= unary_expression
                    {
                    	PushFollow(FOLLOW_unary_operator_in_unary_expression1475);
                    	unary_operator26 = unary_operator();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	PushFollow(FOLLOW_unary_expression_in_unary_expression1479);
                    	// The method calls itself for the operand, so repeated prefix operators
                    	// nest from the outside in: op op x becomes Unary(op, Unary(op, x)).
                    	// Because multiplicative_expression calls this method for each factor,
                    	// unary operators bind tighter than multiplication.
                    	a = unary_expression();
                    	state._fsp--;
                    	if (state.failed) return obj;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   obj = ScalarExpression.Unary(unary_operator26, a); 
                    	}

                    }
                    break;

            }
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 31, unary_expression_StartIndex); 
            }
        }
        return obj;
    }
    // $ANTLR end "unary_expression"


    // $ANTLR start "argument_expression_list"
    // StControlsParser.g:258:1: argument_expression_list returns [IList<ScalarExpression> obj] : a= scalar_expression ( ',' a= scalar_expression )* ;
    public  IList<ScalarExpression> argument_expression_list() // throws RecognitionException [1]
    {   

        // The list is created before the memo check and the try block, so the caller always
        // receives a non-null list. It is empty while backtracking, because the Add calls are
        // actions.
        IList<ScalarExpression> obj = null;
        	int argument_expression_list_StartIndex = input.Index;

        ScalarExpression a = default(ScalarExpression);

        // After a recovered error the list holds only the arguments parsed before the failure.
        obj = new List<ScalarExpression>(); 
        try 
    	{
    	    // Rule index 32 identifies this method's memo entries.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 32) ) 
    	    {
    	    	return obj; 
    	    }
            // StControlsParser.g:260:5: (a= scalar_expression ( ',' a= scalar_expression )* )
            // StControlsParser.g:260:8: a= scalar_expression ( ',' a= scalar_expression )*
            {
            	PushFollow(FOLLOW_scalar_expression_in_argument_expression_list1505);
            	a = scalar_expression();
            	state._fsp--;
            	if (state.failed) return obj;
            	if ( state.backtracking == 0 ) 
            	{
            	   // Arguments are appended in source order, and one list entry is added per
            	   // parsed expression.
            	   obj.Add(a); 
            	}
            	// StControlsParser.g:261:8: ( ',' a= scalar_expression )*
            	do 
            	{
            	    int alt34 = 2;
            	    int LA34_0 = input.LA(1);

            	    // Token 23 is the comma between arguments. The loop stops at the first token
            	    // that is not a comma, so a trailing comma leads into a failed
            	    // scalar_expression.
            	    if ( (LA34_0 == 23) )
            	    {
            	        alt34 = 1;
            	    }

            	    if (alt34 != 1) break;

            	    // StControlsParser.g:261:9: ',' a= scalar_expression
            	    {
            	    	Match(input,23,FOLLOW_23_in_argument_expression_list1514); if (state.failed) return obj;
            	    	PushFollow(FOLLOW_scalar_expression_in_argument_expression_list1518);
            	    	a = scalar_expression();
            	    	state._fsp--;
            	    	if (state.failed) return obj;
            	    	if ( state.backtracking == 0 ) 
            	    	{
            	    	   // Arguments after the first are appended one per comma.
            	    	   obj.Add(a); 
            	    	}

            	    }
            	} while (true);


            }
        }
        catch (RecognitionException re) 
    	{
            ReportError(re);
            Recover(input,re);
        }
        finally 
    	{
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 32, argument_expression_list_StartIndex); 
            }
        }
        return obj;
    }
    // $ANTLR end "argument_expression_list"


    // $ANTLR start "rule"
    // StControlsParser.g:264:1: rule returns [Rule r] : ( scalar_expression comparison_operator scalar_expression comparison_operator scalar_expression | scalar_expression comparison_operator scalar_expression );
    public  Rule rule() // throws RecognitionException [1]
    {   

        // Stays null unless an alternative completes while backtracking is zero.
        Rule r = null;
        	int rule_StartIndex = input.Index;

        ScalarExpression scalar_expression27 = default(ScalarExpression);

        Operator comparison_operator28 = default(Operator);

        ScalarExpression scalar_expression29 = default(ScalarExpression);

        Operator comparison_operator30 = default(Operator);

        ScalarExpression scalar_expression31 = default(ScalarExpression);

        ScalarExpression scalar_expression32 = default(ScalarExpression);

        Operator comparison_operator33 = default(Operator);

        ScalarExpression scalar_expression34 = default(ScalarExpression);

        try 
    	{
    	    // Rule index 33 identifies this method's memo entries.
    	    if ( (state.backtracking > 0) && AlreadyParsedRule(input, 33) ) 
    	    {
    	    	return r; 
    	    }
            // StControlsParser.g:266:5: ( scalar_expression comparison_operator scalar_expression comparison_operator scalar_expression | scalar_expression comparison_operator scalar_expression )
            int alt35 = 2;
            // dfa35 chooses between the three-operand and two-operand forms. Both start with a
            // scalar expression and a comparison operator, so the two only differ after the second
            // operand.
            alt35 = dfa35.Predict(input);
            switch (alt35) 
            {
                case 1 :
                    // StControlsParser.g:266:9: scalar_expression comparison_operator scalar_expression comparison_operator scalar_expression
                    {
                    	PushFollow(FOLLOW_scalar_expression_in_rule1537);
                    	scalar_expression27 = scalar_expression();
                    	state._fsp--;
                    	if (state.failed) return r;
                    	PushFollow(FOLLOW_comparison_operator_in_rule1541);
                    	comparison_operator28 = comparison_operator();
                    	state._fsp--;
                    	if (state.failed) return r;
                    	PushFollow(FOLLOW_scalar_expression_in_rule1545);
                    	scalar_expression29 = scalar_expression();
                    	state._fsp--;
                    	if (state.failed) return r;
                    	PushFollow(FOLLOW_comparison_operator_in_rule1549);
                    	comparison_operator30 = comparison_operator();
                    	state._fsp--;
                    	if (state.failed) return r;
                    	PushFollow(FOLLOW_scalar_expression_in_rule1553);
                    	scalar_expression31 = scalar_expression();
                    	state._fsp--;
                    	if (state.failed) return r;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   // A bounded check such as 0 < x <= 100 becomes DoubleRule(0, <, x, <=,
                    	   // 100), with operands and operators in source order.
                    	   r = Rule.DoubleRule(scalar_expression27, comparison_operator28, scalar_expression29, comparison_operator30, scalar_expression31); 
                    	}

                    }
                    break;
                case 2 :
                    // StControlsParser.g:268:11: scalar_expression comparison_operator scalar_expression
                    {
                    	PushFollow(FOLLOW_scalar_expression_in_rule1562);
                    	scalar_expression32 = scalar_expression();
                    	state._fsp--;
                    	if (state.failed) return r;
                    	PushFollow(FOLLOW_comparison_operator_in_rule1564);
                    	comparison_operator33 = comparison_operator();
                    	state._fsp--;
                    	if (state.failed) return r;
                    	PushFollow(FOLLOW_scalar_expression_in_rule1568);
                    	scalar_expression34 = scalar_expression();
                    	state._fsp--;
                    	if (state.failed) return r;
                    	if ( state.backtracking == 0 ) 
                    	{
                    	   // A single comparison such as x > 0 becomes SingleRule(x, >, 0).
                    	   r = Rule.SingleRule(scalar_expression32, comparison_operator33, scalar_expression34); 
                    	}

                    }
                    break;

            }
        }
        catch (RecognitionException re) 
    	{
            // After an error is reported and recovered, r is returned as null, or as whatever was
            // assigned before the failure.
            ReportError(re);
            Recover(input,re);
        }
        finally 
    	{
            // Memoizes under rule index 33, but only during speculative parsing.
            if ( state.backtracking > 0 ) 
            {
            	Memoize(input, 33, rule_StartIndex); 
            }
        }
        // Callers receive null when parsing failed or ran while backtracking.
        return r;
    }
    // $ANTLR end "rule"

}
}
