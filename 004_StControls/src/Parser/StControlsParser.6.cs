/*
 * Resolves the special states of prediction decision 35. For each handled state it moves the token
 * stream back to its most recent mark and runs the syntactic predicate synpred53_StControls. It
 * picks state 87 when the predicate holds and state 88 when it does not. Every handled state puts
 * the stream back where the prediction had reached before returning, so the caller continues from
 * an unchanged position. A state number with no case becomes a NoViableAltException. While
 * backtracking, it becomes a silent failure flagged in the shared recognizer state instead.
 */
using System;
using Antlr.Runtime;

namespace  St.Controls.Parser {
public partial class StControlsParser : Antlr.Runtime.Parser {

	/// <summary>
	/// Maps special state s of decision 35 to the next DFA state. Cases 0 through 75 each return
	/// either 87 or 88, and any other s falls past the switch. Example: s = 12 with
	/// synpred53_StControls() true yields 87, with it false yields 88, and s = 90 goes to the error
	/// code at the end. The method returns -1 only when backtracking and no case matched.
	/// </summary>
	protected internal int DFA35_SpecialStateTransition(DFA dfa, int s, IIntStream _input) {
	// The cast expects a token stream. Any other IIntStream throws InvalidCastException here,
	// before any case runs and before anything is marked failed.
	var input = (ITokenStream)_input;
			// Keeps the state number as it was received, because every case overwrites s. The
			// exception at the end reports this original value, for example 80, and not -1, 87 or
			// 88.
			int _s = s;
		// The case labels are special-state numbers 0 to 75, not the numbers in the local names.
		// Case 0 uses suffix 1 and case 1 uses suffix 4, and the suffixes skip values, so match a
		// case by its label.
		switch ( s )
		{
               	case 0 : 
                   	int LA35_1 = input.LA(1);
                   	 
                   	// Saves how far the prediction has moved into the stream, so that position can
                   	// be put back once the predicate has run.
                   	int index35_1 = input.Index();
                   	// Moves the stream back to its most recent mark, so the speculative parse
                   	// starts at the beginning of the decision and not at the token the prediction
                   	// had reached.
                   	input.Rewind();
                   	// A value of -1 means no state has been chosen yet. The unconditional else
                   	// below always replaces it, so this case always returns.
                   	s = -1;
                   	// The predicate is tried first: true gives 87, and any other result falls to
                   	// the unconditional branch and gives 88. Swapping the branches would make 88
                   	// win every time.
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	// Restores the saved position whichever state was chosen. Without this, the
                   	// caller would go on from the mark instead of from where the prediction
                   	// stopped.
                   	input.Seek(index35_1);
                   	// Always true here, since s is now 87 or 88. Only a case that left s at -1
                   	// would let control reach the error handling after the switch.
                   	if ( s >= 0 ) return s;
                   	// Reached only if s stayed negative, which the branches above rule out for
                   	// this case.
                   	break;
               	// Special state 1 saves its position as index35_4 and otherwise behaves exactly
               	// like state 0: predicate true gives 87, false gives 88.
               	case 1 : 
                   	int LA35_4 = input.LA(1);
                   	 
                   	int index35_4 = input.Index();
                   	// As in every case, the rewind comes after the position is saved and before
                   	// the predicate runs. Reordering these would lose the place the prediction had
                   	// reached.
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_4);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 2, with locals suffixed 5. Because switch sections share one
               	// declaration space, each case needs its own local names, and copying another
               	// case's name would not compile.
               	case 2 : 
                   	int LA35_5 = input.LA(1);
                   	 
                   	int index35_5 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_5);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 3, suffix 7. Worked example: if synpred53_StControls() returns
               	// false, s becomes 88, the stream is put back to index35_7, and 88 is returned.
               	case 3 : 
                   	int LA35_7 = input.LA(1);
                   	 
                   	int index35_7 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_7);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 4, suffix 9. The result depends only on the predicate, so two
               	// inputs that pass it both lead to state 87.
               	case 4 : 
                   	int LA35_9 = input.LA(1);
                   	 
