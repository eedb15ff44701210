/*
 * Defines controls that render XML from request parameters and read posted values. Dictionaries
 * are such controls and also string-keyed row maps, filtered through Where; link dictionaries also
 * carry extra fields.
 */
using System.Collections.Generic;
using Belrenix.Common;
using System.Xml;
using System.Collections.Specialized;

namespace Belrenix.MetaData
{
    public interface IMetaControl
    {
        void RenderHTML(NameValueCollection param, XmlTextWriter writer, IContext context, MetaInputException error);
        bool ParsePostBack(NameValueCollection post, IContext context);
    }
    
    public interface IMetaDictionary : IMetaControl, IDictionary<string, MetaDictionaryRow>
    {
        string Name { get;}
        string ID { get;}
        IMetaDictionary Parent { get;}
        /// <summary>
        /// Returns a new, narrowed dictionary; DBMetaDictionary leaves the original unchanged.
        /// </summary>
        IMetaDictionary Where(MetaDicExpression expression, string val);
        string[] GetCodes();

    }
    /// <summary>
    /// The dictionaries a form carries, in file order.
    /// </summary>
    public interface IMetaDictionaryCollection : ICollection<IMetaDictionary>
    {
    }
    public interface IMetaLinkDictionary : IMetaDictionary
    {
        string[] AddField { get;}
    }
}
