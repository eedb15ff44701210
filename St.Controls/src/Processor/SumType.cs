/*
 * Provides a fixed, shared lookup table whose entries pair a four-letter key made of C and N with
 * a Sum value and a formula type. The table is built once by a static initializer and exposed
 * through List, which returns the same mutable list on every call.
 */
using System.Collections.Generic;

namespace St.Controls.Processor {
	internal class SumType {
		public string Key { get; set; }
		public int Sum { get; set; }
		public FormulaType Tipf { get; set; }
		public static List<SumType> List {
			get { return _list; }
		}
		/// <summary>
		/// All 16 C/N key combinations appear, but CCCC, CCNN and NNCC each appear twice, with Sum
		/// 1 in the first entry and 0 in the second, for 19 entries; a lookup by key alone can
		/// therefore match two entries.
		/// </summary>
		private static List<SumType> _list = new List<SumType>() {
			new SumType(){Key = "CCCC" , Sum = 1 , Tipf = FormulaType.None},
			new SumType(){Key = "CCCC" , Sum = 0 , Tipf = FormulaType.Columns},
			new SumType(){Key = "CNCC" , Sum = 2 , Tipf = FormulaType.Columns},
			new SumType(){Key = "CCNC" , Sum = 2 , Tipf = FormulaType.Row},
			new SumType(){Key = "CNNC" , Sum = 2 , Tipf = FormulaType.None},
			new SumType(){Key = "CCCN" , Sum = 2 , Tipf = FormulaType.Row},
			new SumType(){Key = "CNCN" , Sum = 2 , Tipf = FormulaType.None},
			new SumType(){Key = "CCNN" , Sum = 1 , Tipf = FormulaType.None},
			new SumType(){Key = "CCNN" , Sum = 0 , Tipf = FormulaType.Row},
			new SumType(){Key = "CNNN" , Sum = 2 , Tipf = FormulaType.None},
			new SumType(){Key = "NCCC" , Sum = 2 , Tipf = FormulaType.Columns},
			new SumType(){Key = "NNCC" , Sum = 1 , Tipf = FormulaType.Columns},
			new SumType(){Key = "NNCC" , Sum = 0 , Tipf = FormulaType.Columns},
			new SumType(){Key = "NCNC" , Sum = 2 , Tipf = FormulaType.None},
			new SumType(){Key = "NNNC" , Sum = 2 , Tipf = FormulaType.Row},
			new SumType(){Key = "NCCN" , Sum = 2 , Tipf = FormulaType.None},
			new SumType(){Key = "NNCN" , Sum = 2 , Tipf = FormulaType.Row},
			new SumType(){Key = "NCNN" , Sum = 2 , Tipf = FormulaType.Columns},
			new SumType(){Key = "NNNN" , Sum = 2 , Tipf = FormulaType.None},
		};
	}
}
