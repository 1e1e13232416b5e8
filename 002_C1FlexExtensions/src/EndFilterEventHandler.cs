/*
 * Handler signature taking the sender and a FilterRow.FilterEventArgs.
 */
namespace C1FlexExtensions
{
	public delegate void EndFilterEventHandler(object sender, FilterRow.FilterEventArgs e);
}
