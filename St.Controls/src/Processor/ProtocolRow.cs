/*
 * Holds one result row: identifying fields plus the values of both sides and their difference, all
 * settable only inside the assembly.
 */
using St.Controls.Processor.Tools;

namespace St.Controls.Processor {
	public class ProtocolRow {
		public StControl Control { get; internal set; }
		public long StGr { get; internal set; }
		public FormulaType Tipf { get; internal set; }
		public string[] Specifics { get; internal set; }
		public decimal Left { get; internal set; }
		public decimal Right { get; internal set; }
		/// <summary>
		/// Computed on each read, so Left 10 and Right 7 give 3.
		/// </summary>
		public decimal Delta {
			get { return Left - Right; }
		}
		internal bool RuleRes { get; set; }
		internal bool ClauseRes { get; set; }

		public override string ToString() {
			// The specifics segment is added only for a non-null, non-empty array; otherwise it is
			// left out entirely.
			var specifics = Specifics != null && Specifics.Length > 0
				? "|[" + Tool.ToString<string>(Specifics, ",") + "]"
				: "";
			return Tipf + "|" + StGr + specifics + "|" + Left + "|" + Right + "|" + Delta;
		}
	}
}
