using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Xml;
using Belrenix.Common;

namespace Belrenix.MetaData
{
    /// <summary>
    /// Read-only view of one error entry that steps through its messages; Message and Info reflect
    /// the current message only, and enumeration hands back this same object after each step.
    /// </summary>
    public class MetaInputDetailInfo
    {
        private MetaInputException.CellError _error;
        private IEnumerator<MetaInputException.CellErrorMessage> _enumerator;

        internal MetaInputDetailInfo(MetaInputException.CellError error)
        {
            _error = error;
            _enumerator = error.GetEnumerator();
        }
        /// <summary>
        /// Является ли сообщение об ошибке детализированным.
        /// </summary>
        public bool IsDetailed
        {
            get
            {
                // Errors filed under the (-1, -1, -1, -1) address are general and not tied to a
                // cell.
                return !_error.Cell.Equals(MetaInputException.nullAddress);
            }
        }
        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        public string Message
        {
            get { return _enumerator.Current.Message; }
        }
        public string[][][] Info { get { return _enumerator.Current.Info; } }
        /// <summary>
        /// Код раздела.
        /// </summary>
        public string Section
        {
            get { return _error.Cell.Section; }
        }

        /// <summary>
        /// Код строки.
        /// </summary>
        public string Row
        {
            get { return _error.Cell.Row; }
        }

        /// <summary>
        /// Код графы.
        /// </summary>
        public string Column
        {
            get { return _error.Cell.Column; }
        }

        /// <summary>
        /// Для графы указывающий, из какого столбца на печатной странцие взята данная ячейка;
        /// для строки - из какого столбца/строки на печатной странцие взята данная ячейка.
        /// </summary>
        /// <remarks>
        /// 0 - для указания, что значения такого порядка нет
        /// </remarks>
        public int Index
        {
            get { return _error.Cell.Index; }
        }

        /// <summary>
        /// Переключает сообщение если в ошибке есть несколько сообщений
        /// </summary>
        /// <returns>
        /// Возвращает false, если сообщений больше нет
        /// </returns>
        internal bool MoveNext()
        {
            // Must return true at least once before Message or Info can be read.
            return _enumerator.MoveNext();
        }
    }

    /// <summary>
    /// Исключительная ситуация, связанная с неправильным постедаваемыми данными для метаформ.
    /// </summary>
    public sealed class MetaInputException : Exception, IMetaControl, IEnumerable<MetaInputDetailInfo>
    {
        #region IMetaControl Members

        private NameValueCollection m_post;

        /// <summary>
        /// Данные пользователя, введенные пользователем, при которых произошла данная ошибка.
        /// </summary>
        /// <remarks>
        /// Устанавливается методом ParsePost.
        /// </remarks>
        public NameValueCollection Post
        {
            get { return m_post; }
        }

        #endregion

        /// <summary>
        /// Информация об ошибках по ячейкам.
        /// </summary>
        /// <remarks>
        /// Если ладрес ячейки = (-1, -1, -1, -1), то инфрмация об ошибке и ее расположении неизвестно.
        /// </remarks>
        private Dictionary<CellAddress, CellError> errorCell = new Dictionary<CellAddress, CellError>();

        /// <param name="post">Данные пользователя, введенные пользователем, при которых произошла данная ошибка.</param>
        public MetaInputException(NameValueCollection post)
        {
            m_post = post;
            errorCell.Add(nullAddress, new CellError(nullAddress));
        }

        /// <param name="post">Данные пользователя, введенные пользователем, при которых произошла данная ошибка.</param>
        /// <param name="message">Описание ошибки.</param>
        public MetaInputException(NameValueCollection post, string message)
            : this(post)
        {
            // The general message goes into the nullAddress entry and is later read back as
            // Message.
            errorCell[nullAddress].Add(message);
        }

        /// <param name="post">Данные пользователя, введенные пользователем, при которых произошла данная ошибка.</param>
        /// <param name="message">Описание ошибки.</param>
        /// <param name="error">Является ли сообщение об ошибке ошибкой.</param>
        public MetaInputException(NameValueCollection post, string message, bool error)
            : this(post, message)
        {
            // When error is false this exception carries only a message and IsError stays false.
            bError = error;
        }

