// Stand-in for the data-science unit client library: the exception its unit lookup client raises.
namespace GalleRex.DataScienceConfig.ECUnitManageClient
{
    using System;

    public class UnitLookupClientException : Exception
    {
        public UnitLookupClientError ErrorCode { get; set; }
    }
}
