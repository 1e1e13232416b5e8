namespace GalleRex.QJ71DC96.UnitMngClient
{
    /// <summary>
    /// 单元搜索的错误代码 (the codes of part 012's UnitLookupClientError).
    /// </summary>
    public enum UnitLookupClientError
    {
        HRESULT_FACILITY_COMMUNICATION_FAILED = 0x66,
    }
}
