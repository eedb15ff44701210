/*
 * Keeps the list of available form descriptions, renders it as a selectable list and stores the
 * user's choice. MetaFormCollection.Init picks a storage by environment level. At the Server level
 * every form is loaded once into an ordered, key-addressed cache. At other levels each query
 * builds a fresh IFormCollection through the factory and scans it. Keys are each form's FormCode
 * as text. RenderHTML writes the accessible forms sorted by name, and ParsePostBack checks the
 * posted selform key and hands the chosen MetaForm to the user data.
 */
using Belrenix.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;
using Belrenix.MetaData;

namespace Belrenix.MetaData
{
    /// <summary>
    /// Помощник для подсоздания внутреннего объекта c хранение с кэшированием форм.
    /// </summary>
    internal class InternalMetaFormCachedCollection : OrderedDictionary<string, IFormDescription>, IMetaFormStorage
    {
        #region IMetaFormStorage Members

        public IFormDescription GetForm(string key, IContext context)
        {
            return this[key];
        }

        public bool ContainsKey(string key, IContext context)
        {
            return ContainsKey(key);
        }

        public IEnumerable<IFormDescription> GetCollection(IContext context)
        {
            return Values;
        }

        public int GetCount(IContext context)
        {
            return Count;
        }

        /// <summary>
        /// Position i follows insertion order: first the order in which Init enumerated the forms,
        /// then any forms RefreshCache appended.
        /// </summary>
        public IFormDescription GetIndexValue(int i, IContext context)
        {
            return GetItemAt(i).Value;
        }

        public string GetIndexKey(int i, IContext context)
        {
            return GetItemAt(i).Key;
        }

        #endregion
    }

    /// <summary>
    /// Помощник для подсоздания внутреннего объекта c хранение без кэширования форм.
    /// </summary>
    internal class InternalMetaFormNotCachedCollection : IMetaFormStorage
    {
        #region IMetaFormStorage Members

        /// <summary>
        /// Every member here creates a new IFormCollection through the factory and scans it
        /// linearly, matching on FormCode.ToString(). Nothing is kept between calls, and null is
        /// returned when no form matches.
        /// </summary>
        public IFormDescription GetForm(string key, IContext context)
        {
            IFormCollection collection = context.Environment.Factory.Create<IFormCollection>(context);
            foreach (IFormDescription form in collection)
            {
                if (form.FormCode.ToString() == key)
                {
                    return form;
                }
            }
            return null;
        }

        public bool ContainsKey(string key, IContext context)
        {
            IFormCollection collection = context.Environment.Factory.Create<IFormCollection>(context);
            foreach (IFormDescription form in collection)
            {
                if (form.FormCode.ToString() == key)
                {
                    return true;
                }
            }
            return false;
        }

        public IEnumerable<IFormDescription> GetCollection(IContext context)
        {
            return context.Environment.Factory.Create<IFormCollection>(context);
        }

        public int GetCount(IContext context)
        {
            IFormCollection collection = context.Environment.Factory.Create<IFormCollection>(context);
            return collection.Count;
        }

        public IFormDescription GetIndexValue(int i, IContext context)
        {
            IFormCollection collection = context.Environment.Factory.Create<IFormCollection>(context);
            // Position is the enumeration order of the freshly created collection. An index past
            // its end, or a negative one, never matches j and yields null.
            int j = 0;
            foreach (IFormDescription form in collection)
            {
                if (j == i) return form;
                j++;
            }
            return null;
        }

        public string GetIndexKey(int i, IContext context)
        {
            // Gives null when the index has no form. Otherwise the key is the form code as text,
            // the same form GetForm and ContainsKey compare against.
            IFormDescription form = GetIndexValue(i, context);
            if (form != null)
            {
                return form.FormCode.ToString();
            }
            return null;
        }

        #endregion
    }
    /// <summary>
    /// Коллекция доступных метаформ.
    /// </summary>
    public class MetaFormCollection : IMetaControl
    {
        /// <summary>
        /// Объект для синхронизаци.
        /// </summary>
        private object _syncRoot = new object();

        /// <summary>
        /// Объект с данными коллекции.
        /// </summary>
        private volatile IMetaFormStorage _internalCollection;

        /// <summary>
        /// Captured by Init; only the Server level selects the cached storage.
        /// </summary>
        private SSOLevel _level;

