using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Collections.Specialized;
using System.Xml;
using Belrenix.Common;

namespace Belrenix.MetaData
{
	/// <summary>
	/// Содержит метаданные для строки формы
	/// </summary>
	public class MetaRow:IMetaControl
	{
		#region private
			private string[] m_grv;
			private string m_name;
			private string m_kod;					
			private MetaSection m_parent;
			private string m_source;
			private RowType m_type;
			private MetaCellCollection m_cells;
		#endregion

		#region public
		/// <summary>
		/// Возвращает массив перечислений, определенных в справочнике
		/// </summary>
		public string[] Grv
		{ 
			get
			{
                // Built on first read from the section's specification columns when Set received
                // no Grv list, then cached; later reads reuse the cached array.
                if (m_grv == null)
                {
                    string[] arr = new string[m_parent.GetSpecCount()];
                    for (int i = 0; i < arr.Length; i++)
                    {
                        arr[i] = m_parent.GetSpecByIndex(i).KodName;
                    }
                    m_grv = arr;
                    return arr;
                }
                else
                    return m_grv;
			}
		}			

		/// <summary>
		/// Имя строки
		/// </summary>
		public string Name
		{ 
			get
			{
				return m_name;
			}
		}

		/// <summary>
		/// Код строки
		/// </summary>
		public long Kod
		{ 
			get
			{
				// Parsed on every read from the stored string code; KodName keeps the original
				// text.
				return Core.ParseLong(m_kod);
			}
		}
		/// <summary>
		/// Код строки в старом формате
		/// </summary>
		public string KodName
		{
			get
			{
				return m_kod;
			}
		}
		/// <summary>
		/// Раздел строки
		/// </summary>
		public MetaSection Section
		{ 
			get
			{
				return m_parent;
			}
		}

		/// <summary>
		/// Код справочника столбца
		/// </summary>
		public string Source
		{ 
			get
			{
				return m_source;
			}
		}

		/// <summary>
		/// Тип строки
		/// </summary>
		public RowType Type
		{ 
			get
			{
				return m_type;
			}
		}		


		#endregion


		#region Constructors
		/// <summary>
		/// Инициализирует метаданные строки
		/// </summary>				
		public MetaRow(string kod_st, MetaSection parent)
		{
			m_parent = parent;
			m_kod = kod_st;
			// The cell collection is created empty here and filled later through Add.
			m_cells = new MetaCellCollection(this);
		}
		
		/// <summary>
		/// Заполняет поля объекта по данным IRow
		/// </summary>
		public void Set(IRow row)
		{
			string grv_string;
			switch (row.CodeType)
			{
				case "M":
					m_type=RowType.Multy;
					break;
				case "F":
					m_type=RowType.Fix;
					break;
				case "C":
					m_type=RowType.Const;
					break;
				default:
					m_type=RowType.Unknown;
					break;
			}

			m_name=row.Name;

			// A non-zero NB names the dictionary table as "frm_data_" plus that number; zero means
			// the row has no source.
			if (row.NB!=0)
				m_source="frm_data_"+row.NB;
			else
				m_source=null;

			// The Grv list from the source is stripped of spaces and split on commas, so "3, 1,a,"
			// becomes {"3","1","a"} before sorting.
			if (row.Grv!=null)
			{			
				grv_string=row.Grv.Replace(" ","");
				m_grv=grv_string.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

				GrvComparer gc = new GrvComparer();
				// Sorting with GrvComparer puts numeric codes first in numeric order, then the
				// rest in upper-case string order: {"a","10","2"} sorts to {"2","10","a"}.
				Array.Sort(m_grv, gc);
			}
			else
				m_grv=null;

		}
		#endregion



		#region Методы

		/// <summary>
		/// Коллекция ячеек в строке
		/// </summary>
		public MetaCellCollection Cells
		{
			get
			{
				return m_cells;
			}
		}

		/// <summary>
		/// Добавляет ячейку в коллекцию Cells
		/// </summary>
		public void Add(ICell cell)
		{
			m_cells.Add(cell);
		}

		public UserData.IValue GetValue(int Kod, UserData data)
		{
			return data.Get(m_parent.Kod, this.Kod, Kod);
		}


		#endregion

