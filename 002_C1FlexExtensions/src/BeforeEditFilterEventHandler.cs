/*
 * Handler signature taking the sender and a FilterRow.FilterEventArgs.
 */
namespace C1FlexExtensions
{
	public delegate void BeforeEditFilterEventHandler(object sender, FilterRow.FilterEventArgs e);
}
