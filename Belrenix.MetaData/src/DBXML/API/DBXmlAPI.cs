using Belrenix.Common.DB.API;

namespace Belrenix.MetaData.DBXML.API
{
	/// <summary>
	/// Storage APIs of the stored form and report descriptions.
	/// </summary>
	[API(typeof(DBXmlFormDescription))]
	public interface IDBXmlFormDescriptionAPI : IDBListAPI<DBXmlFormDescription>
	{
	}

	[API(typeof(DBXmlReportDescription))]
	public interface IDBXmlReportDescriptionAPI : IDBListAPI<DBXmlReportDescription>
	{
	}
}
