/*
 * Holds the metadata of one form cell: its value format, input type, dictionary name and
 * validation rule. The constructor gives neutral defaults, and Set(ICell) loads the real settings
 * and marks the cell as set. Until then, a cell that has a row defers DefaultValue, Render and the
 * check methods to its column's DefaultCell. Render writes the cell as XML for a page, and
 * CheckValue validates a posted string by checking input type, then format, then dictionary or
 * range validity. MetaCellSurrogate is a row-less, column-less cell named by a fixed id.
 */
using System;
using System.Web;
using System.Xml;
using System.Collections.Specialized;

using Belrenix.DB;
namespace Belrenix.MetaData
{
	/// <summary>
	/// Описывает мета-данные ячейки формы
	/// </summary>
	public class MetaCell
	{
		/// <summary>
		/// CheckValid sends codes 1, 4 and 5 to a dictionary key check. Codes 2 and 3 go to a range
		/// expression and have no name in this enum.
		/// </summary>
		public enum ValidateType { References = 1, Strict = 4, SemiStrict = 5 }
		#region Fields


		private MetaForm _form;

		private MetaDicExpression _dicExpr;

		private MetaRow m_row;
		private MetaColumn m_col;
		protected string m_spr;
		private string m_frmt;
		/// <summary>
		/// Becomes true once Set has run. While it is false and m_row is not null, most members
		/// delegate to m_col.DefaultCell.
		/// </summary>
		protected bool _bSet;
		
		
		private CellType m_type;
		private int IntLen;//!< Количество цифр в целой части числа
		private int DecLen;//!< Количество цифр в дробной части числа

		/// <summary>
		/// Input type code. 0 is read-only text, 1 is required, 2 is optional, and Render also
		/// shows 3 as an input. Other values render as an empty cell.
		/// </summary>
		private int m_typeInp;
		protected string m_vld;
		/// <summary>
		/// Validation kind, matched against ValidateType or the bare codes 2 and 3 in CheckValid.
		/// </summary>
		protected int m_vldtype;
		private string m_defval;
		#endregion

		#region Constructors

		#region MetaCell(MetaRow row, MetaColumn col)
		internal MetaCell(MetaRow row, MetaColumn col, MetaForm form)
		{
			_form = form;
			m_row = row;
			m_col = col;
			m_spr = "";
			m_typeInp = 1;
			// A Specification column on any row that is not Multy is made read-only, since its
			// value comes from the row's key rather than from input.
			if (m_row != null && m_col != null && m_col.Type == MetaColumn.ColumnType.Specification && m_row != null && (m_row.Type != MetaRow.RowType.Multy))
				m_typeInp = 0;
			m_vldtype = 0;
			m_vld = "";
			m_defval = "";
			_bSet = false;
		}
		#endregion MetaCell(MetaRow row, MetaColumn col)
		#endregion Constructors

		public MetaColumn oColumn
		{
			get { return m_col; }
		}
		/// <summary>
		/// Возвращает код раздела формы
		/// </summary>
		public long Section
		{
			get { return m_row.Section.Kod; }
		}
		/// <summary>
		/// Возвращает код колонки формы
		/// </summary>
		public long Column
		{
			get { return m_col.Kod; }
		}
		/// <summary>
		/// Возвращает код строки формы
		/// </summary>
		public long Row
		{
			get { return m_row.Kod; }
		}

		public MetaDicExpression DicExpression
		{
			get { return _dicExpr; }
		}

		public string Spr
		{
			get { return m_spr; }
		}

		public CellType CellType
		{
			get { return m_type; }
		}

		public int MaxLen
		{
			get
			{
				// m_frmt is only assigned by Set, so an unset cell reports 0.
				if (m_frmt == null)
					return 0;

				switch (m_type)
				{
					case CellType.Number:
						// The extra 1 is the decimal separator. N(15,2) gives 15+1+2 = 18, N(8)
						// gives 8, and C(40) gives 40.
						if ( DecLen > 0 )
							return IntLen+1+DecLen;
						else
							return IntLen;
					case CellType.Char:
						return IntLen;
					default:
						return 0;
				}
			}
		}

