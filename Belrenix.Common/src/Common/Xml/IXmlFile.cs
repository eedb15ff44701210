using System;
using System.Collections.Generic;
using System.Xml;

namespace Belrenix.Common.Xml
{
    /// <summary>
    /// An XML file known by its root element's attributes.
    /// </summary>
    public interface IXmlFile
    {
        string Name { get; }
        IDictionary<string, string> Attributes { get; }
        DateTime Date { get; }
        XmlReader Reader { get; }
    }
}
