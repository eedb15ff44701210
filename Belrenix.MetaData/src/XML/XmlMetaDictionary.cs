/*
 * Holds a named dictionary of MetaDictionaryRow entries keyed by code. It is loaded from and saved
 * to dic/term XML, and RenderHTML writes a page of it as XML. Rows live in one of two stores. One
 * is a list (_sourceLink), used while loading and kept whenever terms carry extra attributes. The
 * other is a keyed store (_source): an insertion-ordered dictionary after loading, or another
 * dictionary when one is wrapped. Where builds a read-only view that keeps only rows whose named
 * extra field equals a value, and every read member branches between list mode, keyed mode and
 * such a filtered view.
 */
using System;
using System.Xml;
using System.Collections.Specialized;
using System.Collections.Generic;
using Belrenix.Common;
using System.Globalization;

namespace Belrenix.MetaData.XML
{
    public class XmlMetaDictionary : IMetaLinkDictionary
    {
        /// <summary>
        /// Element names shared by Save and RenderHTML; the reading constructor looks for the same
        /// names.
        /// </summary>
        public const string dicElementName = "dic";
        const string termElementName = "term";

        private IMetaDictionary _parent;
        private string _name;
        private string _id;
        private string[] _addFields;

        /// <summary>
        /// Filter state of a view made by Where: the expression, the position of its DicField in
        /// _addFields (-1 when absent), and the value that field must equal.
        /// </summary>
        private MetaDicExpression _expr;
        private int _indexOfFilterField;
        private string _expressionVal;

        /// <summary>
        /// Set only for views built over another dictionary; for those, Add, Remove, Clear and the
        /// indexer setter change nothing.
        /// </summary>
        private bool _readOnly = false;

        /// <summary>
        /// Exactly one of these holds the rows: _sourceLink, a list that may contain duplicate
        /// keys, whenever it is non-null; otherwise _source. Every member checks _sourceLink first.
        /// </summary>
        private IDictionary<string, MetaDictionaryRow> _source;
        private List<MetaDictionaryRow> _sourceLink;

        /// <summary>
        /// Number of rows passing the filter, computed lazily; -1 means not yet counted.
        /// </summary>
        private int _cachedCount = -1;

        /// <summary>
        /// Loads from the reader's current dic element, or from the first dic below it; if none is
        /// found, the dictionary stays empty in list mode. Terms are first collected into
        /// _sourceLink, and which store is kept is decided after reading, by whether any term had
        /// extra attributes.
        /// </summary>
        public XmlMetaDictionary(XmlReader reader, ICollection<IMetaDictionary> collection)
        {
            _sourceLink = new List<MetaDictionaryRow>();

            if (reader.NodeType != XmlNodeType.Element || reader.Name != dicElementName)
            {
                if (!reader.ReadToDescendant(dicElementName))
                    return;
            }

            _name = reader.GetAttribute("name");
            var parent = reader.GetAttribute("parent");
            _id = reader.GetAttribute("id");

            // The parent is looked up by ID among the dictionaries already in collection, so it
            // has to be loaded first. A parent equal to this dictionary's own id, or one that is
            // not found, leaves _parent null, and the terms are then read with their own values.
            if (parent != null && parent != "" && parent != _id)
            {
                foreach (var item in collection)
                {
                    if (item.ID == parent)
                    {
                        _parent = item;
                        break;
                    }
                }
            }

            List<string> addFieldsList = new List<string>();

            if (reader.ReadToDescendant(termElementName))
            {
                do
                {
                    string id = reader.GetAttribute("id");
                    // move back link
                    if (_parent != null)
                    {
                        // With a parent, a term only names a code: the parent's row is reused, and
                        // codes the parent lacks are skipped.
                        if (_parent.ContainsKey(id))
                            Add(id, _parent[id]);
                    }
                    else
                    {
                        string val = "";
                        int count = reader.AttributeCount;

                        // Every attribute except "id" is an extra field, stored at the index of its
                        // name. Example: term id="5" reg="1" grp="2" gives addFields ["1","2"].
                        string[] addFields = null;

                        if (count > 1)
                            addFields = new string[count - 1];

                        int index = 0;
                        for (int i = 0; i < count; i++)
                        {
                            reader.MoveToAttribute(i);

                            var name = reader.Name;

                            if (name == "id")
                                continue;

                            var value = reader.Value;

                            if (!addFieldsList.Contains(name))
                                addFieldsList.Add(name);

                            // Positions follow first appearance across all terms, so a later term
                            // can need more slots than its own attribute count. Example: term 1
                            // has reg and grp, and term 2 only grp. Term 2 starts with one slot,
                            // grp sits at index 1, so the array grows to two and ends as [null,
                            // value].
                            index = addFieldsList.IndexOf(name);
                            if (index >= addFields.Length)
                                Array.Resize(ref addFields, index + 1);
                            addFields[index] = value;
                        }

                        // Value
                        reader.MoveToElement();
                        // Takes the last text node before the term's end tag as the value; a
                        // self-closing term keeps the empty string.
                        while (!reader.IsEmptyElement && reader.NodeType != XmlNodeType.EndElement)
                        {
                            if (reader.NodeType == XmlNodeType.Text)
                                val = reader.Value;

                            reader.Read();
                        }

                        var dicRow = new MetaDictionaryRow(id, val, addFields);
                        Add(dicRow.Key, dicRow);
                    }

                    while (!reader.EOF && reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) reader.Read();
                } while (reader.ReadToNextSibling(termElementName));

            }
            // Terms with extra fields keep list mode and return here, so duplicate codes stay as
            // separate rows. Without extra fields, the rows move into an insertion-ordered
            // dictionary, where a later row with a repeated code replaces the earlier one.
            if (addFieldsList.Count > 0)
            {
                _addFields = addFieldsList.ToArray();
                return;
            }
            _addFields = null;

            _source = new OrderedDictionary<string, MetaDictionaryRow>();

            // _sourceLink must be null before the loop, so that Add takes the dictionary path
            // instead of appending to the list again.
            var list = _sourceLink;
            _sourceLink = null;

            foreach (var item in list)
            {
                Add(item.Key, item);
            }
        }