		public string Vld
		{
			get { return m_vld; }
		}

		public int VldType
		{
			get { return m_vldtype; }
		}

		public string DefaultValue
		{
			get 
			{
				// A cell that has its own settings, or has no row, uses its own default. Otherwise
				// the column's default cell decides.
				if (_bSet || m_row == null)
					return m_defval;
				else
					return m_col.DefaultCell.DefaultValue;
			}
		}

		public bool HasDefaultValue
		{
			get
			{
				if (_bSet || m_row == null)
					return !String.IsNullOrEmpty(m_defval);
				else
					return m_col.DefaultCell.HasDefaultValue;
			}
		}

		#region void ParseFrmt(string frmt)
		/// <summary>
		/// Reads the type letter and the lengths inside the parentheses. "C(20)" gives Char with
		/// IntLen 20, and "N(10,3)" gives Number with IntLen 10 and DecLen 3. "N(8)" gives 8 and 0,
		/// and "D..." gives Date. Set has already upper-cased the format and turned '.' into ','.
		/// </summary>
		private void ParseFrmt()
		{
			if (m_frmt[0] == 'C')
			{
				m_type = CellType.Char;
				int i = m_frmt.IndexOf('(');
				int close = m_frmt.IndexOf(')', i + 1);
				string slen = m_frmt.Substring(i + 1, close - i - 1);
				IntLen = Core.ParseInt(slen);
				DecLen = 0;
			}
			else
				if (m_frmt[0] == 'N')
				{
					m_type = CellType.Number;
					int i = m_frmt.IndexOf('(');
					int close = m_frmt.IndexOf(')', i + 1);
					string sfrmt = m_frmt.Substring(i + 1, close - i - 1);
					int comma = sfrmt.IndexOf(',');
					IntLen = 0; DecLen = 0;
					if (comma >= 0)
					{
						string sc = sfrmt.Substring(0, comma);
						string sd = sfrmt.Substring(comma + 1);
						IntLen = Core.ParseInt(sc);
						DecLen = Core.ParseInt(sd);
					}
					else
						IntLen = Core.ParseInt(sfrmt);
					// An integer length of 0 falls back to 5, so "N(0,2)" becomes 5 integer digits
					// and 2 decimals.
					if (IntLen == 0)
						IntLen = 5;
				}
				else
					if (m_frmt[0] == 'D')
					{
						m_type = CellType.Date;
						IntLen = 0; DecLen = 0;

					}
					else
						m_type = CellType.Unknown;		
		}
		#endregion ParseFrmt

		#region string GetRenderedName
		public virtual string GetRenderedName()
		{
			return GetRenderedName(m_row);
		}

		public virtual string GetRenderedName(MetaRow row)
		{
			// Builds "data_" plus the form's indexes of the section, row and column, for example
			// data_1_4_2. Render and GetDependValue look up posted values by this same name, so
			// the two must stay in step.
			return "data_" + _form.GetObjectIndex(row.Section).ToString() 
				+ "_" + _form.GetObjectIndex(row).ToString()
				+ "_" + _form.GetObjectIndex(m_col).ToString();
		}
		#endregion

		#region bool IsReadOnly
		public bool IsReadOnly
		{
			get { return m_typeInp == 0; }
		}
		#endregion IsReadOnly

