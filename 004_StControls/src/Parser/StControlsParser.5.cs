/*
 * Chooses the next state for one prediction decision at special states where the next token alone
 * cannot settle the choice, by trying grammar predicates against the input. Each case saves the
 * stream position and rewinds to the last mark. It then asks synpred42 through synpred45 in a
 * fixed order, takes the first that succeeds, and seeks back to the saved position so the caller
 * resumes where it stopped. A chosen state is returned to the calling DFA, and a case where
 * nothing succeeds falls out of the switch to one shared failure path. That path sets the failed
 * flag and returns -1 while backtracking, and otherwise reports and throws a NoViableAltException.
 */
namespace St.Controls.Parser  {
using System;
using Antlr.Runtime;
using Hashtable = System.Collections.Hashtable;
public partial  class StControlsParser : Parser {
   /// <summary>
   /// Takes dfa as the owner of the decision, s as the index of the special state to resolve, and
   /// _input as the stream. It returns the next state number, returns -1 when nothing fits during
   /// backtracking, and throws when nothing fits otherwise.
   /// </summary>
   protected internal int DFA27_SpecialStateTransition(DFA dfa, int s, IIntStream _input) //throws NoViableAltException
	{
			// The cast requires the stream to be an ITokenStream; any other IIntStream makes it
			// throw InvalidCastException before any case runs.
			ITokenStream input = (ITokenStream)_input;
		// Keeps the incoming state number, because every case overwrites s with -1 or with its
		// chosen target, and the exception at the end must still name the state where prediction
		// stopped.
		int _s = s;
		// Each case number is the index of one special state. Values outside 0 to 75 match no case
		// and go straight to the failure path after the switch.
		switch ( s )
		{
		// Example with s equal to 0: if synpred42 fails and synpred43 succeeds, s becomes 93 and
		// 93 is returned. If all four fail, s stays -1, the check after Seek does not return, and
		// the break leads to the failure path.
		case 0 : 
		// LA(1) gives the type of the next token at the position prediction has reached, read
		// before the stream is moved back by Rewind.
		int LA27_36 = input.LA(1);
		 
		// The position must be saved before Rewind, because Rewind moves the stream and the
		// predicates may consume further tokens. Seek below needs this index to put the stream
		// back.
		int index27_36 = input.Index();
		// Rewind with no argument returns to the most recent mark on the stream, so the predicates
		// are tried from that mark rather than from the token prediction has reached.
		input.Rewind();
		// -1 is the no-match sentinel. It survives only if every predicate below fails, and the s
		// >= 0 check relies on it.
		s = -1;
		// The order of this chain is its priority. When more than one predicate would succeed, the
		// earliest decides, so 92 beats 93, which beats the values of T__33 and then T__43.
		// Reordering these tests changes which alternative ambiguous input receives.
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		// Seek runs whether or not a predicate matched, so the stream is back at the saved index
		// both when a state is returned and when the case falls to the failure path.
		input.Seek(index27_36);
		// A negative s means no predicate matched; the break then leaves the switch instead of
		// returning.
		if ( s >= 0 ) return s;
		break;

		// Cases 1 through 21 repeat case 0 exactly: the same four predicates in the same order
		// with the same targets. Only the names of the saved-index variables differ.
		case 1 : 
		int LA27_38 = input.LA(1);
		 
		int index27_38 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_38);
		if ( s >= 0 ) return s;
		break;

		case 2 : 
		int LA27_84 = input.LA(1);
		 
		// The save-then-rewind order matters here as in every case. Swapping the two lines would
		// save the rewound position, and Seek would then leave the stream at the mark instead of
		// where prediction had reached.
		int index27_84 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_84);
		// Returning here is what lets a successful case skip the failure handling; the break below
		// is reached only while s is still -1.
		if ( s >= 0 ) return s;
		break;

		case 3 : 
		int LA27_85 = input.LA(1);
		 
		int index27_85 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_85);
		if ( s >= 0 ) return s;
		break;

		case 4 : 
		int LA27_86 = input.LA(1);
		 
