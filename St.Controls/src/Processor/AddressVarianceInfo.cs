/*
 * Holds sets and counters gathered for one formula: integer items, long section keys and sum
 * function nodes, plus spec count, maximum lag, Tipf and a sum flag. The class only stores data.
 * Its sets are exposed as live references, so callers fill them directly.
 */
using System.Collections.Generic;
using St.Controls.Expressions;
using St.Controls.References;

namespace St.Controls.Processor {
    class AddressVarianceInfo {
        readonly Tools.HashSet<int> _list = new Tools.HashSet<int>();
        readonly Tools.HashSet<long> _listRazdel = new Tools.HashSet<long>();
        readonly Tools.HashSet<FunctionExpression> _sumFunctions = new Tools.HashSet<FunctionExpression>();
        readonly Analyzer _analyser;

        public int SpecCount { get; set; }
        public int MaxLag { get; set; }
        public FormulaType Tipf { get; set; }
        public bool Sum { get; set; }

        public Tools.HashSet<FunctionExpression> SumFunctions { get { return _sumFunctions; } }

        public AddressVarianceInfo(Analyzer analyser) {
            _analyser = analyser;
        }

        public Tools.HashSet<int> Items {
            get { return _list; }
        }

        public Tools.HashSet<long> ListRazdel {
            get { return _listRazdel; }
        }

        void AddSumFunction(FunctionExpression expression) {
            _sumFunctions.Add(expression);
        }
    }
}
