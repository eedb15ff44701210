using System.Collections.Generic;
using Antlr.Runtime;
using St.Controls.Expressions;

namespace St.Controls.Parser
{
    public partial class StControlsParser
    {
        /// <summary>
        /// The span of the single specifier token; callers take its text from the token stream.
        /// </summary>
        public class specifica_return : ParserRuleReturnScope<IToken>
        {
        }

        /// <summary>
        /// A numeric range a-b of an address part.
        /// </summary>
        public class range_ref_return : ParserRuleReturnScope<IToken>
        {
            public long start;
            public long end;
        }

        /// <summary>
        /// A specifier range a-b, as the texts of both ends.
        /// </summary>
        public class range_specifica_return : ParserRuleReturnScope<IToken>
        {
            public string start;
            public string end;
        }

        /// <summary>
        /// The list of an IN test being read.
        /// </summary>
        public class logical_in_scope
        {
            public List<ScalarExpression> list;
        }
    }
}
