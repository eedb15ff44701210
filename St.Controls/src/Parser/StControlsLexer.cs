/*
 * Splits a lower-cased formula into the tokens of StControlsParser: keywords, numbers, identifiers,
 * specifiers and the operators of tokenNames. Whitespace goes to the hidden channel. A character
 * that starts no token is counted in CountErrors and skipped, so the formula is rejected.
 */
using System.Collections.Generic;
using Antlr.Runtime;

namespace St.Controls.Parser
{
    public class StControlsLexer : Lexer
    {
        /// <summary>
        /// Never reset, so one lexer instance keeps counting across every token it reads.
        /// </summary>
        int _countErrors;

        /// <summary>
        /// Looked up only for words that qualify as identifiers, and with exact case, so "AND"
        /// stays an IDENTIFIER unless the formula was lower-cased first.
        /// </summary>
        static readonly Dictionary<string, int> keywords = new Dictionary<string, int>
        {
            { "and", StControlsParser.AND }, { "or", StControlsParser.OR }, { "between", StControlsParser.BETWEEN },
            { "in", StControlsParser.IN }, { "not", StControlsParser.NOT }, { "case", StControlsParser.CASE },
            { "when", StControlsParser.WHEN }, { "then", StControlsParser.THEN }, { "else", StControlsParser.ELSE },
            { "end", StControlsParser.END }
        };

        // Longest first, so that "{{" is not read as two "{" and "<=" not as "<" and "=".
        static readonly string[] operatorTexts =
        {
            "{{", "}}", "<=", ">=", "==", "<>", "!=",
            "&", "-", "*", "[", ",", "]", "{", "}", "+", "/", "%", "|", "<", ">", "=", ".", "(", ")"
        };
        /// <summary>
        /// Parallel to operatorTexts: entry i is the type for text i, so index 0 pairs "{{" with
        /// T__25. An operator must be inserted at the same position in both arrays.
        /// </summary>
        static readonly int[] operatorTypes =
        {
            StControlsParser.T__25, StControlsParser.T__26, StControlsParser.T__35, StControlsParser.T__36,
            StControlsParser.T__38, StControlsParser.T__39, StControlsParser.T__40,
            StControlsParser.T__19, StControlsParser.T__20, StControlsParser.T__21, StControlsParser.T__22,
            StControlsParser.T__23, StControlsParser.T__24, StControlsParser.T__27, StControlsParser.T__28,
            StControlsParser.T__29, StControlsParser.T__30, StControlsParser.T__31, StControlsParser.T__32,
            StControlsParser.T__33, StControlsParser.T__34, StControlsParser.T__37, StControlsParser.T__41,
            StControlsParser.T__42, StControlsParser.T__43
        };

        public StControlsLexer(ICharStream input)
            : base(input)
        {
        }

        #region Errors
        public int CountErrors
        {
            get { return _countErrors; }
        }

        /// <summary>
        /// Counts the error instead of printing it. The runtime's recovery then skips the offending
        /// character.
        /// </summary>
        public override void ReportError(RecognitionException e)
        {
            _countErrors++;
        }
        #endregion

        public override void mTokens()
        {
            int c = input.LA(1);
            if (IsSpace(c))
            {
                // A whole run of blanks and line breaks becomes a single WS token.
                while (IsSpace(input.LA(1)))
                    input.Consume();
                state.type = StControlsParser.WS;
                state.channel = TokenChannels.Hidden;
                return;
            }
            // A word may start with any Unicode letter or digit, or with an underscore.
            if (IsWordChar(c))
            {
                mWord();
                return;
            }
            for (int i = 0; i < operatorTexts.Length; i++)
            {
                if (IsAhead(operatorTexts[i]))
                {
                    // IsAhead has already confirmed the text, so this Match only consumes it.
                    Match(operatorTexts[i]);
                    state.type = operatorTypes[i];
                    return;
                }
            }
            // Reached for a character such as '@' that starts no token. The exception ends up in
            // ReportError.
            throw new NoViableAltException("", 0, 0, input);
        }

        /// <summary>
        /// NUM, FLOAT (digits '.' digits), a keyword, IDENTIFIER ([a-z_][a-z0-9_]*) or else SPEC.
        /// </summary>
        void mWord()
        {
            // digits stays true only when every character is an ASCII digit. identifier is false
            // when the word starts with a digit or contains anything outside [A-Za-z0-9_]. So
            // "123" gives NUM, "x1" gives IDENTIFIER, and "1x" or a word with a non-Latin letter
            // gives SPEC.
            bool digits = true;
            bool identifier = !IsDigit(input.LA(1));
            while (IsWordChar(input.LA(1)))
            {
                int c = input.LA(1);
                digits &= IsDigit(c);
                identifier &= c == '_' || IsDigit(c) || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
                input.Consume();
            }
            if (digits)
            {
                state.type = StControlsParser.NUM;
                // Both characters must match before the dot is taken: "12.5" gives FLOAT, but in
                // "12." the dot is left to become a '.' operator.
                if (input.LA(1) == '.' && IsDigit(input.LA(2)))
                {
                    input.Consume();
                    while (IsDigit(input.LA(1)))
                        input.Consume();
                    state.type = StControlsParser.FLOAT;
                }
            }
            else if (identifier)
            {
                int keyword;
                // Text is the characters consumed for this token so far.
                state.type = keywords.TryGetValue(Text, out keyword) ? keyword : StControlsParser.IDENTIFIER;
            }
            else
                state.type = StControlsParser.SPEC;
        }

        /// <summary>
        /// Peeks without consuming, so a failed check leaves the input where it was.
        /// </summary>
        bool IsAhead(string text)
        {
            for (int i = 0; i < text.Length; i++)
                if (input.LA(i + 1) != text[i])
                    return false;
            return true;
        }

        static bool IsSpace(int c)
        {
            return c == ' ' || c == '\t' || c == '\r' || c == '\n';
        }

        static bool IsDigit(int c)
        {
            return c >= '0' && c <= '9';
        }

        static bool IsWordChar(int c)
        {
            // c > 0 excludes end of input (-1) and NUL before the char cast.
            return c == '_' || (c > 0 && char.IsLetterOrDigit((char)c));
        }
    }
}
