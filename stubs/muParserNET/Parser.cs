// Stand-in for muParserNET.Parser (the expression parser used for scaling): the expression is
// evaluated by the NCalc package, with the variables defined through DefineVar.
namespace muParserNET
{
    using System;
    using System.Collections.Generic;

    public class Parser
    {
        private readonly Dictionary<string, ParserVariable> vars = new Dictionary<string, ParserVariable>();
        private NCalc.Expression expression;

        /// <summary>The expression to evaluate, e.g. "a*10+5".</summary>
        public string Expr
        {
            get { return expression == null ? null : expression.ExpressionString; }
            set { expression = new NCalc.Expression(value); }
        }

        /// <summary>Defines a variable the expression can name; its Value is read at each Eval.</summary>
        public ParserVariable DefineVar(string name, double value)
        {
            ParserVariable v = new ParserVariable { Value = value };
            vars[name] = v;
            return v;
        }

        /// <summary>Evaluates Expr with the current values of the defined variables.</summary>
        public double Eval()
        {
            foreach (KeyValuePair<string, ParserVariable> v in vars)
            {
                expression.Parameters[v.Key] = v.Value.Value;
            }
            return Convert.ToDouble(expression.Evaluate());
        }
    }
}
