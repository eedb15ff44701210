namespace  St.Controls.Parser 
{
using Antlr.Runtime;
using Antlr.Runtime.Collections;
using Hashtable = System.Collections.Hashtable;

public partial class StControlsParser : Parser
{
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

    public static readonly string[] tokenNames;

    int _countErrors;

    #region StackList
	protected StackList logical_in_stack = new StackList(); 
	protected StackList logical_not_stack = new StackList(); 
	protected StackList logical_and_expression_stack = new StackList(); 
	protected StackList logical_expression_stack = new StackList(); 
	protected StackList scalar_expression_stack = new StackList(); 
	protected StackList multiplicative_expression_stack = new StackList(); 
	#endregion


    public StControlsParser(ITokenStream input)
        : this(input, new RecognizerSharedState())
    {
    }

    public StControlsParser(ITokenStream input, RecognizerSharedState state)
        : base(input, state)
    {
        InitializeCyclicDFAs();
        this.state.ruleMemo = new Hashtable[87];
    }
    
    public override string[] TokenNames {
		get { return tokenNames; }
    }

    public override string GrammarFileName {
		get { return "C:\\Develop\\trunk\\Projects\\Belrenix2\\St.Controls\\StControls.g"; }
    }


    #region Errors
    public int CountErrors
    {
        get { return _countErrors; }
    }

    public override void ReportError(RecognitionException e)
    {
        _countErrors++;
    }

    #endregion

    #region DFA 14

    protected DFA14 dfa14;

    const string DFA14_eotS =
        "\n\uffff";
    const string DFA14_eofS =
        "\n\uffff";
    const string DFA14_minS =
        "\x01 \t\uffff";
    const string DFA14_maxS =
        "\x01(\t\uffff";
    const string DFA14_acceptS =
        "";
    const string DFA14_specialS =
        "\n\uffff}>";
    static readonly string[] DFA14_transitionS = {
            "\x01\x02\x04\uffff\x01\x04\x01\x06\x01\uffff\x01\x06\x01\uffff"+
            "\x01\x07\x01\uffff\x01\x06\x03\uffff\x01\x03\x03\uffff\x01\x0"+
            "5\x01\x07\x01\x07",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""
    };

    static readonly short[] DFA14_eot = DFA.UnpackEncodedString(DFA14_eotS);
    static readonly short[] DFA14_eof = DFA.UnpackEncodedString(DFA14_eofS);
    static readonly char[] DFA14_min = DFA.UnpackEncodedStringToUnsignedChars(DFA14_minS);
    static readonly char[] DFA14_max = DFA.UnpackEncodedStringToUnsignedChars(DFA14_maxS);
    static readonly short[] DFA14_accept = DFA.UnpackEncodedString(DFA14_acceptS);
    static readonly short[] DFA14_special = DFA.UnpackEncodedString(DFA14_specialS);
    static readonly short[][] DFA14_transition = DFA.UnpackEncodedStringArray(DFA14_transitionS);

    protected class DFA14 : DFA
    {
        public DFA14(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 14;
            this.eot = DFA14_eot;
            this.eof = DFA14_eof;
            this.min = DFA14_min;
            this.max = DFA14_max;
            this.accept = DFA14_accept;
            this.special = DFA14_special;
            this.transition = DFA14_transition;
        }

    }
    #endregion
    #region DFA 16

    protected DFA16 dfa16;

    const string DFA16_eotS =
        "\x0c\uffff";
    const string DFA16_eofS =
        "\x0c\uffff";
    const string DFA16_minS =
        "\x01\t\x0b\uffff";
    const string DFA16_maxS =
        "\x01*\x0b\uffff";
    const string DFA16_acceptS =
        "";
    const string DFA16_specialS =
        "\x0c\uffff}>";
    static readonly string[] DFA16_transitionS = {
            "\x01\x01\x04\uffff\x02\n\x08\uffff\x02\x05\x01\n" };
    
    static readonly short[] DFA16_eot = DFA.UnpackEncodedString(DFA16_eotS);
    static readonly short[] DFA16_eof = DFA.UnpackEncodedString(DFA16_eofS);
    static readonly char[] DFA16_min = DFA.UnpackEncodedStringToUnsignedChars(DFA16_minS);
    static readonly char[] DFA16_max = DFA.UnpackEncodedStringToUnsignedChars(DFA16_maxS);
    static readonly short[] DFA16_accept = DFA.UnpackEncodedString(DFA16_acceptS);
    static readonly short[] DFA16_special = DFA.UnpackEncodedString(DFA16_specialS);
    static readonly short[][] DFA16_transition = DFA.UnpackEncodedStringArray(DFA16_transitionS);

    protected class DFA16 : DFA
    {
        public DFA16(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 16;
            this.eot = DFA16_eot;
            this.eof = DFA16_eof;
            this.min = DFA16_min;
            this.max = DFA16_max;
            this.accept = DFA16_accept;
            this.special = DFA16_special;
            this.transition = DFA16_transition;
        }

    }
    #endregion
    #region DFA 19

    protected DFA19 dfa19;
    const string DFA19_eotS =
        "\x0f\uffff";
    const string DFA19_eofS =
        "\x0f\uffff";
    const string DFA19_minS =
        "";
    const string DFA19_maxS =
        "";
    const string DFA19_acceptS =
        "";
    const string DFA19_specialS =
        "\x0f\uffff}>";
    static readonly string[] DFA19_transitionS = {
            "\x03\x01\x07\uffff\x01\x01\x0a\uffff\x06\x01",
            "\x03\x01\x07\uffff\x01\x01\x0a\uffff\x06\x01",
            "\x03\x01\x07\uffff\x01\x01\x0a\uffff\x06\x01",
            "\x03\x01\x07\uffff\x01\x01\x0a\uffff\x06\x01",
            "\x03\x01\x07\uffff\x01\x01\x0a\uffff\x06\x01",
            "\x03\x01\x07\uffff\x01\x01\x0a\uffff\x06\x01",
            "\x03\x01\x07\uffff\x01\x01\x0a\uffff\x06\x01",
            "\x03\x01\x07\uffff\x01\x01\x0a\uffff\x06\x01",
            "\x03\x01\x07\uffff\x01\x01\x0a\uffff\x06\x01",
            "\x03\x01\x07\uffff\x01\x01\x0a\uffff\x06\x01",
            "\x03\x01\x07\uffff\x01\x01\x0a\uffff\x06\x01",
            "\x03\x01\x07\uffff\x01\x01\x0a\uffff\x06\x01",
            "",
            "",
            "",
            ""
    };

    static readonly short[] DFA19_eot = DFA.UnpackEncodedString(DFA19_eotS);
    static readonly short[] DFA19_eof = DFA.UnpackEncodedString(DFA19_eofS);
    static readonly char[] DFA19_min = DFA.UnpackEncodedStringToUnsignedChars(DFA19_minS);
    static readonly char[] DFA19_max = DFA.UnpackEncodedStringToUnsignedChars(DFA19_maxS);
    static readonly short[] DFA19_accept = DFA.UnpackEncodedString(DFA19_acceptS);
    static readonly short[] DFA19_special = DFA.UnpackEncodedString(DFA19_specialS);
    static readonly short[][] DFA19_transition = DFA.UnpackEncodedStringArray(DFA19_transitionS);

    protected class DFA19 : DFA
    {
        public DFA19(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 19;
            this.eot = DFA19_eot;
            this.eof = DFA19_eof;
            this.min = DFA19_min;
            this.max = DFA19_max;
            this.accept = DFA19_accept;
            this.special = DFA19_special;
            this.transition = DFA19_transition;
        }

    }
    #endregion
    #region DFA 25

    protected DFA25 dfa25;

    const string DFA25_eotS =
        "\x0d\uffff";
    const string DFA25_eofS =
        "\x0d\uffff";
    const string DFA25_minS =
        "\x02\t\x0b\uffff";
    const string DFA25_maxS =
        "";
    const string DFA25_acceptS =
        "";
    const string DFA25_specialS =
        "\x0d\uffff}>";
    static readonly string[] DFA25_transitionS = {
            "\x03\x02\x01\x01\x02\x02\x04\uffff\x01\x02\x02\uffff\x09\x02",
            "\x03\x02\x04\uffff\x01\x02\x02\uffff\x09\x02",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""
    };

    static readonly short[] DFA25_eot = DFA.UnpackEncodedString(DFA25_eotS);
    static readonly short[] DFA25_eof = DFA.UnpackEncodedString(DFA25_eofS);
    static readonly char[] DFA25_min = DFA.UnpackEncodedStringToUnsignedChars(DFA25_minS);
    static readonly char[] DFA25_max = DFA.UnpackEncodedStringToUnsignedChars(DFA25_maxS);
    static readonly short[] DFA25_accept = DFA.UnpackEncodedString(DFA25_acceptS);
    static readonly short[] DFA25_special = DFA.UnpackEncodedString(DFA25_specialS);
    static readonly short[][] DFA25_transition = DFA.UnpackEncodedStringArray(DFA25_transitionS);

    protected class DFA25 : DFA
    {
        public DFA25(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 25;
            this.eot = DFA25_eot;
            this.eof = DFA25_eof;
            this.min = DFA25_min;
            this.max = DFA25_max;
            this.accept = DFA25_accept;
            this.special = DFA25_special;
            this.transition = DFA25_transition;
        }
    }
    #endregion
    #region DFA 27

    protected DFA27 dfa27;

    const string DFA27_eotS =
        "\x5e\uffff";
    const string DFA27_eofS =
        "\x5e\uffff";
    const string DFA27_minS =
        "";
    const string DFA27_maxS =
        "";
    const string DFA27_acceptS =
        "";
    const string DFA27_specialS =
        "";
    static readonly string[] DFA27_transitionS;
    
    static readonly short[] DFA27_eot = DFA.UnpackEncodedString(DFA27_eotS);
    static readonly short[] DFA27_eof = DFA.UnpackEncodedString(DFA27_eofS);
    static readonly char[] DFA27_min = DFA.UnpackEncodedStringToUnsignedChars(DFA27_minS);
    static readonly char[] DFA27_max = DFA.UnpackEncodedStringToUnsignedChars(DFA27_maxS);
    static readonly short[] DFA27_accept = DFA.UnpackEncodedString(DFA27_acceptS);
    static readonly short[] DFA27_special = DFA.UnpackEncodedString(DFA27_specialS);
    static readonly short[][] DFA27_transition;

    protected class DFA27 : DFA
    {
        public DFA27(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 27;
            this.eot = DFA27_eot;
            this.eof = DFA27_eof;
            this.min = DFA27_min;
            this.max = DFA27_max;
            this.accept = DFA27_accept;
            this.special = DFA27_special;
            this.transition = DFA27_transition;
        }
    }
    #endregion
    #region DFA 28

    protected DFA28 dfa28;
    const string DFA28_eotS =
        "\x0c\uffff";
    const string DFA28_eofS =
        "\x0c\uffff";
    const string DFA28_minS =
        "";
    const string DFA28_maxS =
        "\x01*\x0b\uffff";
    const string DFA28_acceptS =
        "";
    const string DFA28_specialS =
        "\x0c\uffff}>";
    static readonly string[] DFA28_transitionS = {
            "\x01\x01\x04\uffff\x02\n\x08\uffff\x03\n",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""
    };

    static readonly short[] DFA28_eot = DFA.UnpackEncodedString(DFA28_eotS);
    static readonly short[] DFA28_eof = DFA.UnpackEncodedString(DFA28_eofS);
    static readonly char[] DFA28_min = DFA.UnpackEncodedStringToUnsignedChars(DFA28_minS);
    static readonly char[] DFA28_max = DFA.UnpackEncodedStringToUnsignedChars(DFA28_maxS);
    static readonly short[] DFA28_accept = DFA.UnpackEncodedString(DFA28_acceptS);
    static readonly short[] DFA28_special = DFA.UnpackEncodedString(DFA28_specialS);
    static readonly short[][] DFA28_transition = DFA.UnpackEncodedStringArray(DFA28_transitionS);

    protected class DFA28 : DFA
    {
        public DFA28(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 28;
            this.eot = DFA28_eot;
            this.eof = DFA28_eof;
            this.min = DFA28_min;
            this.max = DFA28_max;
            this.accept = DFA28_accept;
            this.special = DFA28_special;
            this.transition = DFA28_transition;
        }
    }
    #endregion
    #region DFA 31

    protected DFA31 dfa31;

    const string DFA31_eotS =
        "\x17\uffff";
    const string DFA31_eofS =
        "";
    const string DFA31_minS =
        "";
    const string DFA31_maxS =
        "";
    const string DFA31_acceptS =
        "";
    const string DFA31_specialS =
        "\x17\uffff}>";
    static readonly string[] DFA31_transitionS;

    static readonly short[] DFA31_eot = DFA.UnpackEncodedString(DFA31_eotS);
    static readonly short[] DFA31_eof = DFA.UnpackEncodedString(DFA31_eofS);
    static readonly char[] DFA31_min = DFA.UnpackEncodedStringToUnsignedChars(DFA31_minS);
    static readonly char[] DFA31_max = DFA.UnpackEncodedStringToUnsignedChars(DFA31_maxS);
    static readonly short[] DFA31_accept = DFA.UnpackEncodedString(DFA31_acceptS);
    static readonly short[] DFA31_special = DFA.UnpackEncodedString(DFA31_specialS);
    static readonly short[][] DFA31_transition;

    protected class DFA31 : DFA
    {
        public DFA31(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 31;
            this.eot = DFA31_eot;
            this.eof = DFA31_eof;
            this.min = DFA31_min;
            this.max = DFA31_max;
            this.accept = DFA31_accept;
            this.special = DFA31_special;
            this.transition = DFA31_transition;
        }
    }
    #endregion
    #region DFA 32

    protected DFA32 dfa32;
    const string DFA32_eotS =
        "\x1a\uffff";
    const string DFA32_eofS =
        "";
    const string DFA32_minS =
        "";
    const string DFA32_maxS =
        "";
    const string DFA32_acceptS =
        "";
    const string DFA32_specialS =
        "\x1a\uffff}>";
    static readonly string[] DFA32_transitionS;
    
    static readonly short[] DFA32_eot = DFA.UnpackEncodedString(DFA32_eotS);
    static readonly short[] DFA32_eof = DFA.UnpackEncodedString(DFA32_eofS);
    static readonly char[] DFA32_min = DFA.UnpackEncodedStringToUnsignedChars(DFA32_minS);
    static readonly char[] DFA32_max = DFA.UnpackEncodedStringToUnsignedChars(DFA32_maxS);
    static readonly short[] DFA32_accept = DFA.UnpackEncodedString(DFA32_acceptS);
    static readonly short[] DFA32_special = DFA.UnpackEncodedString(DFA32_specialS);
    static readonly short[][] DFA32_transition;

    protected class DFA32 : DFA
    {
        public DFA32(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 32;
            this.eot = DFA32_eot;
            this.eof = DFA32_eof;
            this.min = DFA32_min;
            this.max = DFA32_max;
            this.accept = DFA32_accept;
            this.special = DFA32_special;
            this.transition = DFA32_transition;
        }
    }
    #endregion
    #region DFA 33

    protected DFA33 dfa33;

    const string DFA33_eotS =
        "\x0b\uffff";
    const string DFA33_eofS =
        "\x0b\uffff";
    const string DFA33_minS =
        "\x01\t\n\uffff";
    const string DFA33_maxS =
        "\x01*\n\uffff";
    const string DFA33_acceptS =
        "";
    const string DFA33_specialS =
        "\x0b\uffff}>";
    static readonly string[] DFA33_transitionS = {
            "\x01\x01\x04\uffff\x02\x09\x08\uffff\x01\x09\x02\uffff\x06\x09",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""
    };

    static readonly short[] DFA33_eot = DFA.UnpackEncodedString(DFA33_eotS);
    static readonly short[] DFA33_eof = DFA.UnpackEncodedString(DFA33_eofS);
    static readonly char[] DFA33_min = DFA.UnpackEncodedStringToUnsignedChars(DFA33_minS);
    static readonly char[] DFA33_max = DFA.UnpackEncodedStringToUnsignedChars(DFA33_maxS);
    static readonly short[] DFA33_accept = DFA.UnpackEncodedString(DFA33_acceptS);
    static readonly short[] DFA33_special = DFA.UnpackEncodedString(DFA33_specialS);
    static readonly short[][] DFA33_transition = DFA.UnpackEncodedStringArray(DFA33_transitionS);

    protected class DFA33 : DFA
    {
        public DFA33(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 33;
            this.eot = DFA33_eot;
            this.eof = DFA33_eof;
            this.min = DFA33_min;
            this.max = DFA33_max;
            this.accept = DFA33_accept;
            this.special = DFA33_special;
            this.transition = DFA33_transition;
        }
    }
    #endregion
    #region DFA 35

    protected DFA35 dfa35;

    const string DFA35_eotS =
        "Y\uffff";
    const string DFA35_eofS =
        "Y\uffff";
    const string DFA35_minS =
        "";
    const string DFA35_maxS =
        "";
    const string DFA35_acceptS =
        "";
    const string DFA35_specialS =
        "";
    static readonly string[] DFA35_transitionS;
    
    static readonly short[] DFA35_eot = DFA.UnpackEncodedString(DFA35_eotS);
    static readonly short[] DFA35_eof = DFA.UnpackEncodedString(DFA35_eofS);
    static readonly char[] DFA35_min = DFA.UnpackEncodedStringToUnsignedChars(DFA35_minS);
    static readonly char[] DFA35_max = DFA.UnpackEncodedStringToUnsignedChars(DFA35_maxS);
    static readonly short[] DFA35_accept = DFA.UnpackEncodedString(DFA35_acceptS);
    static readonly short[] DFA35_special = DFA.UnpackEncodedString(DFA35_specialS);
    static readonly short[][] DFA35_transition;

    protected class DFA35 : DFA
    {
        public DFA35(BaseRecognizer recognizer)
        {
            this.recognizer = recognizer;
            this.decisionNumber = 35;
            this.eot = DFA35_eot;
            this.eof = DFA35_eof;
            this.min = DFA35_min;
            this.max = DFA35_max;
            this.accept = DFA35_accept;
            this.special = DFA35_special;
            this.transition = DFA35_transition;
        }
    }

    #endregion

    #region Follow sets

    #region macro
    public static readonly BitSet FOLLOW_19_in_macro290 = new BitSet(
        new ulong[]{0x0000000000010000L});

    public static readonly BitSet FOLLOW_IDENTIFIER_in_macro292 = new BitSet(
        new ulong[]{0x0000000000800002L});

    #endregion // follow set for macro

    #region specifica
    public static readonly BitSet FOLLOW_set_in_specifica0 = new BitSet(
        new ulong[]{0x0000000000004000L});

    #endregion // follow set for specifica

    #region item_ref
    public static readonly BitSet FOLLOW_NUM_in_item_ref326 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for item_ref

    #region range_ref
    public static readonly BitSet FOLLOW_item_ref_in_range_ref341 = new BitSet(
        new ulong[]{0x0000000000100000L});

    public static readonly BitSet FOLLOW_20_in_range_ref343 = new BitSet(
        new ulong[]{0x0000000000004000L});

    public static readonly BitSet FOLLOW_item_ref_in_range_ref347 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for range_ref

    #region range_specifica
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
    public static readonly BitSet FOLLOW_specifica_ref_in_specifica_list623 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for specifica_list

    #region unary_operator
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
    public static readonly BitSet FOLLOW_21_in_multiply_operator687 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_30_in_multiply_operator694 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_31_in_multiply_operator701 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for multiply_operator

    #region comparison_operator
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
    public static readonly BitSet FOLLOW_simple_case_epxression_in_case_expression1085 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_searched_case_expression_in_case_expression1094 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for case_expression

    #region primary_expression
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
    public static readonly BitSet FOLLOW_NOT_in_logical_not1271 = new BitSet(
        new ulong[]{0x00000000D6000DD0L});

    public static readonly BitSet FOLLOW_logical_comparison_in_logical_not1279 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for logical_not

    #region logical_and_expression
    public static readonly BitSet FOLLOW_logical_not_in_logical_and_expression1306 = new BitSet(
        new ulong[]{0x0000000000000012L});

    public static readonly BitSet FOLLOW_AND_in_logical_and_expression1314 = new BitSet(
        new ulong[]{0x00000000D6000DD0L});

    public static readonly BitSet FOLLOW_logical_not_in_logical_and_expression1318 = new BitSet(
        new ulong[]{0x0000000000000012L});

    #endregion // follow set for logical_and_expression

    #region logical_expression
    public static readonly BitSet FOLLOW_logical_and_expression_in_logical_expression1348 = new BitSet(
        new ulong[]{0x0000000000000022L});

    public static readonly BitSet FOLLOW_OR_in_logical_expression1356 = new BitSet(
        new ulong[]{0x00000000D6000DD0L});

    public static readonly BitSet FOLLOW_logical_and_expression_in_logical_expression1360 = new BitSet(
        new ulong[]{0x0000000000000022L});

    #endregion // follow set for logical_expression

    #region scalar_expression
    public static readonly BitSet FOLLOW_multiplicative_expression_in_scalar_expression1392 = new BitSet(
        new ulong[]{0x0000000020000002L});

    public static readonly BitSet FOLLOW_summ_operator_in_scalar_expression1401 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_multiplicative_expression_in_scalar_expression1405 = new BitSet(
        new ulong[]{0x0000000020000002L});

    #endregion // follow set for scalar_expression

    #region multiplicative_expression
    public static readonly BitSet FOLLOW_unary_expression_in_multiplicative_expression1434 = new BitSet(
        new ulong[]{0x00000000C0200002L});

    public static readonly BitSet FOLLOW_multiply_operator_in_multiplicative_expression1443 = new BitSet(
        new ulong[]{0x00000000D04004D0L});

    public static readonly BitSet FOLLOW_unary_expression_in_multiplicative_expression1447 = new BitSet(
        new ulong[]{0x00000000C0200002L});

    #endregion // follow set for multiplicative_expression

    #region unary_expression
    public static readonly BitSet FOLLOW_primary_expression_in_unary_expression1468 = new BitSet(
        new ulong[]{0x0000000000000002L});

    public static readonly BitSet FOLLOW_unary_operator_in_unary_expression1475 = new BitSet(
        new ulong[]{0x00000000D04004D0L});

    public static readonly BitSet FOLLOW_unary_expression_in_unary_expression1479 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion // follow set for unary_expression

    #region argument_expression_list
    public static readonly BitSet FOLLOW_scalar_expression_in_argument_expression_list1505 = new BitSet(
        new ulong[]{0x0000800000000002L});

    public static readonly BitSet FOLLOW_23_in_argument_expression_list1514 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_argument_expression_list1518 = new BitSet(
        new ulong[]{0x0000800000000002L});

    #endregion // follow set for argument_expression_list

    #region rule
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
    public static readonly BitSet FOLLOW_scalar_expression_in_synpred43_StControls1215 = new BitSet(
        new ulong[]{0x00000100FF000000L});

    public static readonly BitSet FOLLOW_comparison_operator_in_synpred43_StControls1218 = new BitSet(
        new ulong[]{0x00000000D06004D0L});

    public static readonly BitSet FOLLOW_scalar_expression_in_synpred43_StControls1223 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion 

    #region synpred44_StControls
    public static readonly BitSet FOLLOW_logical_in_in_synpred44_StControls1231 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion

    #region $ANTLR start synpred45_StControls

    public static readonly BitSet FOLLOW_logical_between_in_synpred45_StControls1238 = new BitSet(
        new ulong[]{0x0000000000000002L});

    #endregion

    #region synpred53_StControls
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
