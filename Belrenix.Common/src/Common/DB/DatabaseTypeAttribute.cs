using System;

namespace Belrenix.Common.DB
{
    /// <summary>
    /// DatabaseTypeAttribute is used to bind sql api class to
    /// a character of database, for example if you want to support
    /// MSSQL and Oracle, you should write two classes:
    /// [DatabaseTypeAttribute(DatabaseType.MSSQL), RegisterInterface(typeof(FooAPI))]
    /// class MSSQLFooAPI: ...
    /// [DatabaseTypeAttribute(DatabaseType.Oracle), RegisterInterface(typeof(FooAPI))]
    /// class OracleFooAPI: ...
    /// The proper class is loading automatic, depend on DatabaseConfiguration info. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DatabaseTypeAttribute : Attribute
    {
        /// <summary>
        /// Matched against the db attribute of the class section in the query XML when a helper
        /// loads its section.
        /// </summary>
        DatabaseType _type;

        public DatabaseTypeAttribute(DatabaseType type)
        {
            _type = type;
        }

        public DatabaseType Type { get { return _type; } }
    }
}
