/*
 * Handler signature taking the sender and a FilterRow.FilterEventArgs.
 */
namespace C1FlexExtensions
{
	public delegate void BeginFilterEventHandler(object sender, FilterRow.FilterEventArgs e);
}
