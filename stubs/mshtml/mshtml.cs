// Stand-in for the "Microsoft.mshtml" interop assembly (Internet Explorer's COM DOM), which is
// not served here. It declares only the interfaces and members that Report.cs and Dic.cs of the
// program call on the DOM objects a page hands to window.external; whatever DOM the page comes
// from implements them.
using System.Collections;

namespace mshtml
{
	public interface IHTMLElement
	{
		IHTMLElement parentElement { get; }
		string tagName { get; }
	}

	public interface IHTMLElementCollection : IEnumerable
	{
		object item(object name, object index);
	}

	public interface HTMLInputElement : IHTMLElement
	{
		string name { get; }
		string value { get; }
		string type { get; }
		string className { get; set; }
	}

	public interface HTMLTableRow : IHTMLElement
	{
		IHTMLElementCollection getElementsByTagName(string v);
	}

	public interface HTMLTableCell : IHTMLElement
	{
		string title { get; set; }
		IHTMLElementCollection getElementsByTagName(string v);
	}

	public interface HTMLSpanElement : IHTMLElement
	{
		string innerText { get; set; }
		IHTMLElementCollection getElementsByTagName(string v);
	}
}
