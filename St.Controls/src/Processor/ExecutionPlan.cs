/*
 * The compiled form of a control. It assigns each distinct cell address a value slot keyed by the
 * address text and keeps an explanation for each address in the same order. It also records
 * replaced sum calls and holds the delegate that produces protocol rows. The calculator looks
 * addresses up here by text to read values from its array, so a lookup fails unless Add first saw
 * an address with the same text.
 */
using System;
using System.Collections.Generic;
using St.Controls.Expressions;
using St.Controls.Rules;

namespace St.Controls.Processor
{
    class ExecutionPlan
    {
        readonly List<AddressExplanation> _explanations = new List<AddressExplanation>();
        readonly List<AddressExpression> _addresses = new List<AddressExpression>();
        readonly Dictionary<string, int> _addressesNum = new Dictionary<string, int>();
        readonly Tools.HashSet<FunctionExpression> _replacedSums = new Tools.HashSet<FunctionExpression>();
        readonly IFormInfo _form;

        /// <summary>
        /// Receives the report and a calculator and yields the protocol rows for one control.
        /// </summary>
        public Tools.Func<IReportInfo, Calculator, IEnumerable<ProtocolRow>> Func { get; set; }
        public Tools.HashSet<FunctionExpression> ReplacedSums { get { return _replacedSums; } }
        public bool NeedSP { get; set; }
        public bool NeedSPU { get; set; }
        public bool MultyfOneusl { get; set; }
        public bool Error { get; set; }
        public LogicalExpression[] ClauseParts { get; set; }
        public IFormInfo Form { get { return _form; } }

        public ExecutionPlan(IFormInfo form)
        {
            _form = form;
        }

        /// <summary>
        /// The lookup is by text, so a different AddressExpression instance with the same text gets
        /// the same slot. An address that was never added throws ArgumentOutOfRangeException.
        /// </summary>
        public int GetAddressIndex(AddressExpression address)
        {
            string txt = address.ToString();
            if (!_addressesNum.ContainsKey(txt))
                throw new ArgumentOutOfRangeException("address");
            return _addressesNum[txt];
        }

        /// <summary>
        /// Returns the existing index when an address with the same text was already added, so a
        /// cell used twice in a formula occupies one slot. Explanations stays parallel to Addresses.
        /// </summary>
        public int Add(AddressExpression address)
        {
            string txt = address.ToString();
            if (!_addressesNum.ContainsKey(txt))
            {
                // The new slot is the current count, so the first address gets 0 and the second
                // gets 1, matching their positions in Addresses.
                int next = _addresses.Count;
                _addresses.Add(address);
                _addressesNum.Add(txt, next);
                _explanations.Add(new AddressExplanation(this, address));
                return next;
            }
            return _addressesNum[txt];
        }

        public IList<AddressExpression> Addresses
        {
            get
            {
                return _addresses;
            }
        }

        public IList<AddressExplanation> Explanations
        {
            get
            {
                return _explanations;
            }
        }

        public void AddReplaced(FunctionExpression sum)
        {
            _replacedSums.Add(sum);
        }
    }
}