        /// <summary>
        /// Устанавливает информацию об ошибке, которая не связана с ячейкой
        /// </summary>
        public void AddMessage(string message, string[][][] info)
        {
            // Messages and info that have no cell set the error flag, the same as a cell error
            // does.
            errorCell[nullAddress].Add(message, info);
            bError = true;
        }

        /// <summary>
        /// Сообщениe об ошибке.
        /// </summary>
        public override string Message
        {
            get
            {
                return errorCell[nullAddress].Message;
            }
        }

        /// <summary>
        /// Признак наличия ошибки: true - ошибка есть.
        /// </summary>
        private bool bError;
        public bool IsError { get { return bError; } }

        /// <summary>
        /// Устанавливает для данной ошибки информацию об ошибке по определенной ячейке.
        /// </summary>
        /// <param name="section">Код раздела.</param>
        /// <param name="row">Код строки.</param>
        /// <param name="column">Код графы.</param>
        /// <param name="message">Информация об ошибке.</param>
        public void AddError(string section, string row, string column, string message)
        {
            // Index 0 means the cell has no position on the printed page, so it is a different key
            // from any address with a nonzero index.
            AddError(section, row, column, 0, message);
        }

        /// <summary>
        /// Признак ошибки, связанной с логикой заполнения.
        /// </summary>
        /// <remarks>
        /// Такие ошибки выдаются как предупреждния для пользователя.
        /// Они возникают, например, в ситуации, когда начислена ренисия и есть дни по больничному
        /// </remarks>
        private bool bLogicError;
        public bool IsLogicError { get { return bLogicError; } internal set { bLogicError= value; } }

        /// <summary>
        /// Устанавливает для данной ошибки информацию об ошибке по определенной ячейке.
        /// </summary>
        /// <param name="section">Код раздела.</param>
        /// <param name="row">Код строки.</param>
        /// <param name="column">Код графы.</param>
        /// <param name="index">Индекс графы (строки) на печатной форме.</param>
        /// <param name="message">Информация об ошибке.</param>
        public void AddError(string section, string row, string column, int index, string message)
        {
            CellAddress addr = new CellAddress(section, row, column, index);
            CellError err;
            // Repeated errors for one address are merged into one entry; a message text already
            // present is ignored.
            if (errorCell.TryGetValue(addr, out err))
            {
                err.Add(message);
            }
            else
            {
                errorCell.Add(addr, new CellError(addr, message));
            }
            bError = true;
        }

        public bool CheckCell(string section, string row, string column, out string message)
        {
            return CheckCell(section, row, column, 0, out message);
        }

        /// <summary>
        /// Проверить, есть ли ошибка для определенной ячейки.
        /// </summary>
        /// <param name="index">Индекс графы (строки) на печатной форме.</param>
        public bool CheckCell(string section, string row, string column, int index, out string message)
        {
            // The address must match in all four parts, including index, for the cell to be found.
            CellAddress addr = new CellAddress(section, row, column, index);
            CellError err;
            if (errorCell.TryGetValue(addr, out err))
            {
                StringBuilder sb = new StringBuilder();
                foreach (CellErrorMessage item in err)
                {
                    // Every message for the cell is joined, one per line, each followed by a line
                    // break.
                    sb.AppendLine(item.Message);
                }
                message = sb.ToString();
                return true;
            }

            // Empty rather than null when the cell has no error.
            message = "";
            return false;
        }

        /// <summary>
        /// Добавляем исключение в информацию об ошибке
        /// </summary>
        /// <param name="exception">Исключение</param>
        internal void Add(MetaInputException exception)
        {
            // The flags are combined with OR, so merging never clears an error already recorded.
            bError |= exception.bError;
            bLogicError |= exception.bLogicError;

            CellError error;
            foreach (CellError item in exception.errorCell.Values)
            {
                // Entries for the same address are merged message by message; entries for new
                // addresses are stored as the other exception's own objects, not copies.
                if (errorCell.TryGetValue(item.Cell, out error))
                {
                    error.Add(item);
                }
                else
                {
                    errorCell.Add(item.Cell, item);
                }
            }
        }