		#region void Render(XmlTextWriter writer, UserData data, UserData.MultyKey keys, MetaInputException error, int index, MetaRow row)
		public void Render(XmlTextWriter writer, UserData data, UserData.MultyKey keys, MetaInputException error, int index, MetaRow row)
		{
			// Only a set or row-less cell renders itself. Otherwise the column's default cell
			// renders, using the caller's row.
			if (_bSet || m_row == null)
			{
				writer.WriteStartElement("cell");
				// Editable types write "input", or "static" when the data is read-only, and then
				// carry a value from one of three sources.
				if (m_typeInp == 1 || m_typeInp == 2 || m_typeInp == 3)
				{
					if (data.IsReadOnly)
					{
						writer.WriteStartElement("static");
					}
					else
					{
						writer.WriteStartElement("input");
					}
					
					writer.WriteAttributeString("name", this.GetRenderedName(row));
					// When redisplaying a failed post, the value is taken from the posted form by
					// name. Multy rows post several values under one name, so index picks this
					// one. Cells the error object flags are marked "error-input" with the message.
					if (error != null && error.Post != null)
					{
						string[] values = error.Post.GetValues(GetRenderedName(row));
						if (values != null)
							writer.WriteAttributeString("value", values[index]);
						string err;
						if (error.CheckCell(row.Section.Kod.ToString(), row.KodName, m_col.KodName, index, out err))
						{
							writer.WriteAttributeString("class", "error-input");
							writer.WriteAttributeString("comment", err);
						}
					}
					else
					{
						if (m_col.Type == MetaColumn.ColumnType.Specification)
						{
							// For a Specification column, the value is the key part at this
							// column's spec position. If there is no position or no keys, the
							// default is used.
							int i = row.Section.GetSpecIndex(m_col, row);
							if (i >= 0 && keys != null)
								writer.WriteAttributeString("value", keys[i]);
							else
								writer.WriteAttributeString("value", this.DefaultValue);
						}
						else
						{
							UserData.IValue val = data.Get(row.Section.Kod, row.Kod, m_col.Kod);
							if (val != null)
							{
								if (val is UserData.SimplyValue)
									writer.WriteAttributeString("value", ((UserData.SimplyValue)val).Value);
								if (val is UserData.MultyValue && keys != null)
									writer.WriteAttributeString("value", ((UserData.MultyValue)val).GetValue( keys ));
							}
							else
								writer.WriteAttributeString("value", this.DefaultValue);
						}
					}
					
					if (m_spr != null && m_spr != "")
					{
						writer.WriteAttributeString("dic", m_spr);
						// A SemiStrict dictionary depends on another cell. That cell is named only
						// when it lies in the same section, because only then is it posted with
						// this page.
						if (m_vldtype == (int)ValidateType.SemiStrict)
						{
							writer.WriteAttributeString("depend", "true");
							MetaDicExpressionCell dicExpr = _dicExpr as MetaDicExpressionCell;
							if (dicExpr != null)
							{
								MetaCell cell = dicExpr.Cell;
								if (cell.Section == this.Section)
									writer.WriteAttributeString("dependCell", cell.GetRenderedName());
							}
						}
						else
							if (m_vld != null && m_vld != "")
								 writer.WriteAttributeString("dic_pril", m_vld);
					}
					writer.WriteAttributeString("len", this.MaxLen.ToString());
					writer.WriteEndElement();
				}
				else if (m_typeInp == 0)
				{
					writer.WriteStartElement("cell-text");
					writer.WriteString(m_defval);
					writer.WriteEndElement();
				}
				else
				{
					// Any other input type only marks the open cell element as empty.
					writer.WriteAttributeString("content", "empty");			
				}
				writer.WriteEndElement();
			}
			else
			{
				if (m_row != null)
					m_col.DefaultCell.Render(writer, data, keys, error, index, row);
			}
		}
		#endregion Render






