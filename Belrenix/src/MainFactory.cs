/*
 * Builds XML-backed form collections and report storages from a context; the report storage needs
 * an IXmlContext, while the form collection takes any context.
 */
using System;

using Belrenix.Common;
using Belrenix.MetaData;

using Belrenix.Applications.Environment.XML;
using Belrenix.MetaData.XML;

public class MainFactory : AbstractFactory, 
    IFactoryMethod<IFormCollection>,
    IFactoryMethod<IReportStorage>
{
    public MainFactory()
    {
    }

    /// <summary>
    /// Implemented explicitly, so this overload is reached only through
    /// IFactoryMethod&lt;IFormCollection&gt;, leaving the public Create for report storage.
    /// </summary>
    IFormCollection IFactoryMethod<IFormCollection>.Create(IContext context)
    {
        return new XmlFormCollection(context);
    }

    public IReportStorage Create(IContext context)
    {
        IXmlContext xcontext = context as IXmlContext;

        if (xcontext != null)
        {
            return new XmlReportStorage(xcontext);
        }
        // Only an IXmlContext can back the XML report storage; any other context throws.
        throw new Exception("Must be IXmlContext");
    }
}
