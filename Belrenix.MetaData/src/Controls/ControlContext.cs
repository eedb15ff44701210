/*
 * Wraps a UserData and an IContext as a UserContext and registers the mes and god function
 * families with it at construction. The Report property builds a new ReportInfo from the user data
 * on each read.
 */
using St.Controls;
using St.Controls.Processor.Context;

using Belrenix.Common;

namespace Belrenix.MetaData.Controls
{
	public class ControlContext : UserContext
	{
		UserData _userData;
		IContext _context;

		public ControlContext(UserData data, IContext context) {
			_userData = data;
			_context = context;

			// The X instances are created first because FunctionMesEx, FunctionGodX and
			// FunctionGodEx each take one of them, so every Ex function works through the same
			// instance that is registered.
			FunctionMesX mesX = new FunctionMesX(this);
			base.RegisterFunction(mesX);
			base.RegisterFunction(new FunctionMes(this));
			base.RegisterFunction(new FunctionMesEx(mesX));

			FunctionGodX godX = new FunctionGodX(this, mesX);
			base.RegisterFunction(godX);
			base.RegisterFunction(new FunctionGod(this));
			base.RegisterFunction(new FunctionGodEx(godX));
		}

		public UserData Data {
			get { return _userData; }
		}

		public IContext Context {
			get { return _context; }
		}

		public override IReportInfo Report {
			get { return new ReportInfo(_userData); }
		}
	}
}
