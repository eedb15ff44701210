/*
 * Defines the metadata exception types and a static engine that owns one form collection shared by
 * every caller in the process. Init loads that collection and, at SSO level A0, starts a
 * background thread that refreshes its cache periodically. GetFormCode initializes the collection
 * lazily if Init was not called. GetMetaControl maps a control name to a metadata control, several
 * of them taken from the user data that Core returns for the context.
 */
using System;

using Belrenix.Common;

namespace Belrenix.MetaData
{
	public class MetaDataException : Exception
	{
		public MetaDataException() { }
		public MetaDataException(string message) : base(message) { }
		public MetaDataException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class UserDataException : MetaDataException
	{
		public UserDataException() { }
		public UserDataException(string message) : base(message) { }
		public UserDataException(string message, Exception innerException) : base(message, innerException) { }
	}

	/// <summary>
	/// Derives from Exception directly, not from MetaDataException, so a catch of MetaDataException
	/// does not catch it.
	/// </summary>
	public class MetaDataEngineException : Exception
	{
		public MetaDataEngineException(string message) : base(message) { }
	}

	public static class MetaDataEngine
	{
		private static MetaFormCollection _forms = new MetaFormCollection();
		private static System.Threading.Thread refresh;
		
		internal static MetaFormCollection Forms {
			get { return _forms; }
		}

		public static void Init(IContext context) {
			_forms.Init(context);
			if (context.Environment.Level == SSOLevel.A0) {
				// As a background thread it does not keep the process alive at shutdown.
				refresh = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(MetaDataEngine.ThreadParam));
				refresh.IsBackground = true;
				refresh.Start(context);
			}
		}

		public static void RefreshCache(IContext context) {
			// Refreshes every 300000 ms (five minutes) for as long as the collection holds forms;
			// once the count reaches 0 the loop ends and the thread exits.
			while (_forms.GetCount(context) > 0) {
				System.Threading.Thread.Sleep(300000);
				_forms.RefreshCache(context);
			}
		}

		public static void ThreadParam(object state) {
			IContext context = state as IContext;
			if (context != null) {
				RefreshCache(context);
			}
		}

		public static MetaForm GetFormCode(IContext context, string kod) {
			if (!_forms.IsInit) {
				_forms.Init(context);
			}

			IFormDescription form = _forms.GetForm(kod, context);
			if (form == null) {
				throw new MetaDataEngineException("Указанная форма не найдена");
			}

			return form.Form;
		}

		/// <summary>
		/// Returns null for any name outside the switch, and for ListReports when the created
		/// storage does not implement IMetaControl.
		/// </summary>
		public static IMetaControl GetMetaControl(string Name, IContext context) {
			switch (Name) {
				case "MetaForm":
					UserData data = Core.GetUserData(context);
					return data.Form;
				case "MetaFormCollection":
					return _forms;
				case "Title":
					UserData titleData = Core.GetUserData(context);
					return titleData.Form.Title;
				case "dictionary":
					return new Dictionary();
				case "fullForm":
					UserData fullFormData = Core.GetUserData(context);
					return fullFormData.Form.FullForm;
				case "ListReports":
					XML.IReportStorage storage = context.Environment.Factory.Create<XML.IReportStorage>(context);
					return storage as IMetaControl;
				case "ListObjects":
					MetaListObject listObject = context.Environment.Factory.Create<MetaListObject>(context);
					return listObject;
				case "FormRowText":
					return new MetaFormRowText();
			}
			return null;
		}

		public static IFileGenerator GetReportGenerator(string fileName, ReportType type) {
			return new ReportGenerator(fileName, type);
		}

		public static FormValidationType GetFormValidationType(IContext context) {
			if (context == null) {
				throw new ArgumentNullException("context");
			}
			UserData data = Core.GetUserData(context);
			return data.Form.ValidationType;
		}
	}
}
