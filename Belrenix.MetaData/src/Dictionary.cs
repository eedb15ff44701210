/*
 * Renders the dictionary of a requested cell as HTML, looked up through the session's user form
 * with an optional reference value; post-backs are never handled.
 */
using System.Collections.Generic;
using Belrenix.Common;
using System.Xml;
using System.Collections.Specialized;
using System.Data.SqlClient;


namespace Belrenix.MetaData
{
	public class Dictionary : IMetaControl
	{
		public Dictionary()
		{
		}

		#region IMetaControl Members

		public void RenderHTML(NameValueCollection param, XmlTextWriter writer, IContext context, MetaInputException error)
		{
			string cell = param["cell"];
			string refValue = param["refvalue"];
			UserData ud = Core.GetUserData(context);

			DBXML.DBXmlSurrogateContext surrogateContext = null;

			IXmlContext xmlContext = context as IXmlContext;

			try
			{

				IContext realContext;

				// An XML context gets a surrogate context for the lookup and rendering, disposed
				// in the finally block even when either throws.
				if (xmlContext != null)
				{
					surrogateContext = new DBXML.DBXmlSurrogateContext(context);
					realContext = surrogateContext;
				}
				else
				{
					realContext = context;
				}

				IMetaDictionary dict = ud.Form.GetDictionary(realContext, cell, refValue);

				// A missing dictionary renders nothing.
				if (dict != null)
				{
					dict.RenderHTML(param, writer, realContext, error);
				}
			}
			finally
			{
				if (surrogateContext != null)
				{
					surrogateContext.Dispose();
					surrogateContext = null;
				}
			}
		}

		public bool ParsePostBack(NameValueCollection post, IContext context)
		{
			return false;
		}

		#endregion
	}
}
