/*
 * Holds one control rule and moves it between an IControl and XML attributes. One constructor
 * copies another IControl, the other reads the attributes of the element the reader is on, and
 * Save writes them back onto the element currently being written.
 */
using System;
using System.Xml;

namespace Belrenix.MetaData.XML
{
	internal class XmlControl : IControl
	{
		string _condition;
		int _id;
		string _name;
		string _rule;

		string _period;
		decimal _delta;
		int _drob;

		public string Condition {
			get { return _condition; }
		}

		public int ID {
			get { return _id; }
		}

		public string Name {
			get { return _name; }
		}

		public string Rule {
			get { return _rule; }
		}

		public string Period {
			get { return _period; }
		}

		public decimal Delta {
			get { return _delta; }
		}

		public int Drob {
			get { return _drob; }
		}

		public XmlControl(IControl control) {
			_condition = control.Condition;
			_id = control.ID;
			_name = control.Name;
			_rule = control.Rule;
			_period = control.Period;
			_delta = control.Delta;
			_drob = control.Drob;
		}

		public XmlControl(XmlReader reader) {
			// An id that is missing or not an integer leaves 0, since TryParse sets the out value
			// to 0 on failure.
			Int32.TryParse(reader.GetAttribute("id"), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out _id);
			_name = reader.GetAttribute("name");
			_condition = reader.GetAttribute("condition");
			_rule = reader.GetAttribute("rule");
			_period = reader.GetAttribute("periodClause");

			// Precision defaults to 2 and fault to 0 when absent or unparsable. Save omits exactly
			// these defaults and an empty periodClause, so a saved and reloaded control keeps its
			// values.
			if (!Int32.TryParse(reader.GetAttribute("precision"), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out _drob)) {
				_drob = 2;
			}

			if (!Decimal.TryParse(reader.GetAttribute("fault"), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out _delta)) {
				_delta = 0;
			}
		}

		public void Save(XmlWriter writer) {
			writer.WriteAttributeString("id", _id.ToString());
			writer.WriteAttributeString("name", _name);
			writer.WriteAttributeString("condition", _condition);
			writer.WriteAttributeString("rule", _rule);

			if (!String.IsNullOrEmpty(_period)) {
				writer.WriteAttributeString("periodClause", _period);
			}

			// The fault is written with the invariant culture, as the reader parses it.
			if (_drob != 2) {
				writer.WriteAttributeString("precision", _drob.ToString());
			}

			if (_delta != 0) {
				writer.WriteAttributeString("fault", _delta.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
		}
	}
}
