/*
 * Parses the sql:definition part of an API section into objects that are read-only after
 * construction. TableDefinition holds the table name, optional filter and order text, the
 * member-to-column mapping and an optional condition statement. StatementDefinition pairs SQL text
 * with its parameter list. Each object reads its XML node once in its constructor. Missing
 * required attributes surface as null reference errors during construction, while malformed
 * optional ones fall back to defaults.
 */
using System;
using System.Data;
using System.Xml;

namespace Belrenix.Common.DB.API
{
    /// <summary>
    /// Summary description for Definition.
    /// </summary>
    public class MapDefinition
    {
        string _member;
        string _field;
        bool _key;

        /// <summary>
        /// member and field are required. key counts as true only for 1 or true after trimming and
        /// lower-casing, so " TRUE " is a key and "yes" is not.
        /// </summary>
        public MapDefinition(XmlNode map)
        {
            _member = map.Attributes["member"].Value;
            _field = map.Attributes["field"].Value;

            _key = false;
            XmlAttribute keyParam = map.Attributes["key"];
            if (keyParam != null)
            {
                string value = keyParam.Value.Trim().ToLower();
                if (value == "1" || value == "true")
                    _key = true;
            }
        }

        public string Member { get { return _member; } }
        public string Field { get { return _field; } }
        public bool Key { get { return _key; } }
        public string ParamName { get { return "@" + _field.ToUpper(); } }
    }
    
    public class ParamDefinition
    {
        string _param;
        string _member;
        string _type;
        int _size;
        ParameterDirection _direction;

        /// <summary>
        /// name, member and type are required; size defaults to 0 and direction defaults to Input.
        /// </summary>
        public ParamDefinition(XmlNode param)
        {
            _param = param.Attributes["name"].Value;
            _member = param.Attributes["member"].Value;
            _type = param.Attributes["type"].Value;
            _size = 0;

            XmlAttribute sizeParam = param.Attributes["size"];
            if (sizeParam != null)
            {
                try
                {
                    // Non-numeric text is swallowed and leaves size at 0.
                    _size = int.Parse(sizeParam.Value);
                } 
                catch (FormatException)
                {}
            }

            _direction = ParameterDirection.Input;
            XmlAttribute directionParam = param.Attributes["direction"];
            if (directionParam != null)
            {
                try
                {
                    // An unknown direction name is swallowed as well, keeping Input.
                    _direction = (ParameterDirection)Enum.Parse(typeof(ParameterDirection), 
                        directionParam.Value, true);
                } 
                catch (ArgumentException)
                {}
            }
        }

        public string Param { get { return _param; } }
        public string Member { get { return _member; } }
        public string Type { get { return _type; } }
        public int Size { get { return _size; } }
        public ParameterDirection Direction { get { return _direction; } }
    }

    public class StatementDefinition
    {
        string _statement;
        ParamDefinition[] _parameters;

        /// <summary>
        /// sql:text is required. The parameters keep document order, and the array is empty rather
        /// than null when there are none.
        /// </summary>
        public StatementDefinition(XmlNode statement, XmlNamespaceManager manager)
        {
            XmlNode text = statement.SelectSingleNode("./sql:text", manager);
            _statement = text.InnerText;

            XmlNodeList parameters = statement.SelectNodes("./sql:parameters/sql:parameter", manager);
            int length = parameters.Count;
            _parameters = new ParamDefinition[length];
            for (int i = 0; i < length; i++)
                _parameters[i] = new ParamDefinition(parameters[i]);
        }

        public string Statement { get { return _statement;} } 
        public ParamDefinition[] Parameters { get { return _parameters; } }
    }

    public class TableDefinition
    {
        string _name;
        string _filter;
        string _order;
        StatementDefinition _condition;
        MapDefinition[] _mapping;

        /// <summary>
        /// sql:table is required. Filter and order stay null when absent, and the generated queries
        /// test them to decide whether to emit those parts. The mapping array may be empty and the
        /// condition may be null.
        /// </summary>
        public TableDefinition(XmlNode definition, XmlNamespaceManager manager)
        {
            XmlNode table = definition.SelectSingleNode("./sql:table", manager);
            _name = table.InnerText;

            XmlNode filter = definition.SelectSingleNode("./sql:filter", manager);
            if (filter != null)
                _filter = filter.InnerText;

            XmlNode order = definition.SelectSingleNode("./sql:order", manager);
            if (order != null)
                _order = order.InnerText;

            XmlNodeList maps = definition.SelectNodes("./sql:mapping/sql:map", manager);
            int length = maps.Count;
            _mapping = new MapDefinition[length];
            for (int i = 0; i < length; i++)
                _mapping[i] = new MapDefinition(maps[i]);

            XmlNode condition = definition.SelectSingleNode("./sql:condition", manager);
            if (condition != null)
                _condition = new StatementDefinition(condition, manager);
        }

        public string Name { get { return _name; } }
        public string Filter { get { return _filter; } }
        public string Order { get { return _order; } }
        public StatementDefinition Condition { get { return _condition; } }
        public MapDefinition[] Mapping { get { return _mapping; } }

        /// <summary>
        /// Returns the first member whose column matches; an unmapped column gives null.
        /// </summary>
        public string GetMemberName(string field)
        {
            for (int i = 0, length = _mapping.Length; i < length; i++)
            {
                if (_mapping[i].Field == field)
                    return _mapping[i].Member;
            }

            return null;
        }
    }
}
