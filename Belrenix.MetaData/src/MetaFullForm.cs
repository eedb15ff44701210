/*
 * Renders a whole form as one read-only MetaControl element. It loads the user data if needed,
 * writes the title when the data has a footer, then lets each section render itself. Post-back
 * parsing does nothing.
 */
using System.Collections.Specialized;
using System.Xml;
using System.Xml.XPath;
using Belrenix.Common;

namespace Belrenix.MetaData
{
    public class MetaFullForm : IMetaControl
    {
        private MetaForm _form;

        public MetaFullForm (MetaForm form) {
            _form = form;
        }

        

        public void RenderHTML(NameValueCollection param, XmlTextWriter writer, IContext context, MetaInputException error)
        {
            if (param["isPrevious"] != null)
            {
                // Set before GetUserData and the section rendering run, so both receive a context
                // that already carries prevPeriod.
                context["prevPeriod"] = param["isPrevious"];
            }
            
            UserData data = Core.GetUserData(context);
            
            if (data.NeedRead )
                data.ReadData(context);

            writer.WriteStartElement("MetaControl");

            writer.WriteAttributeString("readonly","1");

            if (data.Footer != null)
                _form.Title.RenderHTML(param, writer, context, null);

            foreach (IMetaControl section in _form.Sections)
                section.RenderHTML(param, writer, context, error);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Always returns false, because the read-only view takes no input.
        /// </summary>
        public bool ParsePostBack(NameValueCollection post, IContext context)
        {
            return false;
        }
    }
}
