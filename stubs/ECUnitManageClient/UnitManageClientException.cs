// Stand-in for the data-science unit client library: the exception its unit manage client raises.
namespace GalleRex.DataScienceConfig.ECUnitManageClient
{
    using System;

    public class UnitManageClientException : Exception
    {
        public UnitManageClientError ErrorCode { get; set; }
    }
}