		#region Рендер бланка
		/// <summary>
		/// Расчитывает ячейки HTML и
		/// записывает данные в XML-форму
		/// для последующего конвертирования в HTML-форму
		/// Для печати, ввода данных и сообщения об ошибках
		/// </summary>
		public void RenderHTML(System.Collections.Specialized.NameValueCollection param, XmlTextWriter writer, IContext context, MetaInputException error)
		{
			UserData data = Core.GetUserData(context);
			int i = 0;
			// Only variable rows can render more than one line; fixed and constant rows fall
			// through to the single render below.
			if (this.Type == MetaData.MetaRow.RowType.Multy)
			{
				//В случае ошибки обрабатывается данные из формы ввода(Post)
				if ((error != null) && (error.Post != null))
				{
					int cnt = 0;
					//Находим количество строк к выводу
					MetaForm form = m_parent.Form;
					foreach (MetaColumn col in this.Section.Columns)
					{
						// The posted field name is "data_" plus section, row and column indexes in
						// the form, joined by underscores; ParsePostBack builds the same name.
						string[] keys = error.Post.GetValues("data_" + form.GetObjectIndex(this.Section) + "_" + form.GetObjectIndex(this) + "_" + form.GetObjectIndex(col));
						if (keys != null)
						{
							cnt = keys.Length;
							// The count comes from the first column present in the post; all
							// columns of one row are assumed to carry the same number of values.
							break;
						}
					}
					//Вывод требуемого количества строк
					for (int j = 0; j < cnt; j++)
					{
						// Only the last line gets the add button; every earlier line gets a delete
						// button.
						RenderRow(writer, context, null, error, i, i == cnt - 1);
						i++;
					}
				}

				//В случае верного ввода данных
				else
				{
					//получаем список строковых значений для обработки
					UserData.Token token = data.Get(this);
					if (token != null)//если значения есть, то выводим их
					{
						foreach (UserData.MultyKey mkey in token)
						{
							RenderRow(writer, context, mkey, error, i, i == token.Count - 1);
							i++;
						}
					}
				}
			}
			// выводим строку в пустой таблице
			if (i == 0)
			{
				RenderRow(writer, context, null, error, i, true);
			}
		}

		/// <summary>
		/// Выводит информацию для печати открытию блоков строки
		/// </summary>
		private string GetFullText(IContext context, UserData.MultyKey mkey, System.Collections.Specialized.NameValueCollection post, int index, out string[] incorrectColumns)
		{
			System.Collections.Generic.IEnumerable<string> keys = null;
			if (this.Type == MetaData.MetaRow.RowType.Multy)
			{
				//если подан ключ, то используем его
				if (mkey == null)
				{
					//если ключ пуст, то используем данные из формы
					if (post != null)
					{
						// Rebuilds the key from posted specification values at this line index; a
						// value missing at that index stays null.
						string[] multyKeys = new string[this.Grv.Length];
						for (int i = 0; i < multyKeys.Length; i++)
						{
							MetaColumn col = this.Section.Columns[this.Grv[i]];
							MetaCell cell = m_cells[col.KodName];
							string[] values = post.GetValues(cell.GetRenderedName(this));
							if (values != null && index < values.Length)
								multyKeys[i] = values[index];
						}
						keys = multyKeys;
					}
				}
				else
				{
					keys = mkey;
				}
			}
			return GetFullText(context, keys, out incorrectColumns);
		}

		#endregion

		#region Рендер с разными ключами
		/// <summary>
		/// Выводит информацию для печати открытию блоков строки
		/// </summary>
		public string GetFullText(IContext context, System.Collections.Generic.IEnumerable<string> mkey, out string[] incorrectColumns)
		{
			if (this.Type == MetaData.MetaRow.RowType.Multy && mkey != null)
			{
				List<string> inccodeitem = new List<string>();
				StringBuilder result = new StringBuilder();
				result.Append(this.Name);
				result.Append(" ");
				bool newblock = false;
				int i = 0;
				foreach (string value in mkey)
				{
					// Values beyond the number of specification columns are ignored.
					if (i >= Grv.Length)
						break;
					// Empty values are skipped, and i still moves on to the next specification column.
					if (!String.IsNullOrEmpty(value))
					{
						MetaColumn col = this.Section.Columns[this.Grv[i]];
						MetaCell cel = m_cells[col.KodName];
						IMetaDictionary dic = this.Section.Form.GetDictionary(context,cel,null);
						if(dic!=null)
						{
							MetaDictionaryRow mdr;
							// A code not found in the column's dictionary is not shown and its
							// column is reported as incorrect instead.
							if(dic.TryGetValue(value, out mdr))
							{
								if(newblock)
									result.Append(" ");
                                result.Append(mdr.Value);
                                newblock = true;
							}
							else
								inccodeitem.Add(col.KodName);
						}
					}
					++i;
				}
				if(inccodeitem.Count > 0)
					incorrectColumns = inccodeitem.ToArray();
				else
					incorrectColumns = null;
				return result.ToString();
			}
			// Non-variable rows, or a missing key, show just the row name.
			incorrectColumns = null;
			return Name;
		}

