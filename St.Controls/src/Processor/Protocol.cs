/*
 * Collects protocol rows and enumerates them in insertion order; AddRange routes each item through
 * Add one by one.
 */
using System.Collections.Generic;

namespace St.Controls.Processor {
	public class Protocol : IEnumerable<ProtocolRow> {
		private List<ProtocolRow> _list = new List<ProtocolRow>();
		public void Add(ProtocolRow row) {
			_list.Add(row);
		}
		public void AddRange(IEnumerable<ProtocolRow> source) {
			foreach (var item in source) {
				Add(item);
			}
		}
		public IEnumerator<ProtocolRow> GetEnumerator() {
			return _list.GetEnumerator();
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}
}
