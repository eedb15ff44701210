/*
 * Rewrites a reference spec for a column type by visiting it. Analyze stores the column type, lets
 * the spec dispatch to the matching Visit, and returns whatever Visit left in _ref. RefAny passes
 * through unchanged, while RefCommon is copied item by item into spec items.
 */
using St.Controls.References;
using St.Controls.Processor.Visitor;

namespace St.Controls.Processor {
	internal class RefSpecVisitor : IRefVisitor{
		private ColumnType _columnType;
		private Ref _ref;
		public Ref Analyze(Ref sourceSpec , ColumnType columnType) {
			_columnType = columnType;
			sourceSpec.Accept(this);
			return _ref;
		}
		public void Visit(RefAny reference) {
			_ref = reference;
		}
		public void Visit(RefCommon reference) {
			var result = new RefCommon();
			foreach (var item in reference.Items) {
				// For a column type other than Num or Str no case matches, so the item is left out
				// of the copy.
				switch (_columnType) {
					case ColumnType.Num:
						result.Items.Add(ConvertNumSpec(item));
						break;
					case ColumnType.Str:
						result.Items.Add(ConvertStringSpec(item));
						break;
				}
			}
			_ref = result;
		}
		private RefItem ConvertNumSpec(RefItem item) {
			if (item is IRefRange) {
				IRefRange range = (IRefRange)item;
				return new SpecRefItemRange(range , ColumnType.Num);
			}else if(item is IRefSingle){
				IRefSingle single = (IRefSingle) item;
				return new SpecRefItemSingle(single, ColumnType.Num);
			}
			return item;
		}

		private RefItem ConvertStringSpec(RefItem item) {
			if (item is IRefRange) {
				IRefRange range = (IRefRange)item;
				// For string columns a range is not kept as a range; its source text becomes a
				// single string item.
				return new SpecRefItemSingle(new RefItemSingle<string>(range.SourceText), ColumnType.Str);
			}else if (item is IRefSingle) {
				IRefSingle single = (IRefSingle)item;
				return new SpecRefItemSingle(single , ColumnType.Str);
			}
			return item;
		}
	}
}