		int index27_86 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_86);
		if ( s >= 0 ) return s;
		break;

		case 5 : 
		int LA27_87 = input.LA(1);
		 
		int index27_87 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_87);
		if ( s >= 0 ) return s;
		break;

		case 6 : 
		int LA27_88 = input.LA(1);
		 
		int index27_88 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_88);
		if ( s >= 0 ) return s;
		break;

		// Example with s equal to 7: synpred42 and synpred43 fail and synpred44 succeeds, so s
		// takes the value of T__33, and synpred45 is not called.
		case 7 : 
		int LA27_89 = input.LA(1);
		 
		int index27_89 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_89);
		if ( s >= 0 ) return s;
		break;

		case 8 : 
		int LA27_90 = input.LA(1);
		 
		int index27_90 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_90);
		if ( s >= 0 ) return s;
		break;

		case 9 : 
		int LA27_91 = input.LA(1);
		 
		int index27_91 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_91);
		if ( s >= 0 ) return s;
		break;

		// With s equal to 10, if synpred42 succeeds the else-if chain stops there: 92 is returned
		// and synpred43 to synpred45 are never run for that call.
		case 10 : 
		int LA27_92 = input.LA(1);
		 
		int index27_92 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_92);
		if ( s >= 0 ) return s;
		break;

		case 11 : 
		int LA27_93 = input.LA(1);
		 
		int index27_93 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_93);
		if ( s >= 0 ) return s;
		break;

		case 12 : 
		int LA27_94 = input.LA(1);
		 
		int index27_94 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_94);
		if ( s >= 0 ) return s;
		break;

		// Each predicate is called as a bool. Any exception it throws skips the Seek in this case
		// and propagates with the stream left wherever the predicate stopped.
		case 13 : 
		int LA27_95 = input.LA(1);
		 
		int index27_95 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_95);
		if ( s >= 0 ) return s;
		break;

		case 14 : 
		int LA27_96 = input.LA(1);
		 
		int index27_96 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_96);
		if ( s >= 0 ) return s;
		break;

		case 15 : 
		int LA27_97 = input.LA(1);
		 
		int index27_97 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_97);
		if ( s >= 0 ) return s;
		break;

		// The targets T__33 and T__43 are used here as plain int state numbers, so changing the
		// values of those constants also changes where these cases send prediction.
		case 16 : 
		int LA27_98 = input.LA(1);
		 
		int index27_98 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_98);
		if ( s >= 0 ) return s;
		break;

		case 17 : 
		int LA27_99 = input.LA(1);
		 
		int index27_99 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_99);
		if ( s >= 0 ) return s;
		break;

		case 18 : 
		int LA27_100 = input.LA(1);
		 
		int index27_100 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_100);
		if ( s >= 0 ) return s;
		break;

		// Example with s equal to 19: synpred42, synpred43 and synpred44 fail and synpred45
		// succeeds, so s takes the value of T__43 and is returned after Seek.
		case 19 : 
		int LA27_101 = input.LA(1);
		 
		int index27_101 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_101);
		if ( s >= 0 ) return s;
		break;

		case 20 : 
		int LA27_102 = input.LA(1);
		 
		int index27_102 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_102);
		if ( s >= 0 ) return s;
		break;

		case 21 : 
		int LA27_103 = input.LA(1);
		 
		int index27_103 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_103);
		if ( s >= 0 ) return s;
		break;

		// Cases 22 to 30 test only synpred42 and synpred43. If both fail, s stays -1 and the state
		// reaches the failure path, because synpred44 and synpred45 are never called here.
		case 22 : 
		int LA27_104 = input.LA(1);
		 
		int index27_104 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		// Example with s equal to 22: with both predicates false, s is still -1 after Seek. The
		// method breaks out and either returns -1 during backtracking or throws.
		input.Seek(index27_104);
		if ( s >= 0 ) return s;
		break;

		case 23 : 
		int LA27_105 = input.LA(1);
		 
		int index27_105 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_105);
		if ( s >= 0 ) return s;
		break;

		case 24 : 
		int LA27_106 = input.LA(1);
		 
		int index27_106 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_106);
		if ( s >= 0 ) return s;
		break;

		case 25 : 
		int LA27_107 = input.LA(1);
		 
		int index27_107 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_107);
		if ( s >= 0 ) return s;
		break;

		case 26 : 
		int LA27_108 = input.LA(1);
		 
		int index27_108 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_108);
		if ( s >= 0 ) return s;
		break;

		case 27 : 
		int LA27_109 = input.LA(1);
		 
		int index27_109 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_109);
		if ( s >= 0 ) return s;
		break;

		case 28 : 
		int LA27_110 = input.LA(1);
		 
		int index27_110 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_110);
		if ( s >= 0 ) return s;
		break;

		case 29 : 
		int LA27_111 = input.LA(1);
		 
		int index27_111 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_111);
		if ( s >= 0 ) return s;
		break;

		case 30 : 
		int LA27_112 = input.LA(1);
		 
		int index27_112 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_112);
		if ( s >= 0 ) return s;
		break;

		// Cases 31 through 35 go back to the full four-predicate chain of case 0, so the values of
		// T__33 and T__43 are reachable again.
		case 31 : 
		int LA27_113 = input.LA(1);
		 
		int index27_113 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_113);
		if ( s >= 0 ) return s;
		break;

		case 32 : 
		int LA27_114 = input.LA(1);
		 
		int index27_114 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_114);
		if ( s >= 0 ) return s;
		break;

		// Example with s equal to 33: if synpred43 and synpred45 would both succeed, synpred43 is
		// tried first and 93 is returned.
		case 33 : 
		int LA27_115 = input.LA(1);
		 
		int index27_115 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_115);
		if ( s >= 0 ) return s;
		break;

		case 34 : 
		int LA27_116 = input.LA(1);
		 
		int index27_116 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_116);
		if ( s >= 0 ) return s;
		break;

		case 35 : 
		int LA27_117 = input.LA(1);
		 
		int index27_117 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_117);
		if ( s >= 0 ) return s;
		break;

		// Cases 36 to 44 again offer only the targets 92 and 93, like cases 22 to 30, and fail
		// whenever both predicates do.
		case 36 : 
		int LA27_118 = input.LA(1);
		 
		int index27_118 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_118);
		if ( s >= 0 ) return s;
		break;

		case 37 : 
		int LA27_119 = input.LA(1);
		 
		int index27_119 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_119);
		if ( s >= 0 ) return s;
		break;

		case 38 : 
		int LA27_120 = input.LA(1);
		 
		int index27_120 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_120);
		if ( s >= 0 ) return s;
		break;

		case 39 : 
		int LA27_121 = input.LA(1);
		 
		int index27_121 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_121);
		if ( s >= 0 ) return s;
		break;

		case 40 : 
		int LA27_122 = input.LA(1);
		 
		int index27_122 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_122);
		if ( s >= 0 ) return s;
		break;

		case 41 : 
		int LA27_123 = input.LA(1);
		 
		int index27_123 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_123);
		if ( s >= 0 ) return s;
		break;

		case 42 : 
		int LA27_124 = input.LA(1);
		 
		int index27_124 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_124);
		if ( s >= 0 ) return s;
		break;

		case 43 : 
		int LA27_125 = input.LA(1);
		 
		int index27_125 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_125);
		if ( s >= 0 ) return s;
		break;

		case 44 : 
		int LA27_126 = input.LA(1);
		 
		int index27_126 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }
		 
		input.Seek(index27_126);
		if ( s >= 0 ) return s;
		break;

		// Case 45 uses the four-predicate chain without a fallback, so it can still fail like case
		// 0.
		case 45 : 
		int LA27_147 = input.LA(1);
		 
		int index27_147 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_147);
		if ( s >= 0 ) return s;
		break;

		// Cases 46 to 55 end the chain with an unconditional branch to 71. They never leave s at
		// -1 and never reach the failure path, and 71 is chosen exactly when all four predicates
		// fail.
		case 46 : 
		int LA27_148 = input.LA(1);
		 
		int index27_148 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }

		else if ( (true) ) { s = 71; }
		 
		// Example with s equal to 46 and every predicate failing: s becomes 71, Seek restores the
		// saved position, and 71 is returned. In these cases the s >= 0 test always holds.
		input.Seek(index27_148);
		if ( s >= 0 ) return s;
		break;

		case 47 : 
		int LA27_149 = input.LA(1);
		 
		int index27_149 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }

		else if ( (true) ) { s = 71; }
		 
		input.Seek(index27_149);
		if ( s >= 0 ) return s;
		break;

		case 48 : 
		int LA27_150 = input.LA(1);
		 
		int index27_150 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }

		else if ( (true) ) { s = 71; }
		 
		input.Seek(index27_150);
		if ( s >= 0 ) return s;
		break;

		case 49 : 
		int LA27_151 = input.LA(1);
		 
		int index27_151 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }

		else if ( (true) ) { s = 71; }
		 
		input.Seek(index27_151);
		if ( s >= 0 ) return s;
		break;

		// In case 50 a success of any predicate still takes priority over the fallback. For
		// instance, synpred43 succeeding gives 93, not 71.
		case 50 : 
		int LA27_152 = input.LA(1);
		 
		int index27_152 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }

		else if ( (true) ) { s = 71; }
		 
		input.Seek(index27_152);
		if ( s >= 0 ) return s;
		break;

		case 51 : 
		int LA27_153 = input.LA(1);
		 
		int index27_153 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }

		else if ( (true) ) { s = 71; }
		 
		input.Seek(index27_153);
		if ( s >= 0 ) return s;
		break;

		case 52 : 
		int LA27_154 = input.LA(1);
		 
		int index27_154 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }

		else if ( (true) ) { s = 71; }
		 
		input.Seek(index27_154);
		if ( s >= 0 ) return s;
		break;

		case 53 : 
		int LA27_155 = input.LA(1);
		 
		int index27_155 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }

		else if ( (true) ) { s = 71; }
		 
		input.Seek(index27_155);
		if ( s >= 0 ) return s;
		break;

		case 54 : 
		int LA27_156 = input.LA(1);
		 
		int index27_156 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }

		else if ( (true) ) { s = 71; }
		 
		input.Seek(index27_156);
		if ( s >= 0 ) return s;
		break;

		case 55 : 
		int LA27_157 = input.LA(1);
		 
		int index27_157 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }

		else if ( (true) ) { s = 71; }
		 
		input.Seek(index27_157);
		if ( s >= 0 ) return s;
		break;

		// Cases 56 to 75 drop the fallback again and use the four predicates alone, so input that
		// none of them accepts reaches the failure path.
		case 56 : 
		int LA27_158 = input.LA(1);
		 
		int index27_158 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_158);
		if ( s >= 0 ) return s;
		break;

		case 57 : 
		int LA27_159 = input.LA(1);
		 
		int index27_159 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_159);
		if ( s >= 0 ) return s;
		break;

		case 58 : 
		int LA27_160 = input.LA(1);
		 
		int index27_160 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_160);
		if ( s >= 0 ) return s;
		break;

		case 59 : 
		int LA27_161 = input.LA(1);
		 
		int index27_161 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_161);
		if ( s >= 0 ) return s;
		break;

		// Example with s equal to 60: every predicate fails, s stays -1, Seek puts the stream back
		// at the saved index, and control leaves the switch.
		case 60 : 
		int LA27_162 = input.LA(1);
		 
		int index27_162 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_162);
		if ( s >= 0 ) return s;
		break;

		case 61 : 
		int LA27_163 = input.LA(1);
		 
		int index27_163 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_163);
		if ( s >= 0 ) return s;
		break;

		case 62 : 
		int LA27_164 = input.LA(1);
		 
		int index27_164 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_164);
		if ( s >= 0 ) return s;
		break;

		case 63 : 
		int LA27_165 = input.LA(1);
		 
		int index27_165 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_165);
		if ( s >= 0 ) return s;
		break;

		case 64 : 
		int LA27_166 = input.LA(1);
		 
		int index27_166 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_166);
		if ( s >= 0 ) return s;
		break;

		case 65 : 
		int LA27_167 = input.LA(1);
		 
		int index27_167 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_167);
		if ( s >= 0 ) return s;
		break;

		case 66 : 
		int LA27_168 = input.LA(1);
		 
		int index27_168 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_168);
		if ( s >= 0 ) return s;
		break;

		case 67 : 
		int LA27_169 = input.LA(1);
		 
		int index27_169 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_169);
		if ( s >= 0 ) return s;
		break;

		case 68 : 
		int LA27_170 = input.LA(1);
		 
		int index27_170 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_170);
		if ( s >= 0 ) return s;
		break;

		case 69 : 
		int LA27_171 = input.LA(1);
		 
		int index27_171 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_171);
		if ( s >= 0 ) return s;
		break;

		case 70 : 
		int LA27_172 = input.LA(1);
		 
		int index27_172 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_172);
		if ( s >= 0 ) return s;
		break;

		// Each case calls the predicates afresh on every entry; nothing from an earlier call of
		// this method is kept between calls.
		case 71 : 
		int LA27_173 = input.LA(1);
		 
		int index27_173 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_173);
		if ( s >= 0 ) return s;
		break;

		case 72 : 
		int LA27_174 = input.LA(1);
		 
		int index27_174 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_174);
		if ( s >= 0 ) return s;
		break;

		case 73 : 
		int LA27_175 = input.LA(1);
		 
		int index27_175 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_175);
		if ( s >= 0 ) return s;
		break;

		case 74 : 
		int LA27_176 = input.LA(1);
		 
		int index27_176 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_176);
		if ( s >= 0 ) return s;
		break;

		// Case 75 is the highest index handled; any larger s skips every case and goes directly to
		// the failure path.
		case 75 : 
		int LA27_177 = input.LA(1);
		 
		int index27_177 = input.Index();
		input.Rewind();
		s = -1;
		if ( (synpred42_StControls()) ) { s = 92; }

		else if ( (synpred43_StControls()) ) { s = 93; }

		else if ( (synpred44_StControls()) ) { s = T__33; }

		else if ( (synpred45_StControls()) ) { s = T__43; }
		 
		input.Seek(index27_177);
		if ( s >= 0 ) return s;
		break;
		}
		// While backtracking, a failed prediction does not throw. It sets state.failed and returns
		// -1, so the enclosing speculative attempt sees the failure and can try something else
		// without an error being reported.
		if (state.backtracking > 0) {state.failed = true; return -1;}
		// Outside backtracking, the exception is built from the decision's description, T__27 as
		// passed here, the original state kept in _s, and the stream. Any case that ran has
		// already sought the stream back to its saved position.
		NoViableAltException nvae27 =
		    new NoViableAltException(dfa.Description, T__27, _s, input);
		// dfa.Error is handed the exception first, and the throw then passes it to whoever called
		// for the prediction.
		dfa.Error(nvae27);
		throw nvae27;
	}

 
    	
}
}