                   	int index35_9 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_9);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 5, suffix 10. Changing the 87 or 88 here would alter only state 5;
               	// the other cases hold their own copies of the same choice.
               	case 5 : 
                   	int LA35_10 = input.LA(1);
                   	 
                   	int index35_10 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	// Putting back index35_10 keeps the stream unchanged for the caller, so the
                   	// speculative parse leaves no trace whichever state wins.
                   	input.Seek(index35_10);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 6, suffix 12: rewind, test the predicate, choose 87 or 88,
               	// restore, return.
               	case 6 : 
                   	int LA35_12 = input.LA(1);
                   	 
                   	int index35_12 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_12);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 7, suffix 13. The else-if(true) makes 88 the fallback whenever the
               	// speculative parse does not succeed.
               	case 7 : 
                   	int LA35_13 = input.LA(1);
                   	 
                   	int index35_13 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_13);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 8, suffix 14. Worked example: predicate true sets s to 87, s >= 0
               	// holds, and 87 is returned after the seek.
               	case 8 : 
                   	int LA35_14 = input.LA(1);
                   	 
                   	int index35_14 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_14);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 9, suffix 16. Like every handled state, this case never reaches
               	// the backtracking or exception code after the switch.
               	case 9 : 
                   	int LA35_16 = input.LA(1);
                   	 
                   	int index35_16 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_16);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 10, suffix 17. The position saved before the rewind is the one
               	// restored afterwards, so the two locals must stay paired within the case.
               	case 10 : 
                   	int LA35_17 = input.LA(1);
                   	 
                   	int index35_17 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_17);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 11, suffix 20: the same two outcomes, 87 on predicate success and
               	// 88 otherwise.
               	case 11 : 
                   	int LA35_20 = input.LA(1);
                   	 
                   	int index35_20 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_20);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 12, suffix 23. The state number passed in selects this case;
               	// nothing read from the stream changes which branch of the switch runs.
               	case 12 : 
                   	int LA35_23 = input.LA(1);
                   	 
                   	int index35_23 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_23);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 13, suffix 26. The speculative parse runs from the mark, and only
               	// the returned boolean decides the state.
               	case 13 : 
                   	int LA35_26 = input.LA(1);
                   	 
                   	int index35_26 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_26);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 14, suffix 27. Worked example: predicate false gives s = 88, and
               	// 88 is returned once the stream is back at index35_27.
               	case 14 : 
                   	int LA35_27 = input.LA(1);
                   	 
                   	int index35_27 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_27);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 15, suffix 30. Whatever the speculative parse consumed is undone
               	// by the seek before returning.
               	case 15 : 
                   	int LA35_30 = input.LA(1);
                   	 
                   	int index35_30 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_30);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 16, suffix 33. Because s is set to -1 before the test, a case
               	// whose condition could fail would fall through to the error handling instead of
               	// returning.
               	case 16 : 
                   	int LA35_33 = input.LA(1);
                   	 
                   	int index35_33 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_33);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 17, suffix 36. This case chooses between 87 and 88 exactly as the
               	// cases before it do.
               	case 17 : 
                   	int LA35_36 = input.LA(1);
                   	 
                   	int index35_36 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_36);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 18, suffix 39. The rewind targets the stream's most recent mark,
               	// so the predicate sees the same starting token in every case.
               	case 18 : 
                   	int LA35_39 = input.LA(1);
                   	 
                   	int index35_39 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_39);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 19, suffix 42. Worked example: predicate true gives 87, which is
               	// returned unchanged to the caller.
               	case 19 : 
                   	int LA35_42 = input.LA(1);
                   	 
                   	int index35_42 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_42);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 20, suffix 43. Taking out the seek here would leave the stream at
               	// the mark only when the prediction passes through state 20.
               	case 20 : 
                   	int LA35_43 = input.LA(1);
                   	 
                   	int index35_43 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_43);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 21, suffix 46: 87 if the speculative parse fits, 88 otherwise.
               	case 21 : 
                   	int LA35_46 = input.LA(1);
                   	 
                   	int index35_46 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_46);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 22, suffix 49. Each case reads its position fresh, so no value
               	// carries over from one call of this method to the next.
               	case 22 : 
                   	int LA35_49 = input.LA(1);
                   	 
                   	int index35_49 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_49);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 23, suffix 50. The else-if(true) branch always runs when the
               	// predicate fails, so s never stays at -1 in this case.
               	case 23 : 
                   	int LA35_50 = input.LA(1);
                   	 
                   	int index35_50 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_50);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 24, suffix 53. Worked example: predicate false leads to 88, and
               	// the stream is back at index35_53 before returning.
               	case 24 : 
                   	int LA35_53 = input.LA(1);
                   	 
                   	int index35_53 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_53);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 25, suffix 56. The case body keeps the order shared by every case:
               	// save, rewind, decide, seek, return.
               	case 25 : 
                   	int LA35_56 = input.LA(1);
                   	 
                   	int index35_56 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_56);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 26, suffix 59: the same choice of 87 or 88 made by the same
               	// predicate.
               	case 26 : 
                   	int LA35_59 = input.LA(1);
                   	 
                   	int index35_59 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_59);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 27, suffix 62. The only stream call with lasting effect is the
               	// seek; the rewind is undone before returning.
               	case 27 : 
                   	int LA35_62 = input.LA(1);
                   	 
                   	int index35_62 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_62);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 28, suffix 65. Worked example: predicate true gives 87, and the s
               	// >= 0 test passes at once.
               	case 28 : 
                   	int LA35_65 = input.LA(1);
                   	 
                   	int index35_65 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_65);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 29, suffix 66. A state number given to this method must match one
               	// of these labels to avoid the error handling after the switch.
               	case 29 : 
                   	int LA35_66 = input.LA(1);
                   	 
                   	int index35_66 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_66);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 30, suffix 69: predicate true gives 87 and false gives 88.
               	case 30 : 
                   	int LA35_69 = input.LA(1);
                   	 
                   	int index35_69 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_69);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 31, suffix 72. Saving the position before the rewind matters: read
               	// afterwards, Index would return the mark and not the prediction's place.
               	case 31 : 
                   	int LA35_72 = input.LA(1);
                   	 
                   	int index35_72 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_72);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 32, suffix 73. Worked example: predicate false gives 88, with the
               	// stream restored from index35_73.
               	case 32 : 
                   	int LA35_73 = input.LA(1);
                   	 
                   	int index35_73 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_73);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 33, suffix 76. No case changes the shared recognizer state itself;
               	// only the code after the switch sets state.failed.
               	case 33 : 
                   	int LA35_76 = input.LA(1);
                   	 
                   	int index35_76 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_76);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 34, suffix 79. The same predicate is used here as in every other
               	// case of decision 35.
               	case 34 : 
                   	int LA35_79 = input.LA(1);
                   	 
                   	int index35_79 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_79);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 35, suffix 82: 87 on success, 88 on the fallback branch.
               	case 35 : 
                   	int LA35_82 = input.LA(1);
                   	 
                   	int index35_82 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_82);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 36, suffix 83. Worked example: predicate true gives 87, with the
               	// stream back at index35_83 before returning.
               	case 36 : 
                   	int LA35_83 = input.LA(1);
                   	 
                   	int index35_83 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_83);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 37, suffix 86. Only a value outside 0 to 75 misses every label and
               	// reaches the error handling.
               	case 37 : 
                   	int LA35_86 = input.LA(1);
                   	 
                   	int index35_86 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_86);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 38, suffix 89. The saved index is local to this case and is used
               	// only by its seek.
               	case 38 : 
                   	int LA35_89 = input.LA(1);
                   	 
                   	int index35_89 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_89);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 39, suffix 90: the two outcomes, 87 or 88, depend only on
               	// synpred53_StControls().
               	case 39 : 
                   	int LA35_90 = input.LA(1);
                   	 
                   	int index35_90 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_90);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 40, suffix 93. Worked example: predicate false sets s to 88 and
               	// the method returns 88.
               	case 40 : 
                   	int LA35_93 = input.LA(1);
                   	 
                   	int index35_93 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_93);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 41, suffix 96. The rewind and seek bracket the predicate so the
               	// stream ends where it began for this call.
               	case 41 : 
                   	int LA35_96 = input.LA(1);
                   	 
                   	int index35_96 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_96);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 42, suffix 97. Editing one case leaves the others unchanged, since
               	// each holds its own copy of the logic.
               	case 42 : 
                   	int LA35_97 = input.LA(1);
                   	 
                   	int index35_97 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_97);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 43, suffix 100: the same predicate, with the same two target
               	// states.
               	case 43 : 
                   	int LA35_100 = input.LA(1);
                   	 
                   	int index35_100 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_100);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 44, suffix 103. Worked example: predicate true gives 87, and
               	// because 87 >= 0 the break below is skipped.
               	case 44 : 
                   	int LA35_103 = input.LA(1);
                   	 
                   	int index35_103 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_103);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 45, suffix 104. As elsewhere, s is 87 or 88 on leaving the
               	// if/else, so this case cannot fall through.
               	case 45 : 
                   	int LA35_104 = input.LA(1);
                   	 
                   	int index35_104 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_104);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 46, suffix 107: choose 87 when the predicate succeeds, otherwise
               	// 88.
               	case 46 : 
                   	int LA35_107 = input.LA(1);
                   	 
                   	int index35_107 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_107);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 47, suffix 110. The seek uses the position read before the rewind,
               	// not the marked position.
               	case 47 : 
                   	int LA35_110 = input.LA(1);
                   	 
                   	int index35_110 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_110);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 48, suffix 113. Worked example: predicate false gives 88, and 88
               	// is returned after the seek.
               	case 48 : 
                   	int LA35_113 = input.LA(1);
                   	 
                   	int index35_113 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_113);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 49, suffix 116. Reaching this case means the state number passed
               	// in was 49, which _s still holds.
               	case 49 : 
                   	int LA35_116 = input.LA(1);
                   	 
                   	int index35_116 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_116);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 50, suffix 119: 87 on a fitting speculative parse, 88 otherwise.
               	case 50 : 
                   	int LA35_119 = input.LA(1);
                   	 
                   	int index35_119 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_119);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 51, suffix 120. The predicate result is the only input to the
               	// choice; the token count consumed plays no part.
               	case 51 : 
                   	int LA35_120 = input.LA(1);
                   	 
                   	int index35_120 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_120);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 52, suffix 123. Worked example: predicate true gives 87, and the
               	// stream is set back to index35_123 before returning.
               	case 52 : 
                   	int LA35_123 = input.LA(1);
                   	 
                   	int index35_123 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_123);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 53, suffix 126. The order of rewind, predicate and seek here is
               	// the same as in case 0 and must stay so.
               	case 53 : 
                   	int LA35_126 = input.LA(1);
                   	 
                   	int index35_126 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_126);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 54, suffix 129: the same two-way choice as in the cases above.
               	case 54 : 
                   	int LA35_129 = input.LA(1);
                   	 
                   	int index35_129 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_129);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 55, suffix 130. Worked example: predicate false gives s = 88,
               	// which is returned.
               	case 55 : 
                   	int LA35_130 = input.LA(1);
                   	 
                   	int index35_130 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_130);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 56, suffix 133. After this case returns, the caller sees the
               	// stream at the position saved in index35_133.
               	case 56 : 
                   	int LA35_133 = input.LA(1);
                   	 
                   	int index35_133 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_133);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 57, suffix 136: choose 87 or 88 by the predicate.
               	case 57 : 
                   	int LA35_136 = input.LA(1);
                   	 
                   	int index35_136 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_136);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 58, suffix 139. Changing 88 here would change the fallback only
               	// for state 58.
               	case 58 : 
                   	int LA35_139 = input.LA(1);
                   	 
                   	int index35_139 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_139);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 59, suffix 142. Worked example: predicate true gives 87.
               	case 59 : 
                   	int LA35_142 = input.LA(1);
                   	 
                   	int index35_142 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_142);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 60, suffix 143. The -1 placeholder is always replaced before the s
               	// >= 0 test.
               	case 60 : 
                   	int LA35_143 = input.LA(1);
                   	 
                   	int index35_143 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_143);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 61, suffix 146: returns 87 or 88 and never reaches the error
               	// handling.
               	case 61 : 
                   	int LA35_146 = input.LA(1);
                   	 
                   	int index35_146 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_146);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 62, suffix 149. The saved index and the rewind follow the same
               	// pattern as state 0.
               	case 62 : 
                   	int LA35_149 = input.LA(1);
                   	 
                   	int index35_149 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_149);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 63, suffix 152. Worked example: predicate false gives 88, with the
               	// stream restored from index35_152.
               	case 63 : 
                   	int LA35_152 = input.LA(1);
                   	 
                   	int index35_152 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_152);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 64, suffix 155: the same predicate and the same targets.
               	case 64 : 
                   	int LA35_155 = input.LA(1);
                   	 
                   	int index35_155 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_155);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 65, suffix 158. The stream moves back to the mark for the
               	// speculative parse and then forward again to the saved index.
               	case 65 : 
                   	int LA35_158 = input.LA(1);
                   	 
                   	int index35_158 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_158);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 66, suffix 159. Worked example: predicate true gives 87 after the
               	// stream is put back.
               	case 66 : 
                   	int LA35_159 = input.LA(1);
                   	 
                   	int index35_159 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_159);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 67, suffix 162: 87 for a fitting speculative parse, 88 for
               	// anything else.
               	case 67 : 
                   	int LA35_162 = input.LA(1);
                   	 
                   	int index35_162 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_162);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 68, suffix 165. This case always returns, so the code after the
               	// switch stays reserved for unmatched states.
               	case 68 : 
                   	int LA35_165 = input.LA(1);
                   	 
                   	int index35_165 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_165);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 69, suffix 166. Worked example: predicate false gives 88.
               	case 69 : 
                   	int LA35_166 = input.LA(1);
                   	 
                   	int index35_166 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_166);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 70, suffix 169: choose 87 or 88 from the predicate.
               	case 70 : 
                   	int LA35_169 = input.LA(1);
                   	 
                   	int index35_169 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_169);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 71, suffix 172. The restore step is what keeps the caller's
               	// position unchanged.
               	case 71 : 
                   	int LA35_172 = input.LA(1);
                   	 
                   	int index35_172 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_172);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 72, suffix 175. Worked example: predicate true gives 87.
               	case 72 : 
                   	int LA35_175 = input.LA(1);
                   	 
                   	int index35_175 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_175);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 73, suffix 176: the same two-way choice.
               	case 73 : 
                   	int LA35_176 = input.LA(1);
                   	 
                   	int index35_176 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_176);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 74, suffix 179. As in every case, the local names must stay unique
               	// within the switch for the code to compile.
               	case 74 : 
                   	int LA35_179 = input.LA(1);
                   	 
                   	int index35_179 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_179);
                   	if ( s >= 0 ) return s;
                   	break;
               	// Special state 75, the highest label, suffix 182. A state number of 76 or more
               	// goes past this case to the error handling below.
               	case 75 : 
                   	int LA35_182 = input.LA(1);
                   	 
                   	int index35_182 = input.Index();
                   	input.Rewind();
                   	s = -1;
                   	if ( (synpred53_StControls()) ) { s = 87; }

                   	else if ( (true) ) { s = 88; }

                   	 
                   	input.Seek(index35_182);
                   	if ( s >= 0 ) return s;
                   	break;
		}
		// While backtracking, an unmatched state is not reported as an error. The shared state is
		// marked failed and -1 is returned without throwing, so an enclosing speculative parse can
		// give up on this path. Example: with backtracking = 1 and s = 80, the method returns -1
		// and state.failed is true.
		if (state.backtracking > 0) {state.failed = true; return -1;}
		// Outside backtracking, the exception records the DFA's description, decision 35, the
		// original state _s and the stream, so the report names the state that had no case.
		NoViableAltException nvae35 =
			new NoViableAltException(dfa.Description, 35, _s, input);
		// Lets the DFA see the exception before it is thrown.
		dfa.Error(nvae35);
		// Always thrown when not backtracking, so the code after the switch never returns a state.
		throw nvae35;
	}

}
}
