// Stand-in for the data-science unit client library: the error codes its unit lookup reports.
namespace GalleRex.DataScienceConfig.ECUnitManageClient
{
    public enum UnitLookupClientError
    {
        EC_NO_RECEIVE = 1,
    }
}
