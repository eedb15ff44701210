using Belrenix.Common.DB.API;

namespace Belrenix.MetaData.DB.API
{
	/// <summary>
	/// Storage APIs of the form metadata objects; each names its object type, so the environment
	/// finds the implementation for the connection's database.
	/// </summary>
	[API(typeof(DBForm))]
	public interface IDBFormAPI : IDBListAPI<DBForm>
	{
	}

	[API(typeof(DBSection))]
	public interface IDBSectionAPI : IDBListAPI<DBSection>
	{
	}

	[API(typeof(DBColumn))]
	public interface IDBColumnAPI : IDBListAPI<DBColumn>
	{
	}

	[API(typeof(DBRow))]
	public interface IDBRowAPI : IDBListAPI<DBRow>
	{
	}

	[API(typeof(DBCell))]
	public interface IDBCellAPI : IDBListAPI<DBCell>
	{
	}

	[API(typeof(DBControl))]
	public interface IDBControlAPI : IDBListAPI<DBControl>
	{
	}

	[API(typeof(DBTitleItem))]
	internal interface IDBTitleItemAPI : IDBListAPI<DBTitleItem>
	{
	}
}
