namespace St.Controls.Parser
{
    public partial class StControlsParser : Antlr.Runtime.Parser
    {
        static StControlsParser()
        {
            tokenNames = new string[] { "<invalid>", "<EOR>", "<DOWN>", "<UP>", "AND", "OR", "BETWEEN", "IN", "NOT", "CASE", "WHEN", "THEN", "ELSE", "END", "NUM", "FLOAT", "IDENTIFIER", "SPEC", "WS", "'&'", "'-'", "'*'", "'['", "','", "']'", "'{{'", "'}}'", "'{'", "'}'", "'+'", "'/'", "'%'", "'|'", "'<'", "'>'", "'<='", "'>='", "'='", "'=='", "'<>'", "'!='", "'.'", "'('", "')'" };
            DFA14_transitionS = new string[] { "", "", "", "", "", "", "", "", "", "" };
            DFA14_eot = Antlr.Runtime.DFA.UnpackEncodedString("\n\uFFFF");
            DFA14_eof = Antlr.Runtime.DFA.UnpackEncodedString("\n\uFFFF");
            DFA14_min = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA14_minS);
            DFA14_max = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA14_maxS);
            DFA14_accept = Antlr.Runtime.DFA.UnpackEncodedString(DFA14_acceptS);
            DFA14_special = Antlr.Runtime.DFA.UnpackEncodedString(DFA14_specialS);
            int numStates = DFA14_transitionS.Length;
            DFA14_transition = new short[numStates][];
            for (int i = 0; i < numStates; i++)
            {
                DFA14_transition[i] = Antlr.Runtime.DFA.UnpackEncodedString(DFA14_transitionS[i]);
            }

