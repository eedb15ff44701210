using System;

namespace St.Controls.References
{
	/// <summary>
	/// Provides fucntionality for single object
	/// </summary>
	public sealed class RefItemSingle<T> : RefItem, IRefSingle<T>, IRefSingle where T : IComparable<T>
	{
		private readonly T _val;

		internal RefItemSingle(T val)
		{
			_val = val;
		}

		/// <summary>
		/// Gets ref value
		/// </summary>
		public T Value
		{
			get
			{
				return _val;
			}
		}

		/// <summary>
		/// See base class
		/// </summary>
		protected override String GetText()
		{
			return _val.ToString();
		}

		/// <summary>
		/// When overridden in a derived class, 
		/// determines whether the specified object
		/// is equal to the current object.
		/// </summary>
		/// <param name="obj">The object to compare with the current object. </param>
		/// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			if (object.ReferenceEquals(this, obj))
				return true;
			// Only a RefItemSingle with the same T can be equal; items with other T are never
			// equal even when they hold equal values.
			RefItemSingle<T> other = obj as RefItemSingle<T>;
			if (other != null)
			{
				return _val.Equals(other._val);
			}
			return false;
		}

		/// <summary>
		/// When overridden in a derived class, 
		/// returns the hash code for this instance.
		/// </summary>
		/// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// The hash is the base class hash, not one derived from the value.
			return base.GetHashCode();
		}

		/// <summary>
		/// See base class
		/// </summary>
		public override bool IsAccept(object value)
		{
			// Matching requires the value's runtime type to be exactly T, so a boxed int does not
			// match a long reference.
			if (!(value is T))
				return false;
			T item = (T)value;
			return _val.CompareTo(item) == 0;
		}

		object IRefSingle.Value
		{
			get
			{
				return Value;
			}
		}
	}
}