        /// <summary>
        /// Объект с данными коллекции инициализирован.
        /// </summary>
        private volatile bool _init = false;


        /// <summary>
        /// Объект с данными коллекции инициализирован.
        /// </summary>
        public bool IsInit
        {
            get { return _init; }
        }


        /// <summary>
        /// Получить описание конкретной формы.
        /// </summary>
        /// <param name="kod">Код формы.</param>
        /// <returns>Описание формы.</returns>
        public IFormDescription GetForm(string kod, IContext context)
        {
            // Init must run first. Until then _internalCollection is null and this call throws
            // NullReferenceException. ContainsKey, GetCount, GetMaxDate and ParsePostBack share
            // this requirement.
            return _internalCollection.GetForm(kod, context);
        }


        /// <summary>
        /// Инициализация объекта
        /// </summary>
        /// <param name="context">Контекст</param>
        public void Init(IContext context)
        {
            // The unlocked test skips the lock once setup is done. The second test inside the lock
            // stops a thread that was waiting from rebuilding the storage.
            if (!_init)
            {
                lock (_syncRoot)
                {
                    if (!_init)
                    {
                        _level = context.Environment.Level;
                        if (_level == SSOLevel.Server)
                        {
                            InternalMetaFormCachedCollection c = new InternalMetaFormCachedCollection();
                            _internalCollection = c;
                            IFormCollection collection = context.Environment.Factory.Create<IFormCollection>(context);
                            foreach (IFormDescription item in collection)
                            {
                                // A form with code 42 is stored under "42" and is found by
                                // GetForm("42").
                                c.Add(item.FormCode.ToString(), item);
                            }
                        }
                        else
                        {
                            _internalCollection = new InternalMetaFormNotCachedCollection();
                        }
                        // _init is set last, so callers testing IsInit see true only once the
                        // storage is chosen and, at the Server level, filled.
                        _init = true;
                    }
                }
            }
        }

        public bool ContainsKey(string key, IContext context)
        {
            return _internalCollection.ContainsKey(key, context);
        }



        /// <summary>
        /// Возвращает дату последнего документа
        /// </summary>
        /// <returns>Дата последнего документа</returns>
        public DateTime GetMaxDate(IContext context)
        {
            // Starts at DateTime.MinValue, which is also the result when there are no forms.
            // Otherwise the latest Date wins: dates D1 < D3 < D2 give D2.
            DateTime retDate = DateTime.MinValue;
            DateTime DTo;
            foreach (IFormDescription form in _internalCollection.GetCollection(context))
            {

                DTo = form.Date;

                if (DTo > retDate)
                {
                    retDate = DTo;
                }
            }
            return retDate;
        }

        /// <summary>
        /// Возвращает количество форм
        /// </summary>
        /// <returns>Количество форм</returns>
        public int GetCount(IContext context)
        {
            return _internalCollection.GetCount(context);
        }

        /// <summary>
        /// Обновление объекта кэширования форм
        /// </summary>
        public void RefreshCache(IContext context)
        {
            // Does nothing before Init, or when the storage is the non-cached kind, since only the
            // Server-level cache is refreshed.
            if (_init)
            {
                InternalMetaFormCachedCollection c = _internalCollection as InternalMetaFormCachedCollection;
                if (c != null)
                {
                    IFormCollection collection = context.Environment.Factory.Create<IFormCollection>(context);
                    // The newest Date already in the cache is passed to the new collection as
                    // DateFrom. Nothing is replaced when that collection reports no forms.
                    collection.DateFrom = GetMaxDate(context);
                    if (collection.Count > 0)
                    {
                        lock (_syncRoot)
                        {
                            // Readers take no lock, so the forms are added to a copy, which replaces
                            // the stored collection only when complete.
                            c = new InternalMetaFormCachedCollection();
                            // The copy starts from the stored collection as read inside the lock,
                            // not from the c taken earlier, so entries published by another
                            // refresh are kept. Existing entries keep their order and new ones
                            // follow them.
                            foreach (KeyValuePair<string, IFormDescription> item in (InternalMetaFormCachedCollection)_internalCollection)
                                c.Add(item.Key, item.Value);
                            foreach (IFormDescription item in collection)
                            {
                                c.Add(item.FormCode.ToString(), item);
                            }
                            // _internalCollection is volatile, so readers see the completed copy
                            // through a single reference change.
                            _internalCollection = c;
                        }
                    }
                }
            }
        }

