// Stand-in for muParserNET.ParserVariable: a variable defined on a Parser, whose value the
// expression uses when it is evaluated.
namespace muParserNET
{
    public class ParserVariable
    {
        public double Value { get; set; }
    }
}
