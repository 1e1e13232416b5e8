using System;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Historical
{
/// <summary>
/// 追加ファイルのデータが不正な場合の例外クラス
/// </summary>
public class InvalidDataForAddFileException : ApplicationException {
  /// <summary>
  /// Empty until set, so FilePath is never null unless null is passed in.
  /// </summary>
  private string filePath = string.Empty;

  /// <summary>
  /// 不正なファイルのパス
  /// </summary>
  public string FilePath {
    get { return filePath; }
  }

  /// <summary>
  /// コンストラクタ
  /// </summary>
  /// <param name="message">メッセージ</param>
  /// <param name="filePath">ファイルパス</param>
  public InvalidDataForAddFileException(string message, string filePath) : base(message) {
    this.filePath = filePath;
  }
}
}
