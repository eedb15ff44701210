/*
 * Supplies LINQ-style sequence helpers and invariant-culture number parsing on the project's own
 * Func delegates. Most helpers are iterators, so their work runs only when the result is
 * enumerated and again on each enumeration; GroupBy, ToArray, ToList, ToString and First work at
 * once. Cast, ToArray and ToList can hand back the source object itself when its type already
 * fits, so the caller then shares it. GroupBy and Join match keys by linear search with Equals,
 * keeping first-seen key order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Globalization;

namespace St.Controls.Processor.Tools
{
    internal static class Tool
    {
        /// <summary>
        /// Lazy fallback for Cast: each item is converted to R one at a time as the caller
        /// enumerates.
        /// </summary>
        private static IEnumerable<R> CastInternal<T, R>(IEnumerable<T> source) where T : R
        {
            foreach (T item in source)
            {
                yield return (R)item;
            }
        }

        /// <summary>
        /// Maps each item with converter lazily; a null source throws only once enumeration starts.
        /// </summary>
        public static IEnumerable<R> Convert<T, R>(this IEnumerable<T> source, Func<T, R> converter)
        {
            foreach (T item in source)
            {
                yield return converter(item);
            }
        }

        /// <summary>
        /// A source that already is an IEnumerable&lt;R&gt; comes back as the same object, not a
        /// copy, so later changes to it show through; otherwise items are converted lazily.
        /// </summary>
        public static IEnumerable<R> Cast<T, R>(IEnumerable<T> source) where T : R
        {
            IEnumerable<R> result = source as IEnumerable<R>;
            if (result != null)
            {
                return result;
            }

            return CastInternal<T, R>(source);
        }

        /// <summary>
        /// An array source is returned itself, so writing to the result changes the source. A List
        /// is copied with its own ToArray, any other ICollection through CopyTo into an array of
        /// its Count, and anything else is first buffered into a new List; a three-item HashSet,
        /// for example, becomes a three-element array through CopyTo.
        /// </summary>
        public static R[] ToArray<R>(this IEnumerable<R> source)
        {
            R[] array = source as R[];
            if (array != null)
            {
                return array;
            }
            List<R> list = source as List<R>;
            if (list == null)
            {
                ICollection<R> collection = source as ICollection<R>;
                if (collection != null)
                {
                    R[] copy = new R[collection.Count];
                    collection.CopyTo(copy, 0);
                    return copy;
                }
                list = new List<R>(source);
            }

            return list.ToArray();
        }

        public static string ToString<T>(this IEnumerable<T> source, string separator)
        {
            return ToString(source, separator, null);
        }

        public static string ToString<T>(this IEnumerable<T> source, string separator, Func<T, string> converter)
        {
            // Without a converter each item's own ToString is used, so a null item throws during
            // the loop.
            IEnumerable<string> stringSource = converter == null ? Convert(source, delegate(T c) { return c.ToString(); }) : Convert(source, converter);

            StringBuilder builder = new StringBuilder();
            // The separator goes before every item but the first, so a, b, c with ", " give "a, b,
            // c", and an empty source gives an empty string.
            bool isAppended = false;
            foreach (string item in stringSource)
            {
                if (isAppended)
                {
                    builder.Append(separator);
                }
                builder.Append(item);
                isAppended = true;
            }

            return builder.ToString();
        }

        /// <summary>
        /// Returns the first element of a sequence.
        /// </summary>
        /// <typeparam name="T">Type of collection.</typeparam>
        /// <param name="source">Collection to search.</param>
        /// <returns>First element.</returns>
        public static T First<T>(IEnumerable<T> source)
        {
            // An IList is read by index with no enumerator; an empty list skips the else branch
            // and reaches the exception.
            IList<T> list = source as IList<T>;
            if (list != null)
            {
                if (list.Count > 0)
                {
                    return list[0];
                }
            }
            else
            {
                using (IEnumerator<T> enumerator = source.GetEnumerator())
                {
                    if (enumerator.MoveNext())
                    {
                        return enumerator.Current;
                    }
                }
            }
            // Thrown for any empty source, whatever its element type.
            throw new InvalidOperationException("No sections found");
        }

        /// <summary>
        /// A List source is returned itself, so adding to the result changes the caller's list; any
        /// other sequence is copied.
        /// </summary>
        public static List<T> ToList<T>(IEnumerable<T> source)
        {
            List<T> list = source as List<T>;
            if (list != null)
            {
                return list;
            }
            return new List<T>(source);
        }

        public static IEnumerable<T> Where<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            foreach (T item in source)
            {
                if (predicate(item))
                {
                    yield return item;
                }
            }
        }

        public static IEnumerable<TResult> Select<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> selector)
        {
            foreach (TSource item in source)
            {
                yield return selector(item);
            }
        }

        /// <summary>
        /// The action runs only while the result is enumerated, once per item per enumeration; if
        /// the result is never enumerated, the action never runs.
        /// </summary>
        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
                yield return item;
            }
        }

        /// <summary>
        /// Groups eagerly in first-seen key order; each key is found by a linear FindIndex using
        /// the stored key's Equals, so n items with k keys cost about n times k comparisons. Keys
        /// 2, 1, 2 give group 2 with two items, then group 1.
        /// </summary>
        public static IEnumerable<IGrouping<TKey, TSource>> GroupBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            List<IGrouping<TKey, TSource>> items = new List<IGrouping<TKey, TSource>>();
            
            foreach (TSource sourceItem in source)
            {
                TKey key = keySelector(sourceItem);
                Grouping<TKey, TSource> item;
                
                int index = items.FindIndex(delegate(IGrouping<TKey, TSource> c) { return c.Key.Equals(key); });
                if (index >= 0)
                {
                    // The cast holds because only Grouping instances are ever added to items.
                    item = (Grouping<TKey, TSource>)items[index];
                    item.Add(sourceItem);
                }
                else
                {
                    items.Add(new Grouping<TKey, TSource>(key, sourceItem));
                }
            }
            return items;
        }

        /// <summary>
        /// A key with its elements in arrival order; Equals and GetHashCode use only the key, not
        /// the elements.
        /// </summary>
        private class Grouping<TKey, TElement> : IGrouping<TKey, TElement>
        {
            private readonly TKey _key;
            private readonly List<TElement> _list = new List<TElement>();

            public Grouping(TKey key, TElement item)
            {
                _key = key;
                Add(item);
            }

            public void Add(TElement item)
            {
                _list.Add(item);
            }

            public TKey Key
            {
                get { return _key; }
            }

            public IEnumerator<TElement> GetEnumerator()
            {
                return _list.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public override bool Equals(object obj)
            {
                Grouping<TKey, TElement> grouping = obj as Grouping<TKey, TElement>;
                if (grouping != null)
                {
                    return _key.Equals(grouping._key);
                }
                else
                {
                    return false;
                }
            }

            public override int GetHashCode()
            {
                return _key.GetHashCode();
            }
        }


        /// <summary>
        /// The cast selects the sequence-of-sequences overload; without it this call would resolve
        /// to itself again.
        /// </summary>
        public static IEnumerable<T> Union<T>(params IEnumerable<T>[] source)
        {
            return Union((IEnumerable<IEnumerable<T>>)source);
        }

        /// <summary>
        /// Concatenates lazily in argument order and keeps duplicates, so {1, 2} and {2} give 1, 2,
        /// 2.
        /// </summary>
        public static IEnumerable<T> Union<T>(IEnumerable<IEnumerable<T>> source)
        {
            foreach (IEnumerable<T> items in source)
            {
                foreach (T item in items)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Inner join: on the first enumeration the inner sequence is grouped by key once, then
        /// each outer item yields one result per inner item with an equal key, in outer then inner
        /// order, and unmatched outer items yield nothing. Outer keys 1, 2 with inner keys 1, 1
        /// give two results, both for outer 1.
        /// </summary>
        public static IEnumerable<TResult> Join<TOuter, TInner, TKey, TResult>(this IEnumerable<TOuter> outer, IEnumerable<TInner> inner, Func<TOuter, TKey> outerKeySelector, Func<TInner, TKey> innerKeySelector, Func<TOuter, TInner, TResult> resultSelector)
        {

            List<IGrouping<TKey, TInner>> items = ToList(GroupBy(inner, innerKeySelector));
            foreach (TOuter outerItem in outer)
            {
                TKey key = outerKeySelector(outerItem);
                int innerItemsIndex = items.FindIndex(delegate(IGrouping<TKey, TInner> c) { return c.Key.Equals(key); });
                if (innerItemsIndex >= 0)
                {
                    foreach (TInner innerItem in items[innerItemsIndex])
                    {
                        yield return resultSelector(outerItem, innerItem);
                    }
                }

            }
        }

        /// <summary>
        /// Invariant culture makes parsing the same on every machine; non-numeric text throws
        /// FormatException and out-of-range text OverflowException.
        /// </summary>
        public static long ParseLong(string longNumber)
        {
            return long.Parse(longNumber, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// With invariant culture "1.5" always reads as one and a half, whatever the machine's
        /// locale.
        /// </summary>
        public static double ParseDouble(string doubleNumber)
        {
            return double.Parse(doubleNumber, CultureInfo.InvariantCulture);
        }
    }
}
