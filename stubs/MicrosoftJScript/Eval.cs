// Stand-in for Microsoft.JScript's Eval.JScriptEvaluate, VsaEngine and JScriptException, the
// members CalculateHelper calls: the script is evaluated by Jint (ECMAScript 5.1), and its
// completion value comes back as a .NET value (a boolean as bool, a number as double, a string).
using System;
using Jint;
using Jint.Parser;
using Jint.Runtime;
using Microsoft.JScript.Vsa;

namespace Microsoft.JScript
{
    public class Eval
    {
        public static object JScriptEvaluate(object source, VsaEngine engine)
        {
            try
            {
                return new Engine().Execute(Convert.ToString(source)).GetCompletionValue().ToObject();
            }
            catch (ParserException ex)
            {
                throw new JScriptException(ex.Description, ex.LineNumber, ex.Column);
            }
            catch (JavaScriptException ex)
            {
                throw new JScriptException(ex.Message, ex.LineNumber, ex.Column);
            }
        }
    }

    /// <summary>A script's syntax or run-time error, with its place in the script.</summary>
    public class JScriptException : ApplicationException
    {
        public JScriptException(string message, int line, int column) : base(message)
        {
            Line = line;
            Column = column;
        }

        public int Line { get; private set; }

        public int Column { get; private set; }
    }
}

namespace Microsoft.JScript.Vsa
{
    /// <summary>The script engine JScriptEvaluate is given; each evaluation here runs in a new Jint engine.</summary>
    public class VsaEngine
    {
        public static VsaEngine CreateEngine()
        {
            return new VsaEngine();
        }
    }
}