		private void RenderRow(System.Xml.XmlTextWriter writer, IContext context, UserData.MultyKey mkey, MetaInputException error, int index, bool last)
		{
			UserData data = Core.GetUserData(context);
			writer.WriteStartElement("row");
			//Вывод имени строки в виде ссылки, по которой можно добавить или удалить строку
			writer.WriteStartElement("cell");
			writer.WriteAttributeString("type", "rowname");
			if (this.Type == MetaData.MetaRow.RowType.Multy)
			{
				writer.WriteStartElement("button");
				writer.WriteAttributeString("name", "multy");
				if (last)
					writer.WriteAttributeString("type", "add");
				else
					writer.WriteAttributeString("type", "del");
				writer.WriteEndElement();
			}
			writer.WriteStartElement("cell-text");
			string[] incorrectcolumns;
			NameValueCollection post = error!=null ? error.Post : null;
			writer.WriteString(GetFullText(context, mkey, post, index, out incorrectcolumns));
			writer.WriteEndElement();
			writer.WriteEndElement();
			//Код строки
			writer.WriteStartElement("cell");
			writer.WriteAttributeString("type", "rowcode");
			// Without a row code the cell is marked empty instead of getting a text element.
			if (KodName != null && KodName != "")
			{
				writer.WriteStartElement("cell-text");
				writer.WriteString(KodName);
				writer.WriteEndElement();
			}
			else
			{
				writer.WriteAttributeString("content", "empty");
			}
			writer.WriteEndElement();

			//Неприсоединяем первые 2 столбца первый - имя, второй - код
			int i = 0;
			foreach (MetaColumn col in m_parent.Columns)
			{
				if (i > 1)
				{
					//Выводим только ячейки фиксированных строк и из переменных строк
					if (this.Type == MetaData.MetaRow.RowType.Fix || this.Type == MetaData.MetaRow.RowType.Multy)
						m_cells[col.KodName].Render(writer, data, mkey, error, index, this);
					else
					//пустые в константных
					{
						writer.WriteStartElement("cell");
						writer.WriteAttributeString("content", "empty");
						writer.WriteEndElement();
					}
				}
				i++;
			}
			writer.WriteEndElement();                                              
		}