		#region void Set(MetaCell cell)
		/// <summary>
		/// Loads the settings from an ICell. The format is upper-cased and '.' is turned into ',',
		/// so "n(10.2)" becomes "N(10,2)". A missing or empty format becomes "N(15,2)". m_col must
		/// not be null, and for SemiStrict m_row must not be null either, because it supplies the
		/// form.
		/// </summary>
		public void Set(ICell cell)
		{
			m_spr = cell.DictionaryName;
			if (cell.Format != null)
				m_frmt = cell.Format.ToUpper().Replace(@".", @",");
			else
				m_frmt = null;
			if (m_frmt == null || m_frmt == "")
				m_frmt = "N(15,2)";
			ParseFrmt();
			m_typeInp = cell.InputTypeCode;
			if (m_col.Type == MetaColumn.ColumnType.Specification && m_row != null && (m_row.Type != MetaRow.RowType.Multy))
				m_typeInp = 0;
			m_defval = cell.DefaultValue;
			m_vld = cell.Validation;
			m_vldtype = cell.ValidateTypeCode;
            // A References rule that carries a validation expression is treated as SemiStrict,
            // that is, as a dictionary that depends on another cell.
            if (!string.IsNullOrEmpty(m_vld) && m_vldtype == (int)ValidateType.References)
                m_vldtype = (int)ValidateType.SemiStrict;

			if (m_vldtype == (int)ValidateType.SemiStrict)
				_dicExpr = MetaDicExpression.Create(m_row.Section.Form, m_vld);
			_bSet = true;
		}
		#endregion Set

		/// <summary>
		/// Returns the current value of the cell named by the SemiStrict expression, or null when
		/// the expression does not point at a cell. In the same section, the value is read from the
		/// posted parameters. When both cells share one Multy row, the index-th posted value is
		/// used. In another section, the saved user data is read, and a multi-value yields its
		/// first key.
		/// </summary>
		public string GetDependValue(UserData data, NameValueCollection param, int index)
		{
			MetaDicExpressionCell cellExpr = _dicExpr as MetaDicExpressionCell;
			if (cellExpr == null)
				return null;
			MetaCell cell = cellExpr.Cell;
			if (cell.Section == this.Section)
			{
				if (this.m_row.Type == MetaRow.RowType.Multy && cell.m_row == this.m_row)
				{
					string[] vals = param.GetValues(cell.GetRenderedName());
					return (vals != null && vals.Length > index) ? vals[index] : null;
				}
				else
					return param[cell.GetRenderedName()];
			}
			else
			{
				UserData.IValue val = cell.GetValue(data);
				UserData.SimplyValue simply = val as UserData.SimplyValue;
				if (simply != null)
					return simply.Value;
				UserData.MultyValue multy = val as UserData.MultyValue;
				if (multy != null)
				{
					foreach (string keyVal in multy)
						return keyVal;
				}
				return null;
			}
		}

		#region bool CheckValue(string val, UserData data, string param, out string error)
		/// <summary>
		/// Number accepts an optional sign, digits, and an optional '.' or ',' followed by digits,
		/// and the digit counts must fit. For N(5,2), "-123,45" gives nCnt 3 and dCnt 2 with all
		/// characters consumed, so it is true. "123456" is false because 6 &gt; 5, "+" alone is
		/// false, and "12a" is false because pos stops at 2 of 3. "12." passes.
		/// </summary>
		private bool CheckFormat(string val)
		{
			if (_bSet || m_row == null)
			{
				int pos = 0;
				int valLen = val.Length;
				switch (m_type)
				{
					case CellType.Number:
						int nCnt = 0, dCnt = 0;
						bool sign = false;
						if (pos < valLen && (val[pos] == '-' || val[pos] == '+'))
						{
							pos++;
							sign = true;
						}
						while (pos < valLen && Char.IsDigit(val, pos))
						{
							pos++;
							nCnt++;
						}
						if (pos < valLen)
						{
							if ((val[pos] == '.') || (val[pos] == ','))
							{
								pos++;
								while (pos < valLen && Char.IsDigit(val, pos))
								{
									pos++;
									dCnt++;
								}
							}
						}
						if (sign && nCnt == 0 && dCnt == 0)
							return false;
						if (nCnt <= IntLen && dCnt <= DecLen && pos == valLen)
							return true;
						else
							return false;
					case CellType.Char:
						if (val.Length > MaxLen)
							return false;
						return true;
					case CellType.Date:
						// Uses the current culture's date parsing.
						return DateTime.TryParse(val, out DateTime date);
					default:
						return false;
				}
			}
			else
			{
				return m_col.DefaultCell.CheckFormat(val);
			}
		}