        /// <summary>
        /// Отправить клиеннту информацию об ошибках ввода.
        /// </summary>
        /// <param name="param">Параметры HTTP-запроса клиента.</param>
        /// <param name="writer">Объект для отправки информации клиенту.</param>
        /// <param name="context">Контекст, где создавалась метаформа, для которой отправляется сообщение.</param>
        /// <param name="error">Исключительная ситуация.</param>
        public void RenderHTML(NameValueCollection param, XmlTextWriter writer, IContext context, MetaInputException error)
        {
            // General messages come first in their own element; cell messages follow, one element
            // per message, tagged with section, row, column and index.
            CellError defaultError = errorCell[nullAddress];
            writer.WriteStartElement("error-message");
            foreach (CellErrorMessage item in defaultError)
            {
                writer.WriteStartElement("message");
                writer.WriteString(item.Message);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("error-message-detail");
            foreach (CellError item in errorCell.Values)
            {
                if (!item.Cell.Equals(nullAddress))
                {
                    foreach (CellErrorMessage message in item)
                    {
                        writer.WriteStartElement("message");
                        writer.WriteAttributeString("section", item.Cell.Section);
                        writer.WriteAttributeString("row", item.Cell.Row);
                        writer.WriteAttributeString("column", item.Cell.Column);
                        writer.WriteAttributeString("index", item.Cell.Index.ToString());
                        writer.WriteString(message.Message);
                        writer.WriteEndElement();
                    }
                }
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
            // Posted data is not read here.
            return true;
        }

        #region IEnumerable<MetaInputDetailInfo> Members

        /// <summary>
        /// General messages come first, then cell errors in the dictionary's enumeration order; the
        /// same info object is yielded again after each step, so a caller keeping it sees only the
        /// last message.
        /// </summary>
        public IEnumerator<MetaInputDetailInfo> GetEnumerator()
        {
            CellError defaultError = errorCell[nullAddress];
            MetaInputDetailInfo info = new MetaInputDetailInfo(defaultError);
            while (info.MoveNext())
            {
                yield return info;
            }
            foreach (CellError item in errorCell.Values)
            {
                if (!item.Cell.Equals(nullAddress))
                {
                    MetaInputDetailInfo cellInfo = new MetaInputDetailInfo(item);
                    while (cellInfo.MoveNext())
                    {
                        yield return cellInfo;
                    }
                }
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Shared key for errors that have no cell; every exception's dictionary starts with it.
        /// </summary>
        internal static CellAddress nullAddress = new CellAddress("-1", "-1", "-1", -1);

        /// <summary>
        /// Код ячейки для привязки ошибки.
        /// </summary>
        internal class CellAddress
        {
            /// <summary>
            /// Код раздела.
            /// </summary>
            private string m_section;

            /// <summary>
            /// Код строки.
            /// </summary>
            private string m_row;

            /// <summary>
            /// Код графы.
            /// </summary>
            private string m_column;

            /// <summary>
            /// Для графы указывающий, из какого столбца на печатной странцие взята данная ячейка;
            /// для строки - из какого столбца/строки на печатной странцие взята данная ячейка.
            /// </summary>
            /// <remarks>
            /// 0 - для указания, что значения такого порядка нет
            /// </remarks>
            private int m_index;

            public string Section
            {
                get { return m_section; }
            }

            public string Row
            {
                get { return m_row; }
            }

            public string Column
            {
                get { return m_column; }
            }

            public int Index
            {
                get { return m_index; }
            }

            public CellAddress(string section, string row, string column, int index)
            {
                m_section = section;
                m_row = row;
                m_column = column;
                m_index = index;
            }

            public bool Check(string section, string row, string column, int index)
            {
                return (m_section == section &&
                    m_row == row &&
                    m_column == column &&
                    m_index == index);
            }

            #region object
            public override bool Equals(object obj)
            {
                if (obj is CellAddress)
                {
                    CellAddress ca = (CellAddress)obj;
                    return Check(ca.Section, ca.Row, ca.Column, ca.Index);
                }
                return base.Equals(obj);
            }

            /// <summary>
            /// Combines parts with XOR, so addresses that only swap equal section, row and column
            /// codes get the same hash, while Equals still tells them apart. A null code would
            /// throw here.
            /// </summary>
            public override int GetHashCode()
            {
                int h = m_section.GetHashCode();
                h ^= m_row.GetHashCode();
                h ^= m_column.GetHashCode();
                h ^= m_index.GetHashCode();
                return h;
            }
            #endregion
        }
        /// <summary>
        /// Ошибка
        /// </summary>
        public struct CellErrorMessage
        {
            /// <summary>
            /// Сообщения
            /// </summary>
            public string Message;
            /// <summary>
            /// Проверяемые данные
            /// </summary>
            public string[][][] Info;

            /// <summary>
            /// Инициализирует новый экземпляр класса
            /// </summary>
            /// <param name="message">Сообщения</param>
            public CellErrorMessage(string message)
            {
                Message = message;
                Info = null;
            }

            /// <summary>
            /// Инициализирует новый экземпляр класса
            /// </summary>
            /// <param name="message">Сообщения</param>
            /// <param name="info">Информация о проверяемых данных</param>
            public CellErrorMessage(string message, string[][][] info)
            {
                Message = message;
                Info = info;
            }
        }
        /// <summary>
        /// Ошибка по определенной ячейке.
        /// </summary>
        internal class CellError : IEnumerable<CellErrorMessage>
        {
            /// <summary>
            /// Описание ошибки.
            /// </summary>
            private List<CellErrorMessage> _messages;

            /// <summary>
            /// адрес ячейки.
            /// </summary>
            private CellAddress _cell;
            public CellAddress Cell
            {
                get { return _cell; }
            }

            /// <summary>
            /// Информация о проверенных данных
            /// </summary>
            private string[][][] _errors;

            /// <param name="cell">Код ячейки, для которой устанавливается информация об ошибке,
            /// составленный из кода раздела, кода строки, кода графы.</param>
            public CellError(CellAddress cell)
            {
                _cell = cell;
                _messages = new List<CellErrorMessage>();
            }
            /// <param name="cell">Код ячейки, для которой устанавливается информация об ошибке,
            /// составленный из кода раздела, кода строки, кода графы.</param>
            /// <param name="message">Описание ошибки.</param>
            public CellError(CellAddress cell, string message)
                : this(cell)
            {
                _messages.Add(new CellErrorMessage(message));
            }

            /// <summary>
            /// Информация о проверенных данных
            /// </summary>
            public string[][][] Errors
            {
                get { return _errors; }
            }

            /// <summary>
            /// Добавляет описание ошибки
            /// </summary>
            /// <param name="message">Описание ошибки.</param>
            public void Add(string message)
            {
                Add(message, null);
            }

            /// <summary>
            /// Добавляет описание ошибки
            /// </summary>
            /// <param name="message">Описание ошибки.</param>
            /// <param name="info">Информация о проверенных данных</param>
            public void Add(string message, string[][][] info)
            {
                // Duplicate message texts are dropped, and the info of the first copy is kept.
                if (!_messages.Exists(delegate(CellErrorMessage item) { return (item.Message == message); }))
                {
                    _messages.Add(new CellErrorMessage(message, info));
                }
            }
            /// <summary>
            /// Добавляет описение ошибки об ошибке по ячейке.
            /// </summary>
            public void Add(CellError error)
            {
                // Merging is allowed only between entries for the same address.
                if (!_cell.Equals(error._cell))
                {
                    throw new Exception("Can't add infromation from foreign error");
                }
                foreach (CellErrorMessage message in error._messages)
                {
                    Add(message.Message, message.Info);
                }
            }

            /// <summary>
            /// Сообщениe об ошибке отображаемое при наведении курсора на ячейку.<br/>
            /// Если описание состоит из нескольких сообщений, то берется первое.
            /// </summary>
            public string Message
            {
                get
                {
                    // Only the first message is shown when several exist; empty when there are
                    // none.
                    if (_messages.Count > 0) return _messages[0].Message;
                    return "";
                }
            }

            public string[] Messages
            {
                get
                {
                    string[] messages = new string[_messages.Count];
                    for (int i = 0; i < _messages.Count; i++)
                    {
                        messages[i] = _messages[i].Message;
                    }
                    return messages;
                }
            }

            #region IEnumerable<CellErrorMessage> Members

            public IEnumerator<CellErrorMessage> GetEnumerator()
            {
                return _messages.GetEnumerator();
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
}
