/*
 * Holds per-session state for the environment: a string-keyed object cache, an optional stream and
 * a context that is created on first use. The constructor seeds the cache with a user data object
 * under "UserData" and a form checker under "FormChecker". Other code reads these entries back
 * through the indexer, as XmlReportWriter does with "UserData". Dispose releases the disposable
 * cache values, then the context, then the stream, so anything stored in the session is owned by
 * it.
 */
using System;
using System.Collections.Generic;

using Belrenix.Common;
using Belrenix.MetaData;
using Belrenix.MetaData.XML;
using System.IO;

namespace Belrenix.Applications.Environment
{
    public class InternalSession : ISession, IDisposable
    {
        private InternalEnvironment _environment;
        private Dictionary<string, object> _cache;
        private Stream _file;
        private IContext _context;

        internal Stream File
        {
            get { return _file; }
            set { _file = value; }
        }

        internal InternalSession(InternalEnvironment environment)
        {
            _cache = new Dictionary<string, object>();
            _environment = environment;
            UserData userData = new XmlUserData(this);
            // Until this line, reading "UserData" through the indexer returns null, so the
            // XmlUserData constructor above runs while the session has no user data entry.
            this["UserData"] = userData;
            FormChecker checker = new FormChecker();
            this["FormChecker"] = checker;
        }

        #region ISession Members

        /// <summary>
        /// A missing key reads as null instead of throwing, and assigning to an existing key
        /// replaces its value, so a stored null and an absent key look the same to readers.
        /// </summary>
        public object this[string name]
        {
            get
            {
                if (!_cache.ContainsKey(name))
                    return null;
                return _cache[name];
            }
            set
            {
                if (_cache.ContainsKey(name))
                {
                    _cache[name] = value;
                }
                else
                {
                    _cache.Add(name, value);
                }
            }
        }

        /// <summary>
        /// The context is built on the first read and reused afterwards; Dispose releases it only
        /// if it was ever created.
        /// </summary>
        public IContext DefaultContext
        {
            get
            {
                if (_context == null)
                    _context = new InternalXmlContext(_environment, this);
                return _context;
            }
        }

        public IEnvironment Env
        {
            get { return _environment; }
        }

        public ICollection<string> Keys
        {
            get { return _cache.Keys; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Cache values are disposed first, while the context and stream are still open; null and
        /// non-disposable values are skipped.
        /// </summary>
        public void Dispose()
        {
            foreach (object value in _cache.Values)
            {
                if (value != null && value is IDisposable)
                {
                    ((IDisposable)value).Dispose();
                }
            }
            if (_context != null)
            {
                _context.Dispose();
            }
            if (_file != null)
            {
                _file.Dispose();
            }
        }

        #endregion
    }
}