        #region IMetaControl Members

        /// <summary>
        /// Отправить информацию о выбранной форме.
        /// </summary>
        /// <param name="param">Параметры HTTP-запроса клиента.</param>
        /// <param name="writer">Объект для отправки информации клиенту.</param>
        /// <param name="context">Контекст, где создавалась метаформа, для которой отправляется сообщение.</param>
        /// <param name="error">Внутрення ошибка.</param>
        public void RenderHTML(NameValueCollection param, XmlTextWriter writer, IContext context, MetaInputException error)
        {
            // Initializes on demand, so the list can render even when Init has not been called.
            if (!_init) Init(context);

            int count = _internalCollection.GetCount(context);
            // Отображаем только те формы к которым может быть у клиента есть доступ
            IFormChecker formChecker = context.Session["FormChecker"] as IFormChecker;

            List<KeyValuePair<String, IFormDescription>> sortedForms = new List<KeyValuePair<String, IFormDescription>>();
            for (int i = 0; i < count; i++)
            {
                IFormDescription item = _internalCollection.GetIndexValue(i, context);
                // In non-cached mode each of these two calls builds and scans its own new
                // collection, so the value and the key come from separate scans.
                string itemKey = _internalCollection.GetIndexKey(i, context);
                bool accessible;
                // Without a FormChecker in the session, every form is listed.
                if (formChecker != null)
                {
                    accessible = formChecker.CheckForm(item.FormCode);
                }
                else
                {
                    accessible = true;
                }
                if (accessible)
                {
                    sortedForms.Add(new KeyValuePair<string, IFormDescription>(itemKey, item));
                }
            }

            // Sorts by trimmed name, ignoring case under the invariant culture: " beta" and
            // "Alpha" come out as Alpha, then beta. The storage's own key order is not kept.
            sortedForms.Sort(delegate(KeyValuePair<string, IFormDescription> x, KeyValuePair<string, IFormDescription> y)
            {
                return String.Compare(x.Value.Name.Trim(), y.Value.Name.Trim(), StringComparison.InvariantCultureIgnoreCase);
            });

            // Writes a list element with one radio item per form. The value is the key and the
            // title is the name. current="1" marks the item whose key equals the posted selform.
            writer.WriteStartElement("list");
            for (int i = 0; i < sortedForms.Count; i++)
            {
                KeyValuePair<string, IFormDescription> item = sortedForms[i];
                writer.WriteStartElement("item");
                writer.WriteAttributeString("type", "radio");
                writer.WriteAttributeString("name", "selform");
                writer.WriteAttributeString("value", item.Key);
                writer.WriteAttributeString("title", item.Value.Name);
                if (param["selform"] == item.Key)
                {
                    writer.WriteAttributeString("current", "1");
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Обработать данные, отправленные с клиента.
        /// </summary>
        /// <param name="post">Параметры HTTP-запроса клиента.</param>
        /// <param name="context">Контекст, где создавалась метаформа, которая генерирует сообщение.</param>
        /// <returns>Возвращает, были ли отправлены какие-либо данные с клиента.</returns>
        public bool ParsePostBack(NameValueCollection post, IContext context)
        {
            // A missing or empty key, or one not in the storage, returns false and stores nothing.
            // Unlike RenderHTML, this method does not call Init.
            string key = post["selform"];
            if (key == null || key == "") return false;

            if (!_internalCollection.ContainsKey(key, context)) return false;

            // Reading Form may parse the stored content, as DBXmlFormDescription does on first
            // use. Access is checked against the form's Kod before anything is stored for the
            // user.
            MetaForm form = _internalCollection.GetForm(key, context).Form;

            IFormChecker formChecker = context.Session["FormChecker"] as IFormChecker;
            if (formChecker != null && !formChecker.CheckForm(form.Kod)) return false;

            UserData userData = Core.GetUserData(context, false);
            // With no user data the choice is not stored, yet the method still returns true
            // because a valid, accessible form was posted. The s_mes dictionary is requested
            // before the form is handed over.
            if (userData != null)
            {
                form.GetDictionary(context, "s_mes");
                userData.SetForm(form);
            }
            return true;
        }
        #endregion
    }
}
