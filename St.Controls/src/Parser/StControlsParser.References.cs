/*
 * Recursive-descent rules that turn a token stream into macro expressions, address expressions and
 * the reference objects they hold. address sits at the top of the chain: it reads an opening
 * token, three bracketed references through reference, any number of bracketed specifier
 * references through specifica_list and specifica_ref, and then the matching closing token. Those
 * rules read numbers through item_ref and range_ref, or specifier tokens through specifica and
 * range_specifica, and use any for a wildcard. Every rule shares the parser's state. When
 * state.backtracking is above zero, the rules only test whether the input matches: they build no
 * objects, record outcomes in the memo table and signal failure through state.failed instead of
 * throwing. Outside speculation, a RecognitionException is reported and recovered from inside the
 * rule that raised it, so callers receive whatever partial or null value had been built.
 */
namespace St.Controls.Parser {
    using System;
    using Antlr.Runtime;
    using Hashtable = System.Collections.Hashtable;

    using System.Collections.Generic;
    using St.Controls.References;
    using St.Controls.Expressions;
    using St.Controls.Processor.Tools;
    
    public partial class StControlsParser : Antlr.Runtime.Parser {
        /// <summary>
        /// Reads a token of type 19 followed by an IDENTIFIER and returns a macro expression named
        /// by the identifier's text. For example, an identifier token with text X yields
        /// ScalarExpression.Macro of X. Returns null when speculating, on a memo hit, or when the
        /// input does not match.
        /// </summary>
        public ScalarExpression macro() { 
            ScalarExpression ret = null;
            // The token index where the rule began is the key under which Memoize records the
            // outcome in the finally block, so it must be read before anything is consumed.
            int macro_StartIndex = input.Index;
        
            IToken id = null;
        
            try {
                // While speculating, a memo hit for rule index 1 at this position lets the runtime
                // skip the rule: it either moves the input past the earlier match or marks
                // state.failed. The null returned here is never used as a real value in that mode.
                if ( (state.backtracking > 0) && AlreadyParsedRule(input, 1) ) 
                {
                    return ret; 
                }
                // Each Match is given the follow set used for recovery. If a match fails during
                // speculation, it sets state.failed and the rule returns at once without consuming
                // further tokens.
                Match(input,19,FOLLOW_19_in_macro290); if (state.failed) return ret;
                id=(IToken)Match(input,IDENTIFIER,FOLLOW_IDENTIFIER_in_macro292); if (state.failed) return ret;
                // Objects are built only outside speculation, so a trial parse never creates
                // expressions that would be discarded when the parser rewinds.
                if ( state.backtracking == 0 )
                {
                    ret = ScalarExpression.Macro(id!=null?id.Text:null);
                }
            
            }
        
            catch (RecognitionException re) {
                // ReportError records the problem and Recover skips tokens until one that can
                // follow this rule, so parsing continues after a malformed macro and the caller
                // receives null.
                ReportError(re);
                Recover(input,re);
            }
        finally {
                  // Only speculative runs are memoized, so a later speculative attempt at the same
                  // start index reuses the outcome instead of parsing the tokens again.
                  if ( state.backtracking > 0 ) 
                  {
                      Memoize(input, 1, macro_StartIndex); 
                  }
            }
            return ret;
        }
        // $ANTLR end "macro"
    
    
        // $ANTLR start "specifica"
        public StControlsParser.specifica_return specifica() {
            // Reads exactly one token whose type lies anywhere from NUM to SPEC and reports its
            // span through Start and Stop. Callers recover the token's text with input.ToString
            // over that span.
            StControlsParser.specifica_return retval = new StControlsParser.specifica_return();
            retval.Start = input.LT(1);
            int specifica_StartIndex = input.Index;
        
            try {
                if ( (state.backtracking > 0) && AlreadyParsedRule(input, 2) ) 
                {
                    return retval; 
                }
                // A single range test relies on the token types from NUM to SPEC being numbered
                // consecutively. Any token type numbered inside that range is accepted as a
                // specifier, and one numbered outside it is not.
                if ( (input.LA(1)>=NUM && input.LA(1)<=SPEC) ) {
                    input.Consume();
                    // Consuming a valid token clears errorRecovery, so later errors are reported
                    // again, and sets failed back to false.
                    state.errorRecovery = false;state.failed = false;
                }
                else {
                    // During speculation a mismatch only flags failure. Otherwise the exception
                    // thrown here is caught just below, reported and recovered from, and retval is
                    // returned with Start set and Stop left unassigned.
                    if (state.backtracking > 0) {state.failed = true; return retval;}
                    MismatchedSetException mse = new MismatchedSetException(null,input);
                    throw mse;
                }
            
                // LT(-1) is the last token consumed; on success it is the same token as Start,
                // because the rule reads exactly one token.
                retval.Stop = input.LT(-1);
            }
        
            catch (RecognitionException re) {
                ReportError(re);
                Recover(input,re);
            }
        finally {
                  if ( state.backtracking > 0 ) 
                  {
                      Memoize(input, 2, specifica_StartIndex); 
                  }
            }
            return retval;
        }
        // $ANTLR end "specifica"
    
    
        // $ANTLR start "item_ref"
        public long item_ref() {
            // Reads one NUM token and converts its text with Tool.ParseLong. The conversion runs
            // only outside speculation, so a speculative call or memo hit returns 0.
            long id = default(long);
            int item_ref_StartIndex = input.Index;
        
            IToken i = null;
        
            try {
                if ( (state.backtracking > 0) && AlreadyParsedRule(input, 3) ) 
                {
                    return id; 
                }
                // The matched token is kept so its text can be converted afterwards; a failed
                // speculative match returns 0 at once.
                i=(IToken)Match(input,NUM,FOLLOW_NUM_in_item_ref326); if (state.failed) return id;
                if ( state.backtracking == 0 )
                {
                    id = Tool.ParseLong(i!=null?i.Text:null);
                }
            
            }
        
            catch (RecognitionException re) {
                ReportError(re);
                Recover(input,re);
            }
        finally {
                  if ( state.backtracking > 0 ) 
                  {
                      Memoize(input, 3, item_ref_StartIndex); 
                  }
            }
            return id;
        }
        // $ANTLR end "item_ref"
    
    
        // $ANTLR start "range_ref"
        public StControlsParser.range_ref_return range_ref() {
            // Reads an item, a token of type 20 and a second item, and returns both numbers as
            // start and end together with the token span. No ordering check is made, so the items
            // 9 then 2 come back as start 9 and end 2.
            StControlsParser.range_ref_return retval = new StControlsParser.range_ref_return();
            retval.Start = input.LT(1);
            int range_ref_StartIndex = input.Index;
        
            long v0 = default(long);
        
            long v1 = default(long);
        
            try {
                if ( (state.backtracking > 0) && AlreadyParsedRule(input, 4) ) 
                {
                    return retval; 
                }
                // PushFollow records what may follow the nested item_ref so that recovery inside
                // it can resynchronise. The decrement after the call pops that entry, and it runs
                // before the failure test so the stack stays balanced either way.
                PushFollow(FOLLOW_item_ref_in_range_ref341);
                v0 = item_ref();
                state._fsp--;
                if (state.failed) return retval;
                // unary_operator reads the same token type 20 as OP_MINUS, so whether it acts as a
                // separator depends on which rule is consuming it.
                Match(input,20,FOLLOW_20_in_range_ref343); if (state.failed) return retval;
                PushFollow(FOLLOW_item_ref_in_range_ref347);
                v1 = item_ref();
                state._fsp--;
                if (state.failed) return retval;
                if ( state.backtracking == 0 )
                {
                    // With tokens 3, a type 20 token and 7, start becomes 3 and end becomes 7,
                    // while Start and Stop cover all three tokens so the caller can take the
                    // range's text.
                    retval.start = v0; retval.end = v1;
                }
            
                retval.Stop = input.LT(-1);
            }
        
            catch (RecognitionException re) {
                ReportError(re);
                Recover(input,re);
            }
        finally {
                  if ( state.backtracking > 0 ) 
                  {
                      Memoize(input, 4, range_ref_StartIndex); 
                  }
            }
            return retval;
        }
        // $ANTLR end "range_ref"
    
    
        // $ANTLR start "range_specifica"
        public StControlsParser.range_specifica_return range_specifica() {
            // Same shape as range_ref but for specifier tokens. The two sides are kept as text
            // rather than numbers, because a specifier may be any token type from NUM to SPEC.
            StControlsParser.range_specifica_return retval = new StControlsParser.range_specifica_return();
            retval.Start = input.LT(1);
            int range_specifica_StartIndex = input.Index;
        
            StControlsParser.specifica_return v0 = default(StControlsParser.specifica_return);
        
            StControlsParser.specifica_return v1 = default(StControlsParser.specifica_return);
        
            try {
                if ( (state.backtracking > 0) && AlreadyParsedRule(input, 5) ) 
                {
                    return retval; 
                }
                PushFollow(FOLLOW_specifica_in_range_specifica361);
                v0 = specifica();
                state._fsp--;
                if (state.failed) return retval;
                Match(input,20,FOLLOW_20_in_range_specifica363); if (state.failed) return retval;
                PushFollow(FOLLOW_specifica_in_range_specifica367);
                v1 = specifica();
                state._fsp--;
                if (state.failed) return retval;
                if ( state.backtracking == 0 )
                {
                    // Each side's text comes from the Start and Stop span of its specifica result.
                    // For a first token with text A and a second with text B, start is A and end
                    // is B, while the full text including the separator is available from this
                    // rule's own Start and Stop.
                    retval.start = input.ToString((IToken)((StControlsParser.specifica_return)v0).Start,(IToken)((StControlsParser.specifica_return)v0).Stop); retval.end = input.ToString((IToken)((StControlsParser.specifica_return)v1).Start,(IToken)((StControlsParser.specifica_return)v1).Stop);
                }
            
                retval.Stop = input.LT(-1);
            }
        
            catch (RecognitionException re) {
                ReportError(re);
                Recover(input,re);
            }
        finally {
                  if ( state.backtracking > 0 ) 
                  {
                      Memoize(input, 5, range_specifica_StartIndex); 
                  }
            }
            return retval;
        }
        // $ANTLR end "range_specifica"
    
    
        // $ANTLR start "any"
        public void any() {
            // Matches the single token of type 21 that stands for the wildcard inside brackets. It
            // builds nothing, and callers substitute RefAny.Value for it.
            int any_StartIndex = input.Index;
        
            try {
                if ( (state.backtracking > 0) && AlreadyParsedRule(input, 6) ) 
                {
                    return ; 
                }
                // Because no value is produced, callers see a mismatch only through state.failed
                // while speculating, or through the reported error otherwise.
                Match(input,21,FOLLOW_21_in_any376); if (state.failed) return ;
            
            }
        
            catch (RecognitionException re) {
                ReportError(re);
                Recover(input,re);
            }
        finally {
                  if ( state.backtracking > 0 ) 
                  {
                      Memoize(input, 6, any_StartIndex); 
                  }
            }
            return ;
        }
        // $ANTLR end "any"
    
    
        // $ANTLR start "reference"
        public St.Controls.References.Ref reference() {
            // Parses one bracketed numeric reference, opened by token 22 and closed by token 24.
            // The bracket holds either the wildcard, which returns the shared RefAny.Value, or a
            // list of single items and ranges separated by token 23, collected into a new Ref.
            St.Controls.References.Ref reference = null;
            int reference_StartIndex = input.Index;
        
            long v = default(long);
        
            StControlsParser.range_ref_return range = default(StControlsParser.range_ref_return);
        
        
                // Starting from null means a speculative parse, or one that fails before an
                // alternative is chosen, returns null to the caller.
                reference = null;
            
            try {
                if ( (state.backtracking > 0) && AlreadyParsedRule(input, 7) ) 
                {
                    return reference; 
                }
                // After the opening token, one token of lookahead chooses between the wildcard and
                // a numeric list. Any other token raises NoViableAltException, or only sets failed
                // during speculation.
                Match(input,22,FOLLOW_22_in_reference388); if (state.failed) return reference;
                int alt4 = 2;
                int LA4_0 = input.LA(1);
            
                if ( (LA4_0 == 21) )
                {
                    alt4 = 1;
                }
                else if ( (LA4_0 == NUM) )
                {
                    alt4 = 2;
                }
                else 
                {
                    if (state.backtracking > 0) {state.failed = true; return reference;}
                    NoViableAltException nvae_d4s0 =
                        new NoViableAltException("", 4, 0, input);
                
                    throw nvae_d4s0;
                }
                switch (alt4) 
                {
                    case 1 :
                        {
                        	PushFollow(FOLLOW_any_in_reference391);
                        	any();
                        	state._fsp--;
                        	if (state.failed) return reference;
                        	if ( state.backtracking == 0 )
                        	{
                        	  reference = RefAny.Value;
                        	}
                        
                        }
                        break;
                    case 2 :
                        {
                        	if ( state.backtracking == 0 )
                        	{
                        	  // The Ref is created before its first element is read, so each
                        	  // element can be appended as soon as it is parsed. During
                        	  // speculation it stays null, and every Add below is skipped along
                        	  // with it.
                        	  reference = Ref.CreateRef();
                        	}
                        	// Two tokens of lookahead separate a single item from a range. A NUM
                        	// followed by token 20 starts a range, while a NUM followed by token
                        	// 23 or 24 is a lone item. For example, NUM then 23 takes item_ref,
                        	// but NUM then 20 takes range_ref. A NUM followed by anything else is
                        	// rejected here rather than inside the nested rule.
                        	int alt1 = 2;
                        	int LA1_0 = input.LA(1);
                        
                        	if ( (LA1_0 == NUM) )
                        	{
                        	    int LA1_1 = input.LA(2);
                        
                        	    if ( (LA1_1 == 20) )
                        	    {
                        	        alt1 = 2;
                        	    }
                        	    else if ( ((LA1_1 >= 23 && LA1_1 <= 24)) )
                        	    {
                        	        alt1 = 1;
                        	    }
                        	    else 
                        	    {
                        	        if (state.backtracking > 0) {state.failed = true; return reference;}
                        	        NoViableAltException nvae_d1s1 =
                        	            new NoViableAltException("", 1, 1, input);
                        	
                        	        throw nvae_d1s1;
                        	    }
                        	}
                        	else 
                        	{
                        	    if (state.backtracking > 0) {state.failed = true; return reference;}
                        	    NoViableAltException nvae_d1s0 =
                        	        new NoViableAltException("", 1, 0, input);
                        	
                        	    throw nvae_d1s0;
                        	}
                        	switch (alt1) 
                        	{
                        	    case 1 :
                        	        {
                        	        	PushFollow(FOLLOW_item_ref_in_reference408);
                        	        	v = item_ref();
                        	        	state._fsp--;
                        	        	if (state.failed) return reference;
                        	        	if ( state.backtracking == 0 )
                        	        	{
                        	        	   // A single item is stored by its numeric value only,
                        	        	   // with no text.
                        	        	   reference.Add<long>(v); 
                        	        	}
                        	        
                        	        }
                        	        break;
                        	    case 2 :
                        	        {
                        	        	PushFollow(FOLLOW_range_ref_in_reference418);
                        	        	range = range_ref();
                        	        	state._fsp--;
                        	        	if (state.failed) return reference;
                        	        	if ( state.backtracking == 0 )
                        	        	{
                        	        	   // A range is stored with the source text spanning all
                        	        	   // three of its tokens plus its numeric bounds. For the
                        	        	   // input 3, a type 20 token and 7, the Ref receives that
                        	        	   // text together with 3 and 7.
                        	        	   reference.Add<long>(input.ToString((IToken)range.Start,(IToken)range.Stop), range.start, range.end); 
                        	        	}
                        	        
                        	        }
                        	        break;
                        	
                        	}
                        
                        	// Repeats while the next token is 23, each pass reading a separator
                        	// and one more item or range. The loop ends as soon as any other token
                        	// appears, after which the closing token is required.
                        	do 
                        	{
                        	    int alt3 = 2;
                        	    int LA3_0 = input.LA(1);
                        	
                        	    if ( (LA3_0 == 23) )
                        	    {
                        	        alt3 = 1;
                        	    }
                        	
                        	    if ( alt3 != 1 ) break;
                        	
                        	    // A separator must be followed by another NUM, so a separator
                        	    // placed directly before the closing token is rejected by the
                        	    // checks below.
                        	    Match(input,23,FOLLOW_23_in_reference431); if (state.failed) return reference;
                        	    int alt2 = 2;
                        	    int LA2_0 = input.LA(1);
                        	
                        	    if ( (LA2_0 == NUM) )
                        	    {
                        	        int LA2_1 = input.LA(2);
                        	
                        	        if ( (LA2_1 == 20) )
                        	        {
                        	            alt2 = 2;
                        	        }
                        	        else if ( ((LA2_1 >= 23 && LA2_1 <= 24)) )
                        	        {
                        	            alt2 = 1;
                        	        }
                        	        else 
                        	        {
                        	            if (state.backtracking > 0) {state.failed = true; return reference;}
                        	            NoViableAltException nvae_d2s1 =
                        	                new NoViableAltException("", 2, 1, input);
                        	
                        	            throw nvae_d2s1;
                        	        }
                        	    }
                        	    else 
                        	    {
                        	        if (state.backtracking > 0) {state.failed = true; return reference;}
                        	        NoViableAltException nvae_d2s0 =
                        	            new NoViableAltException("", 2, 0, input);
                        	
                        	        throw nvae_d2s0;
                        	    }
                        	    switch (alt2) 
                        	    {
                        	        case 1 :
                        	            {
                        	            	PushFollow(FOLLOW_item_ref_in_reference440);
                        	            	v = item_ref();
                        	            	state._fsp--;
                        	            	if (state.failed) return reference;
                        	            	if ( state.backtracking == 0 )
                        	            	{
                        	            	  reference.Add<long>(v);
                        	            	}
                        	            
                        	            }
                        	            break;
                        	        case 2 :
                        	            {
                        	            	PushFollow(FOLLOW_range_ref_in_reference451);
                        	            	range = range_ref();
                        	            	state._fsp--;
                        	            	if (state.failed) return reference;
                        	            	if ( state.backtracking == 0 )
                        	            	{
                        	            	  reference.Add<long>(input.ToString((IToken)range.Start,(IToken)range.Stop), range.start, range.end); 
                        	            	}
                        	            
                        	            }
                        	            break;
                        	    }
                        	} while (true);
                        
                        }
                        break;
                
                }
            
                // The closing token is required after both alternatives, so the wildcard form must
                // also end with token 24.
                Match(input,24,FOLLOW_24_in_reference466); if (state.failed) return reference;
            }
        
            catch (RecognitionException re) {
                ReportError(re);
                Recover(input,re);
            }
        finally {
                  if ( state.backtracking > 0 ) 
                  {
                      Memoize(input, 7, reference_StartIndex); 
                  }
            }
            // The same return serves success, recovery and speculation; only a successful run
            // outside speculation gives a fully built Ref.
            return reference;
        }
        // $ANTLR end "reference"
    
    
        // $ANTLR start "specifica_ref"
        public St.Controls.References.Ref specifica_ref() {
            // The specifier counterpart of reference, using the same bracket, wildcard and
            // separator tokens. Its elements are any token from NUM to SPEC and are stored as text
            // through Add of string rather than as numbers.
            St.Controls.References.Ref reference = null;
            int specifica_ref_StartIndex = input.Index;
        
            StControlsParser.specifica_return v = default(StControlsParser.specifica_return);
        
            StControlsParser.range_specifica_return range = default(StControlsParser.range_specifica_return);
        
        
                reference = null;
            
            try {
                if ( (state.backtracking > 0) && AlreadyParsedRule(input, 8) ) 
                {
                    return reference; 
                }
                Match(input,22,FOLLOW_22_in_specifica_ref477); if (state.failed) return reference;
                int alt8 = 2;
                int LA8_0 = input.LA(1);
            
                if ( (LA8_0 == 21) )
                {
                    alt8 = 1;
                }
                else if ( ((LA8_0 >= NUM && LA8_0 <= SPEC)) )
                {
                    alt8 = 2;
                }
                else 
                {
                    if (state.backtracking > 0) {state.failed = true; return reference;}
                    NoViableAltException nvae_d8s0 =
                        new NoViableAltException("", 8, 0, input);
                
                    throw nvae_d8s0;
                }
                switch (alt8) 
                {
                    case 1 :
                        {
                        	PushFollow(FOLLOW_any_in_specifica_ref480);
                        	any();
                        	state._fsp--;
                        	if (state.failed) return reference;
                        	if ( state.backtracking == 0 )
                        	{
                        	  reference = RefAny.Value;
                        	}
                        
                        }
                        break;
                    case 2 :
                        {
                        	if ( state.backtracking == 0 )
                        	{
                        	  // As in reference, the Ref exists only outside speculation, and
                        	  // every later Add depends on it.
                        	  reference = Ref.CreateRef();
                        	}
                        	int alt5 = 2;
                        	int LA5_0 = input.LA(1);
                        
                        	// The second lookahead token decides between a single specifier and a
                        	// range: 23 or 24 means a lone specifier, and 20 means a range. A NUM
                        	// token is also accepted here, so a numeric element in this bracket is
                        	// kept as text.
                        	if ( ((LA5_0 >= NUM && LA5_0 <= SPEC)) )
                        	{
                        	    int LA5_1 = input.LA(2);
                        
                        	    if ( ((LA5_1 >= 23 && LA5_1 <= 24)) )
                        	    {
                        	        alt5 = 1;
                        	    }
                        	    else if ( (LA5_1 == 20) )
                        	    {
                        	        alt5 = 2;
                        	    }
                        	    else 
                        	    {
                        	        if (state.backtracking > 0) {state.failed = true; return reference;}
                        	        NoViableAltException nvae_d5s1 =
                        	            new NoViableAltException("", 5, 1, input);
                        	
                        	        throw nvae_d5s1;
                        	    }
                        	}
                        	else 
                        	{
                        	    if (state.backtracking > 0) {state.failed = true; return reference;}
                        	    NoViableAltException nvae_d5s0 =
                        	        new NoViableAltException("", 5, 0, input);
                        	
                        	    throw nvae_d5s0;
                        	}
                        	switch (alt5) 
                        	{
                        	    case 1 :
                        	        {
                        	        	PushFollow(FOLLOW_specifica_in_specifica_ref496);
                        	        	v = specifica();
                        	        	state._fsp--;
                        	        	if (state.failed) return reference;
                        	        	if ( state.backtracking == 0 )
                        	        	{
                        	        		// A single specifier is stored by its token text; for
                        	        		// example, a token with text A is added as A.
                        	        		reference.Add<string>(input.ToString((IToken)((StControlsParser.specifica_return)v).Start,(IToken)((StControlsParser.specifica_return)v).Stop));
                        	        	}
                        	        
                        	        }
                        	        break;
                        	    case 2 :
                        	        {
                        	        	PushFollow(FOLLOW_range_specifica_in_specifica_ref506);
                        	        	range = range_specifica();
                        	        	state._fsp--;
                        	        	if (state.failed) return reference;
                        	        	if ( state.backtracking == 0 )
                        	        	{
                        	        	  // A range is stored with its whole text plus the text of
                        	        	  // each bound, which range_specifica has already
                        	        	  // extracted.
                        	        	  reference.Add<string>(input.ToString((IToken)range.Start,(IToken)range.Stop), range.start, range.end);
                        	        	}
                        	        
                        	        }
                        	        break;
                        	
                        	}
                        
                        	// Continues while the next token is 23, reading one more specifier or
                        	// range on each pass, exactly as the loop in reference does.
                        	do 
                        	{
                        	    int alt7 = 2;
                        	    int LA7_0 = input.LA(1);
                        	
                        	    if ( (LA7_0 == 23) )
                        	    {
                        	        alt7 = 1;
                        	    }
                        	
                        	    if ( alt7 != 1 ) break;
                        	
                        	    Match(input,23,FOLLOW_23_in_specifica_ref517); if (state.failed) return reference;
                        	    int alt6 = 2;
                        	    int LA6_0 = input.LA(1);
                        	
                        	    if ( ((LA6_0 >= NUM && LA6_0 <= SPEC)) )
                        	    {
                        	        int LA6_1 = input.LA(2);
                        	
                        	        if ( ((LA6_1 >= 23 && LA6_1 <= 24)) )
                        	        {
                        	            alt6 = 1;
                        	        }
                        	        else if ( (LA6_1 == 20) )
                        	        {
                        	            alt6 = 2;
                        	        }
                        	        else 
                        	        {
                        	            if (state.backtracking > 0) {state.failed = true; return reference;}
                        	            NoViableAltException nvae_d6s1 =
                        	                new NoViableAltException("", 6, 1, input);
                        	
                        	            throw nvae_d6s1;
                        	        }
                        	    }
                        	    else 
                        	    {
                        	        if (state.backtracking > 0) {state.failed = true; return reference;}
                        	        NoViableAltException nvae_d6s0 =
                        	            new NoViableAltException("", 6, 0, input);
                        	
                        	        throw nvae_d6s0;
                        	    }
                        	    switch (alt6) 
                        	    {
                        	        case 1 :
                        	            {
                        	            	PushFollow(FOLLOW_specifica_in_specifica_ref525);
                        	            	v = specifica();
                        	            	state._fsp--;
                        	            	if (state.failed) return reference;
                        	            	if ( state.backtracking == 0 )
                        	            	{
                        	            		reference.Add<string>(input.ToString((IToken)((StControlsParser.specifica_return)v).Start,(IToken)((StControlsParser.specifica_return)v).Stop));
                        	            	}
                        	            
                        	            }
                        	            break;
                        	        case 2 :
                        	            {
                        	            	PushFollow(FOLLOW_range_specifica_in_specifica_ref536);
                        	            	range = range_specifica();
                        	            	state._fsp--;
                        	            	if (state.failed) return reference;
                        	            	if ( state.backtracking == 0 )
                        	            	{
                        	            	  reference.Add<string>(input.ToString((IToken)range.Start,(IToken)range.Stop), range.start, range.end);
                        	            	}
                        	            
                        	            }
                        	            break;
                        	    }
                        	} while (true);
                        
                        }
                        break;
                
                }
            
                // Every form of the bracket must end with token 24. If it is missing, the error is
                // reported and recovered from, and the Ref built so far is still returned.
                Match(input,24,FOLLOW_24_in_specifica_ref551); if (state.failed) return reference;
            }
        
            catch (RecognitionException re) {
                ReportError(re);
                Recover(input,re);
            }
        finally {
                  if ( state.backtracking > 0 ) 
                  {
                      Memoize(input, 8, specifica_ref_StartIndex); 
                  }
            }
            return reference;
        }
        // $ANTLR end "specifica_ref"
    
    
        // $ANTLR start "address"
        public St.Controls.Expressions.ScalarExpression address() {
            // Parses a whole address in one of two forms, each with its own opening and closing
            // token. It hands the parts to ScalarExpression.Address, with a first argument of 1
            // for the form opened by 25 and 0 for the form opened by 27.
            St.Controls.Expressions.ScalarExpression value = null;
            int address_StartIndex = input.Index;
        
            St.Controls.References.Ref p = null;
        
            St.Controls.References.Ref b = null;
        
            St.Controls.References.Ref c = null;
        
            System.Collections.Generic.IList<St.Controls.References.Ref> f = null;
        
        
                value = null;
            
            try {
                if ( (state.backtracking > 0) && AlreadyParsedRule(input, 9) ) 
                {
                    return value; 
                }
                // One token of lookahead selects the form, and the closing token matched later
                // belongs to the same form: 25 pairs only with 26, and 27 only with 28.
                int alt9 = 2;
                int LA9_0 = input.LA(1);
            
                if ( (LA9_0 == 25) )
                {
                    alt9 = 1;
                }
                else if ( (LA9_0 == 27) )
                {
                    alt9 = 2;
                }
                else 
                {
                    if (state.backtracking > 0) {state.failed = true; return value;}
                    NoViableAltException nvae_d9s0 =
                        new NoViableAltException("", 9, 0, input);
                
                    throw nvae_d9s0;
                }
                switch (alt9) 
                {
                    case 1 :
                        {
                        	Match(input,25,FOLLOW_25_in_address564); if (state.failed) return value;
                        	// Exactly three bracketed numeric references follow, in the order p,
                        	// b, c. Each is parsed by reference, which accepts only numbers or the
                        	// wildcard, so a bracket holding a specifier token in these positions
                        	// does not match.
                        	PushFollow(FOLLOW_reference_in_address568);
                        	p = reference();
                        	state._fsp--;
                        	if (state.failed) return value;
                        	PushFollow(FOLLOW_reference_in_address572);
                        	b = reference();
                        	state._fsp--;
                        	if (state.failed) return value;
                        	PushFollow(FOLLOW_reference_in_address576);
                        	c = reference();
                        	state._fsp--;
                        	if (state.failed) return value;
                        	// Every bracket after the third goes to specifica_list, which reads as
                        	// many as appear, including none. Position alone decides whether a
                        	// bracket is read as numbers or as specifiers.
                        	PushFollow(FOLLOW_specifica_list_in_address578);
                        	f = specifica_list();
                        	state._fsp--;
                        	if (state.failed) return value;
                        	// When an earlier reference recovered from an error, its null or
                        	// partial Ref is still passed to Address below, because recovery
                        	// leaves state.failed false.
                        	Match(input,26,FOLLOW_26_in_address580); if (state.failed) return value;
                        	if ( state.backtracking == 0 )
                        	{
                        	  // For example, the form opened by 25 with brackets holding 1, 2 and
                        	  // 3 and one specifier bracket yields Address(1, p, b, c, f), where f
                        	  // holds one Ref.
                        	  value = ScalarExpression.Address(1, p, b, c, f);
                        	}
                        
                        }
                        break;
                    case 2 :
                        {
                        	Match(input,27,FOLLOW_27_in_address587); if (state.failed) return value;
                        	PushFollow(FOLLOW_reference_in_address591);
                        	p = reference();
                        	state._fsp--;
                        	if (state.failed) return value;
                        	PushFollow(FOLLOW_reference_in_address595);
                        	b = reference();
                        	state._fsp--;
                        	if (state.failed) return value;
                        	PushFollow(FOLLOW_reference_in_address599);
                        	c = reference();
                        	state._fsp--;
                        	if (state.failed) return value;
                        	PushFollow(FOLLOW_specifica_list_in_address601);
                        	f = specifica_list();
                        	state._fsp--;
                        	if (state.failed) return value;
                        	Match(input,28,FOLLOW_28_in_address603); if (state.failed) return value;
                        	if ( state.backtracking == 0 )
                        	{
                        	  // Built exactly as in the first form, except for the surrounding
                        	  // tokens and the leading 0.
                        	  value = ScalarExpression.Address(0, p, b, c, f);
                        	}
                        
                        }
                        break;
                
                }
            
            }
        
            catch (RecognitionException re) {
                ReportError(re);
                Recover(input,re);
            }
        finally {
                  if ( state.backtracking > 0 ) 
                  {
                      Memoize(input, 9, address_StartIndex); 
                  }
            }
            return value;
        }
        // $ANTLR end "address"
    
    
        // $ANTLR start "specifica_list"
        public System.Collections.Generic.IList<St.Controls.References.Ref> specifica_list() {
            // Collects bracketed specifier references for as long as the next token is 22, and
            // returns them in input order.
            System.Collections.Generic.IList<St.Controls.References.Ref> list = null;
            int specifica_list_StartIndex = input.Index;
        
            St.Controls.References.Ref r = null;
        
        
                // The list is created before the memo check, so callers always receive a list. It
                // is empty when no bracket follows, during speculation, and on a memo hit.
                list = new List<Ref>();
            
            try {
                // This rule memoizes under the index named WHEN rather than a literal number. The
                // same value is used here and in Memoize below, so the lookup and the recording
                // use the same slot.
                if ( (state.backtracking > 0) && AlreadyParsedRule(input, WHEN) ) 
                {
                    return list; 
                }
                do 
                {
                    int alt15 = 2;
                    int LA15_0 = input.LA(1);
                
                    // Only token 22 continues the loop. Because reference also begins with 22, it
                    // is the fixed count of three references in address that keeps the two kinds
                    // of bracket apart.
                    if ( (LA15_0 == 22) )
                    {
                        alt15 = 1;
                    }
                
                    if ( alt15 != 1 ) break;
                
                    PushFollow(FOLLOW_specifica_ref_in_specifica_list623);
                    r = specifica_ref();
                    state._fsp--;
                    // A speculative failure inside a bracket returns the list collected so far,
                    // which is empty because adds are skipped while speculating.
                    if (state.failed) return list;
                    if ( state.backtracking == 0 )
                    {
                      // A null returned by a specifica_ref that recovered from an error is added
                      // as it is.
                      list.Add(r);
                    }
                } while (true);
            
            }
        
            catch (RecognitionException re) {
                ReportError(re);
                Recover(input,re);
            }
        finally {
                  if ( state.backtracking > 0 ) 
                  {
                      Memoize(input, WHEN, specifica_list_StartIndex); 
                  }
            }
            return list;
        }
        // $ANTLR end "specifica_list"
    
    
        // $ANTLR start "unary_operator"
        public St.Controls.Expressions.Operator unary_operator() {
            // Maps a token of type 29 to OP_PLUS and a token of type 20 to OP_MINUS. OP_NONE comes
            // back during speculation, on a memo hit, or when neither token is present and
            // recovery runs.
            St.Controls.Expressions.Operator op = St.Controls.Expressions.Operator.OP_NONE;
            int unary_operator_StartIndex = input.Index;
        
            try {
                // Memoized under the index named THEN, which also serves as the decision number in
                // the NoViableAltException below.
                if ( (state.backtracking > 0) && AlreadyParsedRule(input, THEN) ) 
                {
                    return op; 
                }
                int alt16 = 2;
                int LA16_0 = input.LA(1);
            
                if ( (LA16_0 == 29) )
                {
                    alt16 = 1;
                }
                else if ( (LA16_0 == 20) )
                {
                    alt16 = 2;
                }
                else 
                {
                    if (state.backtracking > 0) {state.failed = true; return op;}
                    NoViableAltException nvae_d16s0 =
                        new NoViableAltException("", THEN, 0, input);
                
                    throw nvae_d16s0;
                }
                switch (alt16) 
                {
                    case 1 :
                        {
                        	Match(input,29,FOLLOW_29_in_unary_operator639); if (state.failed) return op;
                        	if ( state.backtracking == 0 )
                        	{
                        	  op=Operator.OP_PLUS;
                        	}
                        
                        }
                        break;
                    case 2 :
                        {
                        	Match(input,20,FOLLOW_20_in_unary_operator647); if (state.failed) return op;
                        	if ( state.backtracking == 0 )
                        	{
                        	  op=Operator.OP_MINUS;
                        	}
                        
                        }
                        break;
                
                }
            
            }
        
            catch (RecognitionException re) {
                ReportError(re);
                Recover(input,re);
            }
        finally {
                  if ( state.backtracking > 0 ) 
                  {
                      Memoize(input, THEN, unary_operator_StartIndex); 
                  }
            }
            // Callers can tell a missing sign from a real one only by checking for OP_NONE.
            return op;
        }
    }
}