		#endregion
		#region Парсинг
		/// <summary>
		/// Checks and stores the posted values for this row; every problem is gathered into one
		/// MetaInputException, which is thrown at the end.
		/// </summary>
		public bool ParsePostBack(System.Collections.Specialized.NameValueCollection post, IContext context)
		{
			UserData data = Core.GetUserData(context);
			//Доноситель проверки
			MetaInputException error = new MetaInputException(post);			
			//нумератор колонки
			int i=0;
			//множества пришедших ключей
			string[] lkeys = null;
			List<string[]> llkeys=null;
			string error_msg_parse;
			//форма
			MetaData.MetaForm form=this.m_parent.Form;
			string sec=form.GetObjectIndex(m_parent).ToString();
			string row=form.GetObjectIndex(this).ToString();
			//перебираем все спецификации, если они есть

			#region начитка данных по вариативным строкам
			// начитка данных по вариативным строкам
			if(this.Type == MetaData.MetaRow.RowType.Multy)
			{
				// чистим все значения в списке
				data.DropMultyValue(this);
				// инициализация списка значений
				llkeys = new List<string[]>();
				// перебираем все ключи спецификаций
				string[] grv = this.Grv;
				for (int j = 0; grv.Length>0 && j < grv.Length; j++)
				{
					string col = form.GetObjectIndex(Section.Columns[grv[j]]).ToString();
					string[] st = post.GetValues("data_" + sec + "_" + row + "_" + col);
					if (st != null)
					{
						// добавляем к ключам пришедшую спецификацию(столбец)
						for (int t = 0; t < st.Length; t++)
						{
							// Any specification column may add lines; columns fill the same arrays by
							// position.
							if(t == llkeys.Count)
							{
								lkeys = new string[grv.Length];
								llkeys.Add(lkeys);
							}
							llkeys[t][j] = st[t];
						}
					}
				}

				//перебираем весь список с целью вывести ошибку пустых спецификаций
				int cnt_specification = 0;
				foreach (string[] key in llkeys)
				{
					// проверяем - есть ли значения в указанном наборе спецификаций
					// если есть хоть одно непустое то продолжаем, так как считаем что пустой блок пустой
					bool hasValue = false;
					foreach (string i_key in key)
					{
						if (i_key != null && i_key.Trim() != "")
						{
							hasValue = true;
							break;
						}
					}
	
					// если блок пустой проставляем обязательность заполнвения всех спецификаций
					// иначе пропускаем этот цикл
					if (hasValue)
					{
						string section_code = this.Section.Kod.ToString();
						int j = 0;
						foreach (string item in key)
						{
							string val = item;
							string item_kod = m_parent.Columns[grv[j]].KodName;

							MetaData.MetaCell cell = m_cells[item_kod];
							if (!cell.CheckValue(context, ref val, data, out error_msg_parse, cell.GetDependValue(data, post, cnt_specification)))
							{
								error.AddError(section_code, m_kod, item_kod, cnt_specification, error_msg_parse);
							}
							j++;
						}
					}
					// The line number goes up for empty lines too, so error positions match the
					// posted line index.
					cnt_specification++;
				}
			}
			#endregion

			#region начитка данных по постоянным 
			// начитка данных по постоянным 
			i = 0;
			foreach (MetaColumn col in m_parent.Columns)
			{
				if (i > 1)
				{
					MetaCell cell = m_cells[col.KodName];
					// For fixed rows specification columns are skipped here; only ordinary values
					// are trimmed, checked and stored.
					if (Type == MetaRow.RowType.Fix && col.Type != MetaColumn.ColumnType.Specification)
					{
						//колонка не относиться к спецификациям это будет обработано в других местах
						string val = post["data_" + sec + "_" + row + "_" + form.GetObjectIndex(col)];
						if (val != null)
							val = val.Trim();
						string error_value;
						if (cell.CheckValue(context, ref val, data, out error_value, cell.GetDependValue(data, post, 0)))
						{
							data.Update(m_parent.Kod, this.Kod, col.Kod, val, null, false);
						}
						else
						{
							error.AddError(m_parent.Kod.ToString(), KodName, col.KodName, error_value);
						}
					}

					// Обработка колонок, не принадлежащих бреронзированной спецификации !
					if (Type == MetaData.MetaRow.RowType.Multy
						&& col.Type == MetaData.MetaColumn.ColumnType.Value)
					{
						string[] vals = post.GetValues("data_" + sec + "_" + row + "_" + form.GetObjectIndex(col));
						if (vals != null)
						{
							for (int j = 0; j < vals.Length; j++)
							{
								string val = vals[j];
								//проверка полноты ключа и занесение данных
								UserData.MultyKey mkey = new UserData.MultyKey(llkeys[j]);
								// A value is stored under a full key; otherwise a non-empty value
								// causes the incomplete specifications to be reported.
								if (mkey.IsFull)
									try
									{
                                        data.Update(m_parent.Kod, this.Kod, col.Kod, val, mkey, false);
									}
									catch (MetaInputException ine)
									{
										// A failed update marks every specification of that line
										// as not filled.
										error.Add(ine);
										for (int il = 0; il < Section.GetSpecCount(); il++)
										{
											error.AddError(Section.Kod.ToString(), KodName, Section.GetSpecByIndex(il).KodName, j, "Не заполнено поле");
										}
									}
								else
								{
									// Дополнительная проверка !
									if (val != null && val.Trim() != "")
									{
										int il = 0;
										foreach (string item in mkey)
										{
											string vl = item;
											MetaData.MetaColumn c = m_parent.GetSpecByIndex(il);
											MetaData.MetaCell cl = m_cells[c.KodName];
											if (!cl.CheckValue(context, ref vl, data, out error_msg_parse, cl.GetDependValue(data, post, j)))
											{
												error.AddError(Section.Kod.ToString(), m_kod, c.KodName, j, error_msg_parse);
											}
											il++;
										}

									}
								}
							}
						}
					}

				}
				i++;
			}

			// проверка непустых значений в вариативных колонках 
			if (this.Type == MetaData.MetaRow.RowType.Multy)
			{
				//перебираем все блоки
				int j = 0;
				foreach (string[] values in llkeys)
				{
					//заполняем ключ
					UserData.MultyKey current_key=new UserData.MultyKey(values);
					i = 0;
					bool isvalid = false;
					foreach (MetaColumn kol in m_parent.Columns)
					{
						if (i > 1)
						//пропускам первые 2 спецификации имя и код

							if (kol.Type != MetaColumn.ColumnType.Specification)
							// пропускам спецификации, они заполнены
							{
								if (kol.Type == MetaColumn.ColumnType.Value)
								//начитываем колонки только
								{
									MetaCell cel = m_cells[kol.KodName];
									UserData.MultyValue mulval = (UserData.MultyValue)cel.GetValue(data);
									if (mulval != null)
									{
										//если колонки не пустые делаем проверку достоверности
										//останавливаемся если проверка пройдена

										string val = mulval.GetValue(current_key);

										if (val != null && val.Trim()!="")
										{
											isvalid = true;
											break;
										}

									}
								}
							}
						i++;
					}
					if (isvalid)
					{
						// Выполняем проверку для данного ключа и если хоть где-то есть информация
						//
						i = 0;
						foreach (MetaColumn kol in m_parent.Columns)
						{
							string val=null;
							if (i > 1)
							//пропускам первые 2 спецификации имя и код
							{
								MetaCell cel = m_cells[kol.KodName];
								bool store = false;
								if (kol.Type == MetaColumn.ColumnType.Specification)
								{
									int snum=m_parent.GetSpecIndex(kol, this);
									if (snum >= 0)
									{
										val = current_key[m_parent.GetSpecIndex(kol, this)];
										// Specification values come from the key and are checked
										// but never stored here; they are stored as part of the
										// key.
										store = false;
									}
									else
									{
										val = "";
									}
								}
								else if (kol.Type == MetaColumn.ColumnType.Value)
								//начитываем колонки только
								{
									UserData.MultyValue mulval = (UserData.MultyValue)cel.GetValue(data);
									if (mulval != null)
									{
										val = mulval.GetValue(current_key);
									}
									else
										val="";
									// Read-only columns are checked but not written back.
									store = !cel.IsReadOnly;
								}
								//если колонки не пустые делаем проверку достоверности
								//останавливаемся если проверка пройдена

								if (cel.CheckValue(context, ref val, data, out error_msg_parse, cel.GetDependValue(data, post, j)))
								{
									if (store)
										data.Update(m_parent.Kod, this.Kod, kol.Kod, val, current_key, true);
								}
								else
								{
									error.AddError(Section.Kod.ToString(), KodName, kol.KodName, j, error_msg_parse);
								}
							}
							i++;
						}
					}
					j++;
				}
			}
			#endregion
			//Обработка ошибок
			if (error.IsError)
				throw error;			

			return true;
		}
		#endregion

		#region enum

		public enum RowType
		{
			Multy=0,Fix=1,Const=2,Unknown=3
		}
		#endregion

		#region IComparer

		private class GrvComparer: IComparer 
		{		    
			/// <summary>
			/// Values that parse as int sort before all others and compare by number; the rest
			/// compare by their upper-case text.
			/// </summary>
			public int Compare(Object x, Object y)
			{
				string si_x = ((string)x).ToUpper();
				string si_y = ((string)y).ToUpper();

				bool b_x = false, b_y = false;
				int i_x =0, i_y = 0;

				try 
				{
					i_x = int.Parse(si_x);
					b_x = true;
				}
				catch(Exception) {}

				try 
				{
					i_y = int.Parse(si_y);
					b_y = true;
				}
				catch(Exception) {}


				if (b_x)
				{
					if (b_y)
					{
						return i_x.CompareTo(i_y);
					}
					else
					{
						return -1;
					}
				}
				else
				{
					if (b_y)
					{
						return 1;
					}
					else
					{
						return si_x.CompareTo(si_y);                    
					}
				}
			}
		}
		#endregion
	}
}
