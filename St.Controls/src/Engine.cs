/*
 * Holds a function-lookup context and runs two phases on a control: Prepare analyzes it against
 * form info with that context, and Calculate evaluates it with a per-call context and protocol,
 * each call building a fresh analyzer or calculator.
 */
namespace St.Controls
{
    public class Engine
    {
        IContextBase _superContext;

        public Engine(IContextBase superContext)
        {
            _superContext = superContext;
        }

        public void Prepare(StControl control, IFormInfo form)
        {
            Processor.Analyzer analyzer = new Processor.Analyzer();
            analyzer.Analyze(control, form, _superContext);
        }

        public void Calculate(ICalculateContext context, Processor.Protocol protocol, StControl control)
        {
            Processor.Calculator calculator = new Processor.Calculator(context, protocol);
            calculator.Calculate(control);
        }
    }
}
