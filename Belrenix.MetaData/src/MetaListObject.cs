/*
 * Base for controls that list a form's report objects as XML. RenderHTML reads the list mode and
 * paging from request parameters, asks the subclass for a page of rows, then writes the clause,
 * the visible column headers and one Row per record. ParsePostBack validates the selected form.
 * Depending on the posted button, it then creates a new report, deletes one, or opens an existing
 * object for editing, keeping the UserData in session. GetAction is shared by both to decide
 * whether a request starts a new query.
 */
using System.Xml;
using System.Data;
using System.Collections.Specialized;
using Belrenix.Common;

namespace Belrenix.MetaData
{
	public abstract class MetaListObject:IMetaControl
	{

		internal const string listObjectsElementName = "ListObjects";
		internal const string objectsHeaderElementName = "Header";
		internal const string clauseElementName = "Clause";

		internal const string rowElementName = "Row";
		internal const string rowItemElementName = "Item";

		internal const string objectsBodyElementName = "Body";
		protected abstract DataTable GetObjectRows(IContext context, NameValueCollection param, out int totalCount, ref int start, ref int count);
		protected abstract UserData GetUserData(IContext context);
		protected abstract bool DeleteUserData(IContext context);
		/// <summary>
		/// The first non-empty flag in this fixed order wins, so a request with both all and filter
		/// set yields all; with none set the previous clauseMode is kept and newQuery becomes
		/// false.
		/// </summary>
		public string GetAction(NameValueCollection param, out bool newQuery)
		{
			newQuery = true;
			string paramAll = param["all"];
			string paramFill = param["fill"];
			string paramMistake = param["mistake"];
			string paramEmpty = param["empty"];
			string paramTodel = param["todel"];
			string paramFilter = param["filter"];
			string paramPrev = param["absentPrev"];
			string paramCur = param["absentCur"];
			string act = null;
			if (!string.IsNullOrEmpty(paramAll))
				act = "all";
			else if (!string.IsNullOrEmpty(paramFill))
				act = "fill";
			else if (!string.IsNullOrEmpty(paramMistake))
				act = "mistake";
			else if (!string.IsNullOrEmpty(paramEmpty))
				act = "empty";
			else if (!string.IsNullOrEmpty(paramTodel))
				act = "todel";
			else if (!string.IsNullOrEmpty(paramFilter))
				act = "filter";
			else if (!string.IsNullOrEmpty(paramPrev))
				act = "absentPrev";
			else if (!string.IsNullOrEmpty(paramCur))
				act = "absentCur";
			else
			{
				newQuery = false;
				act = param["clauseMode"];
			}
			return act;
		}
		public void RenderHTML(NameValueCollection param, XmlTextWriter writer, IContext context, MetaInputException error)
		{
			bool paramNewQuery;
			string action = GetAction(param,out paramNewQuery);
			if (!string.IsNullOrEmpty(action))
			{
				// An empty action leaves any clause and newQuery already in the context untouched.
				context["clause"] = action;
				context["newQuery"] = paramNewQuery.ToString();
			}
			string form = param["selform"];
			context["form"] = form;

			string sstart = param["start"];
			string scount = param["count"];
			int start;
			// Missing or malformed paging values fall back to 0; the subclass may adjust start and
			// count, and the adjusted values are what get written out.
			if (!int.TryParse(sstart, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out start))
				start = 0;
			int count;
			if (!int.TryParse(scount, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out count))
				count = 0;

			int totalCount;
			DataTable table = GetObjectRows(context, param, out totalCount, ref start, ref count);

			writer.WriteStartElement(listObjectsElementName);
			writer.WriteAttributeString("form", form);
			writer.WriteAttributeString("total", totalCount.ToString()); // общее кол-во, которое можно показывать
			writer.WriteAttributeString("start", start.ToString());
			writer.WriteAttributeString("count", count.ToString());

			writer.WriteStartElement(clauseElementName);
			writer.WriteAttributeString("mode", action);
			// Filter rows are rebuilt from parallel posted arrays, the i-th field paired with the
			// i-th operation, value and logic.
			if (action == "filter")
			{
				string[] cl_fields = param.GetValues("cl_field");
				string[] cl_opers = param.GetValues("cl_oper");
				string[] cl_logs = param.GetValues("cl_log");
				string[] cl_vals = param.GetValues("cl_val");
				if (cl_fields != null)
				{
					for (int i = 0; i < cl_fields.Length; i++)
					{
						writer.WriteStartElement(rowItemElementName);
						writer.WriteAttributeString("field", cl_fields[i]);
						writer.WriteAttributeString("operation", cl_opers[i]);
						writer.WriteAttributeString("value", cl_vals[i]);
						writer.WriteAttributeString("logic", cl_logs[i]);
						writer.WriteEndElement();
					}
				}
			}
			writer.WriteEndElement();

			writer.WriteStartElement(objectsHeaderElementName);
			foreach (DataColumn col in table.Columns)
			{
				// Key and service columns are kept out of the header; the same list is skipped in
				// each body row, so header items and row items stay aligned by position.
				if (col.ColumnName != "ko" && col.ColumnName != "npp" && col.ColumnName != "status" && col.ColumnName != "pr_otch" && col.ColumnName != "pachka" && col.ColumnName != "obj" && col.ColumnName != "gs" && col.ColumnName != "up" && col.ColumnName != "gs_ord" && col.ColumnName != "up_ord")
				{
					writer.WriteStartElement(rowItemElementName);
					writer.WriteAttributeString("id", col.ColumnName);
					writer.WriteAttributeString("name", col.Caption);
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();

			writer.WriteStartElement(objectsBodyElementName);
			foreach (DataRow row in table.Rows)
			{
				writer.WriteStartElement(rowElementName);
				// Six service columns become row attributes, so every table returned by
				// GetObjectRows must contain them.
				writer.WriteAttributeString("ko", row["ko"].ToString());
				writer.WriteAttributeString("npp", row["npp"].ToString());
				writer.WriteAttributeString("status", row["status"].ToString());
				writer.WriteAttributeString("pr_otch", row["pr_otch"].ToString());
				writer.WriteAttributeString("pachka", row["pachka"].ToString());
				writer.WriteAttributeString("obj", row["obj"].ToString());
				foreach (DataColumn col in table.Columns)
				{
					if (col.ColumnName != "ko" && col.ColumnName != "npp" && col.ColumnName != "status" && col.ColumnName != "pr_otch" && col.ColumnName != "pachka" && col.ColumnName != "obj" && col.ColumnName != "gs" && col.ColumnName != "up" && col.ColumnName != "gs_ord" && col.ColumnName != "up_ord")
					{
						writer.WriteStartElement(rowItemElementName);
						writer.WriteValue(row[col].ToString());
						writer.WriteEndElement();
					}
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Returns true only when a report object was prepared for editing in the session; a new
		/// query, bad form code, unknown or disallowed form, deletion, or no action all return
		/// false.
		/// </summary>
		public bool ParsePostBack(NameValueCollection post, IContext context)
		{
			bool newQuery;
			GetAction(post,out newQuery);
			if (newQuery) return false;

			string form = post["selform"];
			long formCode;
			if (!long.TryParse(form, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out formCode))
				return false;
			// Reparsing normalizes the form code, so a value such as 007 is looked up as 7.
			form = formCode.ToString();
			if (!MetaDataEngine.Forms.ContainsKey(form, context)) return false;
			IFormChecker formChecker = context.Session["FormChecker"] as IFormChecker;
			// The check is skipped when the session holds no form checker.
			if (formChecker != null && !formChecker.CheckForm(formCode)) return false;

			string create = post["create"];
			if (!string.IsNullOrEmpty(create))
			{
				context["form"] = form;
				UserData ud = GetUserData(context);
				// The UserData is stored under a fixed session key and the context only records
				// that key name.
				context.Session["UserDataObject"] = ud;
				context["UserData"] = "UserDataObject";

				MetaForm metaForm = MetaDataEngine.GetFormCode(context, form);
				ud.SetForm(metaForm);
				ud.SetCreating(context);
				return true;
			}

			string delete = post["delete"];

			if (!string.IsNullOrEmpty(delete))
			{
				context["form"] = form;
				// The report to delete comes from sel_report; the result of the deletion is
				// ignored and no object is opened.
				context["ko"] = post["sel_report"];
				DeleteUserData(context);
				return false;
			}

			string sobj = post["obj"];
			if (!string.IsNullOrEmpty(sobj))
			{
				long obj;
				// A non-numeric obj rejects the post-back before any session state is changed.
				if (!long.TryParse(sobj, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out obj))
					return false;

				UserData ud = GetUserData(context);
				context.Session["UserDataObject"] = ud;
				context["UserData"] = "UserDataObject";

				MetaForm metaForm = MetaDataEngine.GetFormCode(context, form);
				ud.Obj = obj;
				ud.SetForm(metaForm);
				ud.ReadData(context);
				return true;
			}
			return false;
		}
	}
}
