/*
 * Marks fields with DBBindAttribute and enumerates, for a given type, the instance fields of any
 * visibility that carry it, as FieldInfo objects. The enumeration runs lazily and repeats the
 * reflection scan on every GetEnumerator call, so nothing is kept between passes.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Belrenix.Common.DB
{
    [AttributeUsage(AttributeTargets.Field)]
	public class DBBindAttribute : Attribute
	{
        public DBBindAttribute() {}
	}

	/// <summary>
	/// Summary description for BindFieldCollection.
	/// </summary>
	public class BindFieldCollection : IEnumerable
	{
		Type _type;

		public BindFieldCollection(Type type)
		{
			_type = type;
		}

		public IEnumerator GetEnumerator()
		{
			FieldInfo[] fieldInfos = _type.GetFields(
                BindingFlags.Public|BindingFlags.NonPublic|
                BindingFlags.Instance);
			int length = fieldInfos.Length;
			
			for (int i = 0; i < length; i++)
			{
				FieldInfo fieldInfo = fieldInfos[i];
				
				if (Attribute.IsDefined(fieldInfo, typeof(DBBindAttribute)))
					yield return fieldInfo;
			}
		}
	}
}