        /// <summary>
        /// A read-only, unfiltered view over another dictionary.
        /// </summary>
        public XmlMetaDictionary(IMetaDictionary dictionary)
            : this(dictionary, null, null)
        {
        }

        /// <summary>
        /// Builds a read-only view over another dictionary. If the dictionary has no extra fields,
        /// or none is named like expression.DicField, the filter index stays -1 and FilterApply
        /// rejects every row.
        /// </summary>
        public XmlMetaDictionary(IMetaDictionary dictionary, MetaDicExpression expression, string expressionValue)
        {
            _id = dictionary.ID;
            _name = dictionary.Name;
            _parent = dictionary.Parent;
            // The wrapped dictionary becomes the keyed store and _sourceLink stays null. Reads
            // then go to it directly or, when there is an expression, through FilterApply.
            _source = dictionary;
            _readOnly = true;

            _expr = expression;
            var linkDictionary = dictionary as IMetaLinkDictionary;
            if (linkDictionary != null)
                _addFields = linkDictionary.AddField;
            else
                _addFields = null;
            _expressionVal = expressionValue;
            _indexOfFilterField = -1;

            if (_expr != null && _addFields != null)
            {
                int count = _addFields.Length;
                for (int i = 0; i < count; i++)
                {
                    if (_addFields[i] == _expr.DicField)
                    {
                        _indexOfFilterField = i;
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Writes the rows this object enumerates, so a filtered view saves only its matching rows.
        /// Extra fields become attributes named from _addFields. The text value is written only
        /// when there is no parent, because on load a child's terms take their rows from the
        /// parent.
        /// </summary>
        public void Save(XmlWriter writer)
        {
            writer.WriteStartElement(dicElementName);
            writer.WriteAttributeString("name", _name);
            writer.WriteAttributeString("id", _id);

            if (_parent != null)
                writer.WriteAttributeString("parent", _parent.ID);

            foreach (var term in this)
            {
                writer.WriteStartElement(termElementName);
                writer.WriteAttributeString("id", term.Key);

                if (_addFields != null)
                {
                    int count = _addFields.Length;

                    for (int i = 0; i < count; i++)
                    {
                        // A field the row has no value for is left out.
                        if (term.Value.AddFields == null || i >= term.Value.AddFields.Length || term.Value.AddFields[i] == null)
                            continue;
                        writer.WriteAttributeString(_addFields[i], term.Value.AddFields[i]);
                    }

                }

                if (_parent == null)
                    writer.WriteValue(term.Value.Value);

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        #region IMetaDictionary Members

        public string Name
        {
            get { return _name; }
        }

        public IMetaDictionary Parent
        {
            get { return _parent; }
        }

        public string ID
        {
            get { return _id; }
        }

        /// <summary>
        /// Each call returns a new read-only view over this dictionary that keeps the rows whose
        /// extra field named expression.DicField equals val.
        /// </summary>
        public IMetaDictionary Where(MetaDicExpression expression, string val)
        {
            return new XmlMetaDictionary(this, expression, val);
        }

        /// <summary>
        /// Codes come in enumeration order, after any filter.
        /// </summary>
        public string[] GetCodes()
        {
            List<string> codes = new List<string>();
            foreach (var key in this)
            {
                codes.Add(key.Key);
            }
            return codes.ToArray();
        }

        /// <summary>
        /// Reads paging and filters from param: a start that is missing or not an integer becomes
        /// 0, and a bad count becomes -1, meaning all rows. The paging attributes, including
        /// totalCount of rows passing the filters, are written only when count is 0 or more.
        /// </summary>
        public void RenderHTML(NameValueCollection param, XmlTextWriter writer, IContext context, MetaInputException error)
        {
            var selectedCode = param["current"];
            var startParam = param["start"];
            var countParam = param["count"];
            var codeFilter = param["codeFilter"];
            var textFilter = param["textFilter"];

            int start;
            if (!int.TryParse(startParam, NumberStyles.Integer, CultureInfo.InvariantCulture, out start))
                start = 0;

            int count;
            if (!int.TryParse(countParam, NumberStyles.Integer, CultureInfo.InvariantCulture, out count))
                count = -1;


            writer.WriteStartElement(dicElementName);
            writer.WriteAttributeString("name", _name);
            writer.WriteAttributeString("id", _id);
            if (!string.IsNullOrEmpty(codeFilter))
                writer.WriteAttributeString("codeFilter", codeFilter);
            if (!string.IsNullOrEmpty(textFilter))
                writer.WriteAttributeString("textFilter", textFilter);


            var terms = GetRange(start, count, codeFilter, textFilter);
            if (count >= 0)
            {
                writer.WriteAttributeString("start", start.ToString());
                writer.WriteAttributeString("count", count.ToString());
                writer.WriteAttributeString("totalCount", GetCount(codeFilter, textFilter).ToString());

            }


            foreach (var term in terms)
            {
                writer.WriteStartElement(termElementName);
                writer.WriteAttributeString("id", term.Key);
                // The row whose code equals param["current"] is marked with current="1".
                if (term.Key == selectedCode)
                    writer.WriteAttributeString("current", "1");
                writer.WriteValue(term.Value.Value);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Rows pass when there is no expression. With one, a row passes only if its extra field at
        /// the filter index exists and equals the expression value, so a missing field or a short
        /// array rejects it.
        /// </summary>
        private bool FilterApply(MetaDictionaryRow row)
        {
            if (_expr == null)
                return true;

            if (_indexOfFilterField < 0)
                return false;

            if (row.AddFields == null)
                return false;

            if (_indexOfFilterField >= row.AddFields.Length)
                return false;

            return row.AddFields[_indexOfFilterField] == _expressionVal;
        }

        /// <summary>
        /// Accepts every postback without reading it.
        /// </summary>
        public bool ParsePostBack(NameValueCollection post, IContext context)
        {
            return true;
        }
        #endregion

        #region IMetaLinkDictionary Members

        public string[] AddField
        {
            get { return _addFields; }
        }

        #endregion

        #region IDictionary<string,MetaDictionaryRow> Members

        /// <summary>
        /// Linear search for the first list row with this key; returns -1 outside list mode.
        /// </summary>
        private int IndexOfLink(string key)
        {
            if (_sourceLink != null)
            {
                return _sourceLink.FindIndex(row => row.Key == key);
            }

            return -1;
        }

        /// <summary>
        /// In list mode the row is appended under its own Key, whatever key is passed and even if
        /// that key already exists. In keyed mode an existing key is overwritten.
        /// </summary>
        public void Add(string key, MetaDictionaryRow value)
        {

            if (_readOnly) return;

            if (_sourceLink != null)
            {
                _sourceLink.Add(value);
                return;
            }

            if (_source.ContainsKey(key))
            {
                _source[key] = value;
                return;
            }

            _source.Add(key, value);
        }

        /// <summary>
        /// With a filter, membership is decided by walking the filtered rows, so a key whose row
        /// fails the filter is reported absent even though the wrapped dictionary holds it.
        /// </summary>
        public bool ContainsKey(string key)
        {
            if (_sourceLink != null)
                return IndexOfLink(key) >= 0;

            if (_expr == null)
                return _source.ContainsKey(key);

            foreach (var item in this)
            {
                if (item.Key == key)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Only an unfiltered keyed store exposes its keys; list mode and filtered views throw.
        /// </summary>
        public ICollection<string> Keys
        {
            get { 
                if (_sourceLink != null)
                    throw new Exception("The method or operation is not implemented.");

                if (_expr == null)
                    return _source.Keys;

                throw new Exception("The method or operation is not implemented.");

            }
        }

        public bool Remove(string key)
        {

            if (_readOnly)
                return false;

            // The list may hold several rows with one key, so each of them is removed; the result
            // is true if any was.
            if (_sourceLink != null)
            {
                var index = IndexOfLink(key);
                bool result = false;
                while (index >= 0)
                {
                    _sourceLink.RemoveAt(index);
                    result = true;
                    index = IndexOfLink(key);
                    
                }
                return result;
            }

            return _source.Remove(key);
        }

        /// <summary>
        /// Same lookup order as ContainsKey: the first list match, a direct lookup when unfiltered,
        /// otherwise a walk over the filtered rows.
        /// </summary>
        public bool TryGetValue(string key, out MetaDictionaryRow value)
        {
            if (_sourceLink != null)
            {
                var index = IndexOfLink(key);
                if (index >= 0)
                {
                    value = _sourceLink[index];
                    return true;
                }
                value = null;
                return false;
            }

            if (_expr == null)
                return _source.TryGetValue(key, out value);

            foreach (var item in this)
            {
                if (item.Key == key)
                {
                    value = item.Value;
                    return true;
                }

            }

            value = null;

            return false;

        }

        public ICollection<MetaDictionaryRow> Values
        {
            get {
                if (_sourceLink != null)
                    throw new Exception("The method or operation is not implemented.");

                if (_expr == null)
                    return _source.Values;

                throw new Exception("The method or operation is not implemented.");
            }
        }

        public MetaDictionaryRow this[string key]
        {
            get
            {
                if (_sourceLink != null)
                {
                    var index = IndexOfLink(key);
                    if (index >= 0)
                    {
                        return _sourceLink[index];
                    }
                    throw new KeyNotFoundException();
                }

                if (_expr == null)
                    return _source[key];

                foreach (var item in this)
                {
                    if (item.Key == key)
                        return item.Value;
                }

                throw new KeyNotFoundException();
            }
            set
            {
                if (_readOnly) return;

                // Replaces the first row with this key, or appends when there is none.
                if (_sourceLink != null)
                {
                    var index = IndexOfLink(key);
                    if (index >= 0)
                    {
                        _sourceLink[index] = value;
                    }
                    else
                    {
                        _sourceLink.Add(value);
                    }
                    return;
                }

                _source[key] = value;
            }
        }

        #endregion

        #region ICollection<KeyValuePair<string,MetaDictionaryRow>> Members

        public void Add(KeyValuePair<string, MetaDictionaryRow> item)
        {
            if (_readOnly) return;

            if (_sourceLink != null)
            {
                _sourceLink.Add(item.Value);
                return;
            }

            if (_source.ContainsKey(item.Key))
            {
                _source[item.Key] = item.Value;
                return;
            }
            _source.Add(item);
        }

        public void Clear()
        {
            if (_readOnly) return;

            if (_sourceLink != null)
            {
                _sourceLink.Clear();
                return;
            }
            _source.Clear();
        }

        /// <summary>
        /// List mode compares rows with MetaDictionaryRow.Equals, so an equal but distinct row
        /// counts as contained, and the pair's key is not checked.
        /// </summary>
        public bool Contains(KeyValuePair<string, MetaDictionaryRow> item)
        {
            if (_sourceLink != null)
            {
                return _sourceLink.Contains(item.Value);
            }

            var found = _source.Contains(item);
            if (!found || _expr == null)
                return found;

            // with filter

            return FilterApply(item.Value);
        }

        /// <summary>
        /// Filtered views and list mode are first copied out in enumeration order, so the array
        /// receives exactly the rows that enumeration returns.
        /// </summary>
        public void CopyTo(KeyValuePair<string, MetaDictionaryRow>[] array, int arrayIndex)
        {
            if (_expr == null && _sourceLink == null)
            {
                _source.CopyTo(array, arrayIndex);
                return;
            }

            List<KeyValuePair<string, MetaDictionaryRow>> lst = new List<KeyValuePair<string, MetaDictionaryRow>>();

            foreach (var item in this)
            {
                lst.Add(item);
            }

            lst.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get {
                if (_sourceLink != null)
                    return _sourceLink.Count;

                if (_expr == null)
                    return _source.Count;

                // The cache is refilled while it is 0 or less, so a view with no matching rows is
                // counted again on each call.
                if (_cachedCount <= 0)
                {
                    _cachedCount = 0;
                    foreach (KeyValuePair<string, MetaDictionaryRow> pair in this)
                    {
                        _cachedCount++;
                    }
                }

                return _cachedCount;
            }
        }

        public bool IsReadOnly
        {
            get { return _readOnly; }
        }

        public bool Remove(KeyValuePair<string, MetaDictionaryRow> item)
        {
            if (_readOnly) return false;

            if (_sourceLink != null)
            {
                return _sourceLink.Remove(item.Value);
            }

            return _source.Remove(item);
        }

        #endregion

        #region IEnumerable<KeyValuePair<string,MetaDictionaryRow>> Members

        /// <summary>
        /// Without text filters this is Count; with them, it counts the rows passing the expression
        /// and both text filters, ignoring paging.
        /// </summary>
        int GetCount(string codeFilter, string textFilter)
        {
            if (string.IsNullOrEmpty(codeFilter) && string.IsNullOrEmpty(textFilter))
                return Count;

            int matchCount = 0;

            foreach (var item in GetRange(0, -1, codeFilter, textFilter))
            {
                matchCount++;
            }

            return matchCount;
        }


        /// <summary>
        /// Yields up to count rows after skipping start matching rows; a negative count means no
        /// limit. The text filters are lowered once here, and LocalFilter compares them with
        /// lowered keys and values.
        /// </summary>
        IEnumerable<KeyValuePair<string, MetaDictionaryRow>> GetRange(int start, int count, string codeFilter, string textFilter)
        {

            IEnumerator<KeyValuePair<string, MetaDictionaryRow>> enumerator;

            // A view whose expression has a null Value yields nothing, whatever value was passed
            // to the constructor.
            if (_expr != null && _expr.Value == null)
                yield break;

            if (codeFilter != null)
                codeFilter = codeFilter.ToLower();

            if (textFilter != null)
                textFilter = textFilter.ToLower();


            if (start < 0)
                start = 0;

            bool filterExists = !string.IsNullOrEmpty(codeFilter) || !string.IsNullOrEmpty(textFilter);

            // Only the list mode without filters indexes the list directly; with filters it walks
            // the whole list, and in every other branch _source is enumerated.
            if (_sourceLink != null && !filterExists)
            {
                // Clamps the end to the list size. Example: with 6 rows, start 3 and count 5, 3 +
                // 5 exceeds 6, so count becomes 3, the end becomes 6, and rows 3 to 5 are yielded.
                // A start past the end gives an end equal to the size, and nothing is yielded.
                if (count < 0 || (count + start) > _sourceLink.Count)
                    count = _sourceLink.Count - start;
                count += start;

                int i = start;
                MetaDictionaryRow value;

                while (i < count)
                {
                    value = _sourceLink[i++];
                    yield return new KeyValuePair<string, MetaDictionaryRow>(value.Key, value);
                }
                yield break;
            }

            var orderedSource = _source as OrderedDictionary<string, MetaDictionaryRow>;
            // An unfiltered ordered dictionary is paged by position, with the same clamping.
            if (orderedSource != null && _expr == null && !filterExists)
            {
                if (count < 0 || (count + start) > _source.Count)
                    count = _source.Count - start;
                count += start;

                for (int i = start; i < count; i++)
                {
                    yield return orderedSource.GetItemAt(i);
                }
                yield break;
            }

            // The expression filter is applied first, then the text filters, and only then paging;
            // list rows come from this method's unpaged direct branch.
            using (enumerator = (_sourceLink != null ? GetRange(0, -1, null, null) : _source).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    if (!FilterApply(item.Value))
                    {
                        continue;
                    }

                    if (filterExists && !LocalFilter(item.Value, codeFilter, textFilter))
                    {
                        continue;
                    }

                    // start counts down only for rows that passed both filters, so paging applies
                    // to the filtered results. A count of 0 stops, and a negative count keeps
                    // going.
                    if (start-- > 0) { continue; }

                    if (count == 0) break;

                    if (count > 0)
                        count--;

                    yield return item;
                }
            }
        }

        /// <summary>
        /// Case-insensitive substring match: an empty filter matches every row, and when both
        /// filters are given, a row must match both.
        /// </summary>
        bool LocalFilter(MetaDictionaryRow row, string codeFilter, string textFilter)
        {
            bool keyMatches = true;
            if (!string.IsNullOrEmpty(codeFilter))
                keyMatches = row.Key.ToLower().Contains(codeFilter);

            bool textMatches = true;
            if (!string.IsNullOrEmpty(textFilter))
                textMatches = row.Value.ToLower().Contains(textFilter);

            return keyMatches && textMatches;
        }

        public IEnumerator<KeyValuePair<string, MetaDictionaryRow>> GetEnumerator()
        {
            return GetRange(0, -1, null, null).GetEnumerator();
        }


        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