		private bool CheckValid(Belrenix.Common.IContext context, string val, UserData data, string param)
		{
			if (_bSet || m_row == null)
			{
				// Code 0 accepts anything, and dictionary kinds check the key through the user
				// data. Kinds 2 and 3 test the number against the m_vld range expression. Unknown
				// codes fail.
				switch (m_vldtype)
				{
					case 0:
						return true;
					case 1:
					case 4:
					case 5:
						return data.CheckDicKey( context, this, val, param );
					case 2:
					case 3:
						return ExprAnalyzer.CheckInclude(m_vld, Core.ParseDouble(val));
					default:
						return false;
				}
			}
			else
			{
				return m_col.DefaultCell.CheckValid(context, val, data, param);
			}
		}

		/// <param name="val">Проверяемое на корректность значение ячейки</param>
		/// <param name="error">Сообщение об ошибке при неверном значении параметра</param>
		/// <param name="data">Список значений</param>
		/// <param name="param">Параметры</param>
		/// <returns>Истину, если значение корректно</returns>
		public bool CheckValue(Belrenix.Common.IContext context, ref string val, UserData data, out string error, string param)
		{
			// Order matters. Emptiness is checked first, then format, then validity, so CheckValid
			// only parses values that are already well-formed. Type 2 turns null into "" through
			// the ref parameter and accepts empty. Type 3 falls into the unknown-type branch even
			// though Render shows it as an input.
			if (_bSet || m_row == null)
			{
				error = "";
				switch (m_typeInp)
				{
					case 0:
						if (val != null && val != "")
						{
							error = "Поле запрещено для ввода";
							return false;
						}
						break;
					case 1:
						if (val == null || val == "")
						{
							error = "Поле обязательно для ввода";
							return false;
						}
						if (!CheckFormat(val))
						{
							error = "Неверный формат поля";
							return false;
						}
						if (!CheckValid( context, val, data, param))
						{
							error = "Некорректное значение поля";
							return false;
						}
						break;
					case 2:
						if (val == null)
							val = "";
						if (val == "")
							return true;
						if (!CheckFormat(val))
						{
							error = "Неверный формат поля";
							return false;
						}
						if (!CheckValid(context, val, data, param))
						{
							error = "Некорректное значение поля";
							return false;
						}
						return true;
					default:
						error = "Неизвестный тип ячейки";
						return false;
				}
				return true;
			}
			else
			{
				return m_col.DefaultCell.CheckValue(context, ref val, data, out error, param);
			}
		}
		#endregion bool CheckValue(string val, UserData data, out string error)

		public UserData.IValue GetValue(UserData data)
		{
			// Needs a row and a column, so it cannot be used on a surrogate cell.
			return data.Get(this.Section, this.Row, this.Column);
		}
	}

	/// <summary>
	/// A cell with no row or column that is identified by a fixed id. It sets _bSet so that every
	/// member uses its own dictionary and validation fields instead of a column default. Its
	/// rendered name is just the id, so posted values are matched under that id.
	/// </summary>
	class MetaCellSurrogate : MetaCell
	{
		private string _id;

		internal MetaCellSurrogate(string id, string spr, int vld_type, string vld, MetaForm form)
			: base(null,null, form)
		{
			_id = id;
			m_spr = spr;
			m_vldtype = vld_type;
			m_vld = vld;
			_bSet = true;
		}

		public override string GetRenderedName()
		{
			return _id;
		}

		public override string GetRenderedName(MetaRow row)
		{
			return _id;
		}
	}
}
