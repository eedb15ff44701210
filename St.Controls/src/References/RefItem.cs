/*
 * Base for reference items: ToString calls GetText on first use and caches the text, and the hash
 * code is derived from that text.
 */
using St.Controls.Processor.Visitor;

namespace St.Controls.References{
	public abstract class RefItem{
		public abstract bool IsAccept(object value);
		protected abstract string GetText();

		public override int GetHashCode(){
			return ToString().GetHashCode();
		}

		private string _txt;
		public override string ToString(){
			if (_txt == null) {
				_txt = GetText();
			}
			return _txt;
		}
	}
}