            DFA16_transitionS = new string[] { "", "", "", "", "", "", "", "", "", "", "", "" };
            DFA16_eot = Antlr.Runtime.DFA.UnpackEncodedString("\u000C\uFFFF");
            DFA16_eof = Antlr.Runtime.DFA.UnpackEncodedString("\u000C\uFFFF");
            DFA16_min = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA16_minS);
            DFA16_max = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars("\u0001*\u000B\uFFFF");
            DFA16_accept = Antlr.Runtime.DFA.UnpackEncodedString("");
            DFA16_special = Antlr.Runtime.DFA.UnpackEncodedString("\u000C\uFFFF}>");
            numStates = DFA16_transitionS.Length;
            DFA16_transition = new short[numStates][];
            for (int i = 0; i < numStates; i++)
            {
                DFA16_transition[i] = Antlr.Runtime.DFA.UnpackEncodedString(DFA16_transitionS[i]);
            }

            DFA19_transitionS = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            DFA19_eot = Antlr.Runtime.DFA.UnpackEncodedString("\u000F\uFFFF");
            DFA19_eof = Antlr.Runtime.DFA.UnpackEncodedString("\u000F\uFFFF");
            DFA19_min = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA19_minS);
            DFA19_max = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA19_maxS);
            DFA19_accept = Antlr.Runtime.DFA.UnpackEncodedString(DFA19_acceptS);
            DFA19_special = Antlr.Runtime.DFA.UnpackEncodedString(DFA19_specialS);
            numStates = DFA19_transitionS.Length;
            DFA19_transition = new short[numStates][];
            for (int i = 0; i < numStates; i++)
            {
                DFA19_transition[i] = Antlr.Runtime.DFA.UnpackEncodedString(DFA19_transitionS[i]);
            }

            DFA25_transitionS = new string[] { "\u0001\u0001", "", "", "", "", "", "", "", "", "", "", "", "" };
            DFA25_eot = Antlr.Runtime.DFA.UnpackEncodedString("\r\uFFFF");
            DFA25_eof = Antlr.Runtime.DFA.UnpackEncodedString("\r\uFFFF");
            DFA25_min = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA25_minS);
            DFA25_max = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA25_maxS);
            DFA25_accept = Antlr.Runtime.DFA.UnpackEncodedString(DFA25_acceptS);
            DFA25_special = Antlr.Runtime.DFA.UnpackEncodedString(DFA25_specialS);
            numStates = DFA25_transitionS.Length;
            DFA25_transition = new short[numStates][];
            for (int i = 0; i < numStates; i++)
            {
                DFA25_transition[i] = Antlr.Runtime.DFA.UnpackEncodedString(DFA25_transitionS[i]);
            }

            DFA27_transitionS = new string[] { "", "", "", "\u0001\u001A", "\u0001\u001B", "", "", "\u0001<", "", "", "", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "", "", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "", "" };
            DFA27_eot = Antlr.Runtime.DFA.UnpackEncodedString("^\uFFFF");
            DFA27_eof = Antlr.Runtime.DFA.UnpackEncodedString("^\uFFFF");
            DFA27_min = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA27_minS);
            DFA27_max = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA27_maxS);
            DFA27_accept = Antlr.Runtime.DFA.UnpackEncodedString(DFA27_acceptS);
            DFA27_special = Antlr.Runtime.DFA.UnpackEncodedString(DFA27_specialS);
            numStates = DFA27_transitionS.Length;
            DFA27_transition = new short[numStates][];
            for (int i = 0; i < numStates; i++)
            {
                DFA27_transition[i] = Antlr.Runtime.DFA.UnpackEncodedString(DFA27_transitionS[i]);
            }

            DFA28_transitionS = new string[] { "", "", "", "", "", "", "", "", "", "", "", "" };
            DFA28_eot = Antlr.Runtime.DFA.UnpackEncodedString("\u000C\uFFFF");
            DFA28_eof = Antlr.Runtime.DFA.UnpackEncodedString("\u000C\uFFFF");
            DFA28_min = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA28_minS);
            DFA28_max = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars("\u0001*\u000B\uFFFF");
            DFA28_accept = Antlr.Runtime.DFA.UnpackEncodedString("");
            DFA28_special = Antlr.Runtime.DFA.UnpackEncodedString("\u000C\uFFFF}>");
            numStates = DFA28_transitionS.Length;
            DFA28_transition = new short[numStates][];
            for (int i = 0; i < numStates; i++)
            {
                DFA28_transition[i] = Antlr.Runtime.DFA.UnpackEncodedString(DFA28_transitionS[i]);
            }

            DFA31_transitionS = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            DFA31_eot = Antlr.Runtime.DFA.UnpackEncodedString(DFA31_eotS);
            DFA31_eof = Antlr.Runtime.DFA.UnpackEncodedString(DFA31_eofS);
            DFA31_min = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA31_minS);
            DFA31_max = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA31_maxS);
            DFA31_accept = Antlr.Runtime.DFA.UnpackEncodedString(DFA31_acceptS);
            DFA31_special = Antlr.Runtime.DFA.UnpackEncodedString(DFA31_specialS);
            numStates = DFA31_transitionS.Length;
            DFA31_transition = new short[numStates][];
            for (int i = 0; i < numStates; i++)
            {
                DFA31_transition[i] = Antlr.Runtime.DFA.UnpackEncodedString(DFA31_transitionS[i]);
            }

            DFA32_transitionS = new string[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            DFA32_eot = Antlr.Runtime.DFA.UnpackEncodedString(DFA32_eotS);
            DFA32_eof = Antlr.Runtime.DFA.UnpackEncodedString(DFA32_eofS);
            DFA32_min = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA32_minS);
            DFA32_max = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA32_maxS);
            DFA32_accept = Antlr.Runtime.DFA.UnpackEncodedString(DFA32_acceptS);
            DFA32_special = Antlr.Runtime.DFA.UnpackEncodedString(DFA32_specialS);
            numStates = DFA32_transitionS.Length;
            DFA32_transition = new short[numStates][];
            for (int i = 0; i < numStates; i++)
            {
                DFA32_transition[i] = Antlr.Runtime.DFA.UnpackEncodedString(DFA32_transitionS[i]);
            }

            DFA33_transitionS = new string[] { "", "", "", "", "", "", "", "", "", "", "" };
            DFA33_eot = Antlr.Runtime.DFA.UnpackEncodedString("\u000B\uFFFF");
            DFA33_eof = Antlr.Runtime.DFA.UnpackEncodedString("\u000B\uFFFF");
            DFA33_min = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA33_minS);
            DFA33_max = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA33_maxS);
            DFA33_accept = Antlr.Runtime.DFA.UnpackEncodedString(DFA33_acceptS);
            DFA33_special = Antlr.Runtime.DFA.UnpackEncodedString(DFA33_specialS);
            numStates = DFA33_transitionS.Length;
            DFA33_transition = new short[numStates][];
            for (int i = 0; i < numStates; i++)
            {
                DFA33_transition[i] = Antlr.Runtime.DFA.UnpackEncodedString(DFA33_transitionS[i]);
            }

            DFA35_transitionS = new string[] { "", "", "", "\u0001\u001A", "\u0001\u001B", "", "", "\u00018", "", "", "", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "\u0001\uFFFF", "", "" };
            DFA35_eot = Antlr.Runtime.DFA.UnpackEncodedString("Y\uFFFF");
            DFA35_eof = Antlr.Runtime.DFA.UnpackEncodedString("Y\uFFFF");
            DFA35_min = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA35_minS);
            DFA35_max = Antlr.Runtime.DFA.UnpackEncodedStringToUnsignedChars(DFA35_maxS);
            DFA35_accept = Antlr.Runtime.DFA.UnpackEncodedString(DFA35_acceptS);
            DFA35_special = Antlr.Runtime.DFA.UnpackEncodedString(DFA35_specialS);
            numStates = DFA35_transitionS.Length;
            DFA35_transition = new short[numStates][];
            for (int i = 0; i < numStates; i++)
            {
                DFA35_transition[i] = Antlr.Runtime.DFA.UnpackEncodedString(DFA35_transitionS[i]);
            }

            FOLLOW_19_in_macro290 = new Antlr.Runtime.BitSet(new ulong[] { 65536ul });
            FOLLOW_IDENTIFIER_in_macro292 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_set_in_specifica0 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_NUM_in_item_ref326 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_item_ref_in_range_ref341 = new Antlr.Runtime.BitSet(new ulong[] { 1048576ul });
            FOLLOW_20_in_range_ref343 = new Antlr.Runtime.BitSet(new ulong[] { 16384ul });
            FOLLOW_item_ref_in_range_ref347 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_specifica_in_range_specifica361 = new Antlr.Runtime.BitSet(new ulong[] { 1048576ul });
            FOLLOW_20_in_range_specifica363 = new Antlr.Runtime.BitSet(new ulong[] { 245760ul });
            FOLLOW_specifica_in_range_specifica367 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_21_in_any376 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_22_in_reference388 = new Antlr.Runtime.BitSet(new ulong[] { 2113536ul });
            FOLLOW_any_in_reference391 = new Antlr.Runtime.BitSet(new ulong[] { 16777216ul });
            FOLLOW_item_ref_in_reference408 = new Antlr.Runtime.BitSet(new ulong[] { 25165824ul });
            FOLLOW_range_ref_in_reference418 = new Antlr.Runtime.BitSet(new ulong[] { 25165824ul });
            FOLLOW_23_in_reference431 = new Antlr.Runtime.BitSet(new ulong[] { 2113536ul });
            FOLLOW_item_ref_in_reference440 = new Antlr.Runtime.BitSet(new ulong[] { 25165824ul });
            FOLLOW_range_ref_in_reference451 = new Antlr.Runtime.BitSet(new ulong[] { 25165824ul });
            FOLLOW_24_in_reference466 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_22_in_specifica_ref477 = new Antlr.Runtime.BitSet(new ulong[] { 2342912ul });
            FOLLOW_any_in_specifica_ref480 = new Antlr.Runtime.BitSet(new ulong[] { 16777216ul });
            FOLLOW_specifica_in_specifica_ref496 = new Antlr.Runtime.BitSet(new ulong[] { 25165824ul });
            FOLLOW_range_specifica_in_specifica_ref506 = new Antlr.Runtime.BitSet(new ulong[] { 25165824ul });
            FOLLOW_23_in_specifica_ref517 = new Antlr.Runtime.BitSet(new ulong[] { 2342912ul });
            FOLLOW_specifica_in_specifica_ref525 = new Antlr.Runtime.BitSet(new ulong[] { 25165824ul });
            FOLLOW_range_specifica_in_specifica_ref536 = new Antlr.Runtime.BitSet(new ulong[] { 25165824ul });
            FOLLOW_24_in_specifica_ref551 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_25_in_address564 = new Antlr.Runtime.BitSet(new ulong[] { 4194304ul });
            FOLLOW_reference_in_address568 = new Antlr.Runtime.BitSet(new ulong[] { 4194304ul });
            FOLLOW_reference_in_address572 = new Antlr.Runtime.BitSet(new ulong[] { 4194304ul });
            FOLLOW_reference_in_address576 = new Antlr.Runtime.BitSet(new ulong[] { 71303168ul });
            FOLLOW_specifica_list_in_address578 = new Antlr.Runtime.BitSet(new ulong[] { 67108864ul });
            FOLLOW_26_in_address580 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_27_in_address587 = new Antlr.Runtime.BitSet(new ulong[] { 4194304ul });
            FOLLOW_reference_in_address591 = new Antlr.Runtime.BitSet(new ulong[] { 4194304ul });
            FOLLOW_reference_in_address595 = new Antlr.Runtime.BitSet(new ulong[] { 4194304ul });
            FOLLOW_reference_in_address599 = new Antlr.Runtime.BitSet(new ulong[] { 272629760ul });
            FOLLOW_specifica_list_in_address601 = new Antlr.Runtime.BitSet(new ulong[] { 268435456ul });
            FOLLOW_28_in_address603 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_specifica_ref_in_specifica_list623 = new Antlr.Runtime.BitSet(new ulong[] { 4194306ul });
            FOLLOW_29_in_unary_operator639 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_20_in_unary_operator647 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_29_in_summ_operator665 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_20_in_summ_operator672 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_21_in_multiply_operator687 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_30_in_multiply_operator694 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_31_in_multiply_operator701 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_32_in_comparison_operator718 = new Antlr.Runtime.BitSet(new ulong[] { 2190433320960ul });
            FOLLOW_33_in_comparison_operator724 = new Antlr.Runtime.BitSet(new ulong[] { 4294967298ul });
            FOLLOW_34_in_comparison_operator731 = new Antlr.Runtime.BitSet(new ulong[] { 4294967298ul });
            FOLLOW_35_in_comparison_operator737 = new Antlr.Runtime.BitSet(new ulong[] { 4294967298ul });
            FOLLOW_36_in_comparison_operator743 = new Antlr.Runtime.BitSet(new ulong[] { 4294967298ul });
            FOLLOW_37_in_comparison_operator749 = new Antlr.Runtime.BitSet(new ulong[] { 4294967298ul });
            FOLLOW_38_in_comparison_operator755 = new Antlr.Runtime.BitSet(new ulong[] { 4294967298ul });
            FOLLOW_39_in_comparison_operator762 = new Antlr.Runtime.BitSet(new ulong[] { 4294967298ul });
            FOLLOW_40_in_comparison_operator769 = new Antlr.Runtime.BitSet(new ulong[] { 4294967298ul });
            FOLLOW_32_in_comparison_operator777 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_NUM_in_constant794 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_FLOAT_in_constant800 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_IDENTIFIER_in_scalar_function817 = new Antlr.Runtime.BitSet(new ulong[] { 2199023255552ul });
            FOLLOW_41_in_scalar_function819 = new Antlr.Runtime.BitSet(new ulong[] { 65536ul });
            FOLLOW_IDENTIFIER_in_scalar_function825 = new Antlr.Runtime.BitSet(new ulong[] { 4398214283264ul });
            FOLLOW_42_in_scalar_function832 = new Antlr.Runtime.BitSet(new ulong[] { 8796093022208ul });
            FOLLOW_43_in_scalar_function834 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_42_in_scalar_function842 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_argument_expression_list_in_scalar_function846 = new Antlr.Runtime.BitSet(new ulong[] { 8796093022208ul });
            FOLLOW_43_in_scalar_function848 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_address_in_scalar_function858 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_scalar_expression_in_logical_in883 = new Antlr.Runtime.BitSet(new ulong[] { 128ul });
            FOLLOW_IN_in_logical_in885 = new Antlr.Runtime.BitSet(new ulong[] { 4398046511104ul });
            FOLLOW_42_in_logical_in887 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_logical_in891 = new Antlr.Runtime.BitSet(new ulong[] { 8796101410816ul });
            FOLLOW_23_in_logical_in896 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_logical_in900 = new Antlr.Runtime.BitSet(new ulong[] { 8796101410816ul });
            FOLLOW_43_in_logical_in907 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_scalar_expression_in_logical_between926 = new Antlr.Runtime.BitSet(new ulong[] { 64ul });
            FOLLOW_BETWEEN_in_logical_between928 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_logical_between932 = new Antlr.Runtime.BitSet(new ulong[] { 16ul });
            FOLLOW_AND_in_logical_between934 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_logical_between938 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_WHEN_in_simple_when_list960 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_simple_when_list964 = new Antlr.Runtime.BitSet(new ulong[] { 2048ul });
            FOLLOW_THEN_in_simple_when_list966 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_simple_when_list970 = new Antlr.Runtime.BitSet(new ulong[] { 1026ul });
            FOLLOW_CASE_in_simple_case_epxression987 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_simple_case_epxression991 = new Antlr.Runtime.BitSet(new ulong[] { 1024ul });
            FOLLOW_simple_when_list_in_simple_case_epxression995 = new Antlr.Runtime.BitSet(new ulong[] { 12288ul });
            FOLLOW_ELSE_in_simple_case_epxression998 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_simple_case_epxression1002 = new Antlr.Runtime.BitSet(new ulong[] { 8192ul });
            FOLLOW_END_in_simple_case_epxression1006 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_WHEN_in_searched_when_list1026 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842496ul });
            FOLLOW_logical_expression_in_searched_when_list1030 = new Antlr.Runtime.BitSet(new ulong[] { 2048ul });
            FOLLOW_THEN_in_searched_when_list1032 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_searched_when_list1036 = new Antlr.Runtime.BitSet(new ulong[] { 1026ul });
            FOLLOW_CASE_in_searched_case_expression1053 = new Antlr.Runtime.BitSet(new ulong[] { 1024ul });
            FOLLOW_searched_when_list_in_searched_case_expression1057 = new Antlr.Runtime.BitSet(new ulong[] { 12288ul });
            FOLLOW_ELSE_in_searched_case_expression1060 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_searched_case_expression1064 = new Antlr.Runtime.BitSet(new ulong[] { 8192ul });
            FOLLOW_END_in_searched_case_expression1068 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_simple_case_epxression_in_case_expression1085 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_searched_case_expression_in_case_expression1094 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_case_expression_in_primary_expression1112 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_scalar_function_in_primary_expression1121 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_address_in_primary_expression1130 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_constant_in_primary_expression1139 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_macro_in_primary_expression1148 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_42_in_primary_expression1155 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_primary_expression1159 = new Antlr.Runtime.BitSet(new ulong[] { 8796093022208ul });
            FOLLOW_43_in_primary_expression1161 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_scalar_expression_in_logical_comparison1180 = new Antlr.Runtime.BitSet(new ulong[] { 2194728288256ul });
            FOLLOW_comparison_operator_in_logical_comparison1186 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_logical_comparison1192 = new Antlr.Runtime.BitSet(new ulong[] { 2194728288256ul });
            FOLLOW_comparison_operator_in_logical_comparison1198 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_logical_comparison1204 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_scalar_expression_in_logical_comparison1215 = new Antlr.Runtime.BitSet(new ulong[] { 2194728288256ul });
            FOLLOW_comparison_operator_in_logical_comparison1218 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_logical_comparison1223 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_logical_in_in_logical_comparison1231 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_logical_between_in_logical_comparison1238 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_42_in_logical_comparison1245 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842496ul });
            FOLLOW_logical_expression_in_logical_comparison1247 = new Antlr.Runtime.BitSet(new ulong[] { 8796093022208ul });
            FOLLOW_43_in_logical_comparison1249 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_NOT_in_logical_not1271 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842496ul });
            FOLLOW_logical_comparison_in_logical_not1279 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_logical_not_in_logical_and_expression1306 = new Antlr.Runtime.BitSet(new ulong[] { 18ul });
            FOLLOW_AND_in_logical_and_expression1314 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842496ul });
            FOLLOW_logical_not_in_logical_and_expression1318 = new Antlr.Runtime.BitSet(new ulong[] { 18ul });
            FOLLOW_logical_and_expression_in_logical_expression1348 = new Antlr.Runtime.BitSet(new ulong[] { 34ul });
            FOLLOW_OR_in_logical_expression1356 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842496ul });
            FOLLOW_logical_and_expression_in_logical_expression1360 = new Antlr.Runtime.BitSet(new ulong[] { 34ul });
            FOLLOW_multiplicative_expression_in_scalar_expression1392 = new Antlr.Runtime.BitSet(new ulong[] { 537919490ul });
            FOLLOW_summ_operator_in_scalar_expression1401 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_multiplicative_expression_in_scalar_expression1405 = new Antlr.Runtime.BitSet(new ulong[] { 537919490ul });
            FOLLOW_unary_expression_in_multiplicative_expression1434 = new Antlr.Runtime.BitSet(new ulong[] { 3223322626ul });
            FOLLOW_multiply_operator_in_multiplicative_expression1443 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_unary_expression_in_multiplicative_expression1447 = new Antlr.Runtime.BitSet(new ulong[] { 3223322626ul });
            FOLLOW_primary_expression_in_unary_expression1468 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_unary_operator_in_unary_expression1475 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_unary_expression_in_unary_expression1479 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_scalar_expression_in_argument_expression_list1505 = new Antlr.Runtime.BitSet(new ulong[] { 8388610ul });
            FOLLOW_23_in_argument_expression_list1514 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_argument_expression_list1518 = new Antlr.Runtime.BitSet(new ulong[] { 8388610ul });
            FOLLOW_scalar_expression_in_rule1537 = new Antlr.Runtime.BitSet(new ulong[] { 2194728288256ul });
            FOLLOW_comparison_operator_in_rule1541 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_rule1545 = new Antlr.Runtime.BitSet(new ulong[] { 2194728288256ul });
            FOLLOW_comparison_operator_in_rule1549 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_rule1553 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_scalar_expression_in_rule1562 = new Antlr.Runtime.BitSet(new ulong[] { 2194728288256ul });
            FOLLOW_comparison_operator_in_rule1564 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_rule1568 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_scalar_expression_in_synpred42_StControls1180 = new Antlr.Runtime.BitSet(new ulong[] { 2194728288256ul });
            FOLLOW_comparison_operator_in_synpred42_StControls1186 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_synpred42_StControls1192 = new Antlr.Runtime.BitSet(new ulong[] { 2194728288256ul });
            FOLLOW_comparison_operator_in_synpred42_StControls1198 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_synpred42_StControls1204 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_scalar_expression_in_synpred43_StControls1215 = new Antlr.Runtime.BitSet(new ulong[] { 2194728288256ul });
            FOLLOW_comparison_operator_in_synpred43_StControls1218 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_synpred43_StControls1223 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_logical_in_in_synpred44_StControls1231 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_logical_between_in_synpred45_StControls1238 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
            FOLLOW_scalar_expression_in_synpred53_StControls1537 = new Antlr.Runtime.BitSet(new ulong[] { 2194728288256ul });
            FOLLOW_comparison_operator_in_synpred53_StControls1541 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_synpred53_StControls1545 = new Antlr.Runtime.BitSet(new ulong[] { 2194728288256ul });
            FOLLOW_comparison_operator_in_synpred53_StControls1549 = new Antlr.Runtime.BitSet(new ulong[] { 4398752842240ul });
            FOLLOW_scalar_expression_in_synpred53_StControls1553 = new Antlr.Runtime.BitSet(new ulong[] { 2ul });
        }
    }
}
