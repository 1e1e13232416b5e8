namespace GalleRex.NZ2DL.UnitMngClient {

    /// <summary>
    /// ユニット探索のエラーコード (the codes of part 012's UnitLookupClientError).
    /// </summary>
    public enum UnitLookupClientError {
        FAILED_ACCESS_UNIT = 0x66,
    }
}
