/*
 * An inclusive range of comparable values: IsAccept admits a value only if it is of type T and
 * lies between Start and End, both included. For example, the range 3-7 accepts 3 and 7 but
 * rejects 8 and the string "5".
 */
using System;
using St.Controls.Processor.Visitor;


namespace St.Controls.References {
	public sealed class RefItemRange<T> : RefItem, IRefRange<T>, IRefRange where T : IComparable<T> {
		private readonly T _start;
		private readonly T _end;
		private readonly string _sourceText;
		internal RefItemRange(string sourceText , T start , T end) {
			_start = start;
			_end = end;
			_sourceText = sourceText;
		}

		protected override string GetText() {
			return _start + "-" + _end;
		}
		public T Start {
			get { return _start; }
		}

		public T End {
			get{ return _end; }
		}

		public string SourceText {
			get { return _sourceText; }
		}

		/// <summary>
		/// Equality compares only the bounds and ignores the source text; the hash comes from the
		/// text Start-End, so equal ranges hash alike.
		/// </summary>
		public override bool Equals(object obj){
			if (object.ReferenceEquals(this , obj)) {
				return true;
			}
			var other = obj as RefItemRange<T>;
			if (other != null) {
				return _start.Equals(other._start) && _end.Equals(other._end);
			}
			return false;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public override bool IsAccept(object value){
			if (!(value is T)) {
				return false;
			}
			var t = (T) value;
			return t.CompareTo(_start) >= 0 && t.CompareTo(_end) <= 0;
		}

		#region Члены IRefRange

		/// <summary>
		/// The non-generic interface exposes the bounds boxed as object.
		/// </summary>
		object IRefRange.Start{
			get{ return Start; }
		}

		object IRefRange.End{
			get{ return End; }
		}

		#endregion
	}
}
