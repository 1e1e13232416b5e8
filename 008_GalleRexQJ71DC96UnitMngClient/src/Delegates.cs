namespace GalleRex.QJ71DC96.UnitMngClient
{
    /// <summary>
    /// 固定局部信息更新通知的处理方法。
    /// </summary>
    /// <param name="status">
    /// 单元状态。
    /// </param>
    /// <param name="optionValue">
    /// 可选设置值。
    /// </param>
    public delegate void UnitStatusChangedEventHandler(ushort status, int optionValue);

    /// <summary>
    /// 文件下载完成通知的处理方法。
    /// </summary>
    /// <param name="sender">
    /// 调用方。
    /// </param>
    /// <param name="isError">
    /// 发生错误时为 true，否则为 false。
    /// </param>
    /// <param name="isCanceled">
    /// 发生取消时为 true，否则为 false。
    /// </param>
    /// <param name="exceptionObject">
    /// 发生错误/取消时的异常通知数据。
    /// </param>
    /// <param name="sendSize">
    /// 写入时使用。已发送的数据大小（字节）。
    /// </param>
    public delegate void UnitPutFileCompletedEventHandler(
        object sender,
        bool isError,
        bool isCanceled,
        UnitManageClientException exceptionObject,
        long sendSize);

    /// <summary>
    /// 文件下载进度通知的处理方法。
    /// </summary>
    /// <param name="sender">
    /// 调用方。
    /// </param>
    /// <param name="currentSendSize">
    /// 发送完毕的数据大小（字节）。
    /// </param>
    /// <param name="totalSendSize">
    /// 发送的数据的总数量。
    /// </param>
    public delegate void UnitPutFileProgressChangedEventHandler(
        object sender,
        long currentSendSize,
        long totalSendSize);
}
