/*
 * Renders a form's XML description into a landscape A4 document in PDF, RTF or HTML with
 * iTextSharp. Generate(Stream, IContext) first renders the fullForm meta control into an
 * XmlDocument. Generate(Stream, XmlDocument) then walks the root's child elements, building a
 * title block for each header element and tables for each section element, and closes with a
 * signature block. Fonts are created once per process from the Arial files in the Fonts folder of
 * the Windows directory, so those files must exist when the class is first used. The output type
 * decides the writer, the bold font, the table spacing and whether tables are split across pages.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Specialized;

using Belrenix.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html;
using iTextSharp.text.rtf;

namespace Belrenix.MetaData
{
	public class ReportGenerator : IFileGenerator
	{
		private static readonly Rectangle _size = iTextSharp.text.PageSize.A4.Rotate();
		private static readonly string _windowsDirectory = GetWindowsDirectory();
		/// <summary>
		/// Identity-H encoding with the embed flag lets any Unicode glyph of the font, Cyrillic
		/// included, be written into PDF output.
		/// </summary>
		private static readonly BaseFont _arialBase = BaseFont.CreateFont(_windowsDirectory + @"\Fonts\arial.ttf", BaseFont.IDENTITY_H, true);
		private static readonly BaseFont _arialBdBase = BaseFont.CreateFont(_windowsDirectory + @"\Fonts\arialbd.ttf", BaseFont.IDENTITY_H, true);

		private static readonly Font _fontArial = new Font(_arialBase, 10);
		/// <summary>
		/// PDF bold comes from the separate bold font file with normal style, while RTF and HTML
		/// use the regular base with the BOLD flag; GetFont picks between them by output type.
		/// </summary>
		private static readonly Font _fontArialBoldPdf = new Font(_arialBdBase, 10, Font.NORMAL);
		private static readonly Font _fontArialBoldRtf = new Font(_arialBase, 10, Font.BOLD);
		private static readonly Font _fontArialItalic = new Font(_arialBase, 10, Font.ITALIC);
		private static readonly Font _fontArialUnderline = new Font(_arialBase, 10, Font.UNDERLINE);

		private static readonly string _firstTitleString = "Федеральное статистическое наблюдение";

		/// <summary>
		/// Takes the parent of the system directory, so C:\Windows\System32 gives C:\Windows;
		/// where the system directory names no folder (Mono), the WINDIR variable names it.
		/// </summary>
		private static string GetWindowsDirectory() {
			string systemDirectory = System.Environment.SystemDirectory;
			int separatorIndex = systemDirectory.LastIndexOf('\\');
			if (separatorIndex < 0) return System.Environment.GetEnvironmentVariable("WINDIR");
			return systemDirectory.Substring(0, separatorIndex);
		}

		private string _fileName;

		private ReportType _type;

		public string FileName {
			get {
				return _fileName;
			}
		}
		
		public ReportGenerator(string fileName, ReportType type) {
			_fileName = fileName;
			_type = type;
		}

		private void PrepareDocument(XmlDocument xdoc, Belrenix.Common.IContext context) {
			// Renders the fullForm control as XML into a string and loads it; malformed output
			// makes LoadXml throw.
			IMetaControl mc = MetaDataEngine.GetMetaControl("fullForm", context);
			StringBuilder sb = new StringBuilder();
			using (StringWriter sw = new StringWriter(sb)) {
				using (XmlTextWriter writer = new XmlTextWriter(sw)) {
					writer.WriteStartDocument();
					NameValueCollection pars = new NameValueCollection();
					mc.RenderHTML(pars, writer, context, null);
				}
			}

			xdoc.LoadXml(sb.ToString());
		}

		private DocWriter GetDocWriter(Document doc, Stream stream) {
			// Any type other than pdf or rtf gets an HtmlWriter.
			switch (_type) {
				case ReportType.html:
					return HtmlWriter.GetInstance(doc, stream);
				case ReportType.pdf:
					return PdfWriter.GetInstance(doc, stream);
				case ReportType.rtf:
					return RtfWriter2.GetInstance(doc, stream);
				default:
					return HtmlWriter.GetInstance(doc, stream);
			}
		}

		private enum FontStyle
		{
			Normal,
			Bold,
			Italic,
			Underline
		};

		private Font GetFont(FontStyle style) {
			switch (style) {
				case FontStyle.Bold: 
					return _type == ReportType.pdf ? _fontArialBoldPdf : _fontArialBoldRtf;
				case FontStyle.Italic:
					return _fontArialItalic;
				case FontStyle.Underline:
					return _fontArialUnderline;
				default:
					return _fontArial;
			}
			
		}

		private Chunk CreateChunk(string text) {
			return CreateChunk(text, FontStyle.Normal);
		}

		private Chunk CreateChunk(string text, FontStyle style) {
			if (_type == ReportType.pdf) text = text.Replace("№", "N");
			return new Chunk(text, GetFont(style));
		}

		private Cell CreateCenterCell() {
			return new Cell {
				HorizontalAlignment = Element.ALIGN_CENTER,
				VerticalAlignment = Element.ALIGN_MIDDLE,
				UseBorderPadding = true
			};
		}

		/// <summary>
		/// Builds the title block: a borderless banner with the upper-cased heading, ten blank
		/// paragraphs as spacing, then a bordered table whose rows show the form name, the
		/// reporting period and the name item.
		/// </summary>
		private void MakeTitle(Document doc, XmlNode node) {
			Table tblMain = new Table(1, 1);
			tblMain.Border = 0;
			Cell cell = CreateCenterCell();
			Chunk iText = CreateChunk(_firstTitleString.ToUpper(), FontStyle.Bold);
			cell.Border = 0;
			cell.AddElement(iText);
			tblMain.AddCell(cell);
			doc.Add(tblMain);

			int i;
			for (i = 0; i < 10; i++) {
				doc.Add(new Paragraph(" "));
			}

			XmlNodeList list = node.SelectNodes("./list/item");
			XmlNode nameItem = node.SelectSingleNode("./list/item[@name='name']");
			XmlNode god = node.SelectSingleNode("./dics/dic[@id='s_god']/term[@current='1']");
			XmlNode mes = node.SelectSingleNode("./dics/dic[@id='s_mes']/term[@current='1']");

			// One column per list item plus the OKUD code column; the item named name takes no
			// column of its own, so it stands in for that extra column. With 4 items including
			// name, cols is 4 (OKUD plus 3); with 4 items and no name item, it is 5.
			int cols = list.Count;
			if (nameItem == null) {
				cols ++;
			}

			Table tbl = new Table(cols);
			tbl.BorderWidth = 2;
			tbl.Padding = 3;
			tbl.Spacing = 0;

			XmlAttribute att = node.Attributes["name"];

			cell = CreateCenterCell();
			cell.Colspan = cols;
			if (att != null) {
				cell.AddElement(CreateChunk(att.Value, FontStyle.Bold));
			}
			tbl.AddCell(cell);

			cell = CreateCenterCell();
			cell.Colspan = cols;
			// The period is shown only when both the s_mes and s_god dictionaries have a term
			// marked current='1'.
			if (god != null && mes != null) {
				cell.AddElement(CreateChunk("Отчетный период: " + mes.InnerText + " " + god.InnerText, FontStyle.Bold));
			}

			tbl.AddCell(cell);

			//на второй строке заголовка - зарегестрирован
			cell = CreateCenterCell();
			cell.Colspan = cols;
			if (nameItem != null) {
				string str = "";
				att = nameItem.Attributes["title"];
				if (att != null) {
					str += att.Value;
				}
				att = nameItem.Attributes["value"];
				if (att != null) {
					if (!String.IsNullOrEmpty(str)) str += "   ";
					str += att.Value;
				}
				cell.AddElement(CreateChunk(str, FontStyle.Bold));
			}

			tbl.AddCell(cell);

			//на третей строке заголовка - таблица
			Cell[] cells = new Cell[cols];
			int c = 0;

			cell = CreateCenterCell();
			cell.AddElement(CreateChunk("Код по ОКУД", FontStyle.Bold));
			tbl.AddCell(cell);

			att = node.Attributes["okud"];
			cell = CreateCenterCell();
			if (att != null) {
				cell.AddElement(CreateChunk(att.Value));
			}
			cells[c++] = cell;

			foreach (XmlNode item in list) {
				att = item.Attributes["name"];
				if (att != null && att.Value != "name") {
					cell = CreateCenterCell();
					att = item.Attributes["title"];
					if (att != null) {
						cell.AddElement(CreateChunk(att.Value, FontStyle.Bold));
					}
					tbl.AddCell(cell);
					cell = CreateCenterCell();
					att = item.Attributes["value"];
					if (att != null) {
						cell.AddElement(CreateChunk(att.Value));
					}
					cells[c++] = cell;
				}
			}

			for (i = 0; i < c; i++ ){
				tbl.AddCell(cells[i]);
			}
			doc.Add(tbl);
		}

		/// <summary>
		/// Starts a page headed by the section's title element, adding an italic continuation
		/// number when repeatNumber is above 0; with no title element an empty phrase is added.
		/// </summary>
		private void CreateNewPage(Document doc, XmlNode node, int repeatNumber) {
			doc.NewPage();
			XmlNode nTitle = node.SelectSingleNode("title");
			Phrase title = new Phrase();
			if (nTitle != null) {
				title.Add(CreateChunk(nTitle.InnerText));
				if (repeatNumber > 0) {
					title.Add(CreateChunk(" (Продолжение " + string.Format("{0})", repeatNumber), FontStyle.Italic));
				}
			}
			doc.Add(title);
		}
				
		private void RenderRow(XmlNode row, Table tbl) {
			RenderRow(row, tbl, 1);
		}


		private void RenderRow(XmlNode row, Table tbl, int borderWidth) {
			// Only cell elements are rendered, and a cell of type rowname is left-aligned. Its
			// text comes from cell-text children or from the value attribute of input and static
			// children; other children are skipped.
			foreach (XmlNode cellNode in row.SelectNodes("cell")) {
				if (cellNode is XmlElement) {
					Cell cell = new Cell();
					cell.BorderWidth = borderWidth;
					cell.VerticalAlignment = Element.ALIGN_MIDDLE;
					cell.HorizontalAlignment = Element.ALIGN_CENTER;

					XmlAttribute att = cellNode.Attributes["type"];
					if (att != null) {
						switch (att.Value) {
							case "rowname":
								cell.HorizontalAlignment = Element.ALIGN_LEFT;
								break;
						}
					}
					foreach(XmlNode cn in cellNode.ChildNodes) {
						if (cn is XmlElement) {
							switch (cn.Name) {
								case "cell-text":
									cell.AddElement(CreateChunk(cn.InnerText));
									break;
								case "input":
								case "static":
									att = cn.Attributes["value"];
									if (att != null) {
										cell.AddElement(CreateChunk(att.Value));
									}
									break;
							}
						}
					}
					tbl.AddCell(cell);
				}
			}
		}

		/// <summary>
		/// Width 100 is a percentage of the page. The header rows are drawn with border width 2,
		/// and EndHeaders marks them as the table's header rows.
		/// </summary>
		private Table CreateTable(float[] widths, XmlNodeList header) {
			Table tbl = new Table(widths.Length);
			tbl.Width = 100;
			tbl.BorderWidth = 2;

			if (_type == ReportType.pdf) {
				tbl.Spacing = 2;
				tbl.Padding = 0;
			}
			else {
				tbl.Padding = 5;
				tbl.Spacing = 0;
			}
		
			tbl.Widths = widths;

			foreach (XmlNode rowNode in header) {
				if (rowNode is XmlElement) {
					RenderRow(rowNode, tbl, 2);
				}
			}
			tbl.EndHeaders();
			return tbl;
		}

		private void MakeSection(DocWriter writer, Document doc, XmlNode node) {
			// The first page of a section gets 0, so it shows no continuation number; each later
			// page gets the next number.
			int repeatNumber = 0;
			CreateNewPage(doc, node, repeatNumber++);

			// The section must contain a table element, and the cell count of its first row fixes
			// the number of columns.
			XmlNode nTablica = node.SelectSingleNode("table");
			XmlNodeList headerCells = nTablica.SelectNodes("row[1]/cell");
			int columnCount = headerCells.Count;

			float[] widths = new float[columnCount];
			int proc = 100;
			int col = 10;
			// Widths are relative. Column 1 gets 5, each column after it gets 10, and column 0
			// gets what is left of 100, but at least 20. Six columns give 55, 5, 10, 10, 10, 10;
			// ten columns leave 15, so column 0 is raised to 20 and the widths sum to 105.
			for (int i = columnCount - 1; i >= 0; i--) {
				if (i == 1) {
					proc -= 5;
					widths[i] = 5;
				}
				else if (i > 0) {
					proc -= col;
					widths[i] = col;
				}
				else if (proc < 20) {
					widths[i] = 20;
				}
				else {
					widths[i] = proc;
				}
			}

			XmlNodeList header = nTablica.SelectNodes("row[@type='header']");

			Table tbl = CreateTable(widths, header);
			
			int rows = 0;
			foreach (XmlNode rowNode in nTablica.SelectNodes("row[not(@type='header')]")) {
				if (rowNode is XmlElement) {
					RenderRow(rowNode, tbl);
					rows ++;
					// Only a PdfWriter can measure the page. Once a row beyond the first leaves
					// less than 30 units, that row is removed and the filled table is added. The
					// row is then replayed as the first row of a fresh table on a continuation
					// page. RTF and HTML output keep each section in one table.
					if ((writer is PdfWriter) && rows > 1 && !((PdfWriter)writer).FitsPage(tbl, 30)) {
						tbl.DeleteLastRow();
						doc.Add(tbl);
						CreateNewPage(doc, node, repeatNumber++);
						tbl = CreateTable(widths, header);
						RenderRow(rowNode, tbl);
						rows = 1;
					}
				}
			}
			doc.Add(tbl);

		}

		public void Generate(Stream stream, XmlDocument xdoc) {
			//PDF COMPRESSION
			// Document.Compress is fixed to true in this iTextSharp.
			Document doc = new Document(_size);
			DocWriter writer = this.GetDocWriter(doc, stream);
			// Keeps the caller's stream open after doc.Close, so the caller still owns and closes
			// it.
			writer.CloseStream = false;

			//HEADER
			HeaderFooter header = new HeaderFooter(new Phrase(""), true);
			header.Alignment = Element.ALIGN_RIGHT;
			header.Border = 0;
			doc.Header = header;

			doc.Open();

			int pagecounter = 0;

			foreach (XmlNode node in xdoc.DocumentElement.ChildNodes) {
				if (node is XmlElement) {
					switch (node.Name) {
						case "header":
							MakeTitle(doc, node);
							pagecounter++;
							break;
						case "section":
							MakeSection(writer, doc, node);
							pagecounter++;
							break;
					}
				}
			}

			MakeSignature(writer, doc);
			
			if (pagecounter == 0) {
				doc.NewPage();
			}
			doc.Close();
		}

		public void Generate(Stream stream, IContext context) {
			XmlDocument xdoc = new XmlDocument();
			PrepareDocument(xdoc, context);
			Generate(stream, xdoc);
		}

		private void MakeSignature(DocWriter writer, Document document) {
			// Lays out a 3×4 grid filled row by row. Cell 7 (row 2, column 1) holds the date line
			// with guillemets, and the others hold underlined blanks: 50 spaces in PDF, four tabs
			// otherwise. SetCellContent then overwrites rows 1 and 3 with captions and clears row
			// 2, column 2.
			Table signTable = new Table(3, 4);
			signTable.Border = 0;
			signTable.Alignment = Element.ALIGN_RIGHT;
			signTable.TableFitsPage = true;
			string tab = (_type == ReportType.pdf) ? "                                                  " : "\t\t\t\t";
			for (int i = 0; i < 12; i++ ) {
				Cell cell = new Cell();
				cell.VerticalAlignment = Element.ALIGN_BOTTOM;
				cell.HorizontalAlignment = Element.ALIGN_CENTER;
				cell.Border = 0;
				if (i == 7) {
					Chunk iText = CreateChunk("«");
					cell.AddElement(iText);
					string tmp = "          ";
					iText = CreateChunk(tmp, FontStyle.Underline);
					iText.Attributes = new System.util.NullValueDictionary<string, object>();
					cell.AddElement(iText);
					iText = CreateChunk("»");
					cell.AddElement(iText);
					iText = CreateChunk(tmp + tmp + tmp, FontStyle.Underline);
					iText.Attributes = new System.util.NullValueDictionary<string, object>();
					cell.AddElement(iText);
					iText = CreateChunk("20");
					cell.AddElement(iText);
					iText = CreateChunk("     ", FontStyle.Underline);
					iText.Attributes = new System.util.NullValueDictionary<string, object>();
					cell.AddElement(iText);
				}
				else {
					Chunk iText = CreateChunk(tab, FontStyle.Underline);
					iText.Attributes = new System.util.NullValueDictionary<string, object>();
					cell.AddElement(iText);
				}
				signTable.AddCell(cell);
			}
			signTable.TableFitsPage = true;

			SetCellContent("(должность)", Element.ALIGN_TOP, Element.ALIGN_CENTER, signTable, 1, 0);
			SetCellContent("(Ф.И.О.)", Element.ALIGN_TOP, Element.ALIGN_CENTER, signTable, 1, 1);
			SetCellContent("(подпись)", Element.ALIGN_TOP, Element.ALIGN_CENTER, signTable, 1, 2);
			SetCellContent("", Element.ALIGN_MIDDLE, Element.ALIGN_CENTER, signTable, 2, 2);
			SetCellContent("(номер контактного телефона)", Element.ALIGN_TOP, Element.ALIGN_CENTER, signTable, 3, 0);
			SetCellContent("(дата составления документа)", Element.ALIGN_TOP, Element.ALIGN_CENTER, signTable, 3, 1);
			SetCellContent("", Element.ALIGN_TOP, Element.ALIGN_CENTER, signTable, 3, 2);

			for (int i = 0; i < 3; i ++ ) {
				Paragraph p = new Paragraph(" ");
				document.Add(p);
			}
			// In PDF the block moves to a new page when it would not fit with a margin of 30; the
			// three blank paragraphs are added before this check.
			if (writer is PdfWriter && !((PdfWriter)writer).FitsPage(signTable, 30)) {
				document.NewPage();
			}
			document.Add(signTable);
		}

		private void SetCellContent(String content, int verticalAlignment, int horizontalAlignment, Table table, int row, int column) {
			// Does nothing when the position holds no Cell. The chunk is built directly with the
			// normal font, bypassing CreateChunk's PDF substitution.
			Cell cell = table.GetElement(row, column) as Cell;
			if (cell != null) {
				cell.Clear();
				Chunk iText = new Chunk(content, GetFont(FontStyle.Normal));
				cell.AddElement(iText);
				cell.VerticalAlignment = verticalAlignment;
				cell.HorizontalAlignment = horizontalAlignment;
			}
		}
	}
}
