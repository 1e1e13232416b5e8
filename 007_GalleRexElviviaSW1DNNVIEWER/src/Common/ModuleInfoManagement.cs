/*
 * Loads module descriptions from an XML file into two static lists, one for historical data and
 * one for real-time data, and answers lookups against those lists. The file is
 * ModuleInfo_<locale>.xml in a ModuleInfo folder beside the executable. Load must run before
 * either lookup, because both lists start empty and a lookup on an empty list returns null.
 * Historical entries are found by file-version string, and real-time entries by type and version
 * number. Any failure while loading reaches the caller as a bare ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
/// <summary>
/// モジュール情報管理クラス
/// </summary>
public static class ModuleInfoManagement {
  public const string NODENAME_HISTRICAL = "Histrical";
  public const string NODENAME_REALTIME = "Realtime";
  public const string ELEMENTNAME_FILEVERSIONSTRING = "FileVersionString";
  public const string ELEMENTNAME_WINDOWTITLENAME = "WindowTitleName";
  public const string ELEMENTNAME_TYPE = "Type";
  public const string ELEMENTNAME_MDOEL = "Model";
  public const string ELEMENTNAME_VERSION_HISTRICAL = "Version_Histrical";
  public const string ELEMENTNAME_VERSION_REALTIME = "Version_RealTime";
  public const string ELEMENTNAME_STATUSBARCOLOR = "StatusBarColor";
  public const string ELEMENTNAME_CANCHAIN = "CanChain";
  public const string TYPE_HSDL = "HSDL";
  public const string TYPE_HSDC = "HSDC";
  public const string TYPE_NZ2DL = "NZ2DL";
  public const string TYPE_LCPU = "LCPU";
  public const string TYPE_LAD = "LAD";
  public const string TYPE_QAD = "QAD";
  public const string TYPE_SamplingTrace = "SamplingTrace";
  public const string TYPE_QnUDVCPU = "QnUDVCPU";
  public const string TYPE_RCPU = "RCPU";
  public const string TYPE_RAD = "RAD";
  public const string TYPE_RDL = "RDL";
  public const string TYPE_FX5CPU = "FX5CPU";
  public const string TYPE_ECBS = "ECBS";

  /// <summary>過去データ用モジュール情報リスト</summary>
  private static List<ModuleInfo> histricalList = new List<ModuleInfo>();
  /// <summary>リアルタイム用モジュール情報リスト</summary>
  private static List<ModuleInfo> realTimeList = new List<ModuleInfo>();

  /// <summary>
  /// モジュール情報ファイルを読み込む
  /// </summary>
  public static void Load() {
    try {
      // The folder path ends with a separator so that the file name can be appended directly. The
      // locale part of the file name comes from a resource string, so each locale build reads its
      // own file.
      string folderPath = System.IO.Path.Combine(Application.StartupPath, "ModuleInfo") + System.IO.Path.DirectorySeparatorChar;
      string fileName = "ModuleInfo_" + Properties.Resources.VIEWER_USE_LOCALE_NAME + ".xml";
      XmlDocument document = new XmlDocument();
      // A null XmlResolver stops Load from resolving external references such as a DTD.
      document.XmlResolver = null;
      document.Load(folderPath + fileName);

      // A bare name in SelectNodes matches only direct children of the root element; nodes with
      // the same name deeper in the tree are ignored.
      XmlNodeList histricalNodes = document.DocumentElement.SelectNodes(NODENAME_HISTRICAL);
      XmlNodeList realtimeNodes = document.DocumentElement.SelectNodes(NODENAME_REALTIME);

      // Each entry must have a non-empty FileVersionString, and one empty entry aborts the whole
      // load. Entries added before that point remain in the list.
      foreach (XmlNode node in histricalNodes) {
        ModuleInfo info = new ModuleInfo(node);
        if (!string.IsNullOrEmpty(info.FileVersionString)) {
          histricalList.Add(info);
        }
        else {
          throw new ApplicationException();
        }
      }

      foreach (XmlNode node in realtimeNodes) {
        ModuleInfo info = new ModuleInfo(node);
        if (!string.IsNullOrEmpty(info.FileVersionString)) {
          realTimeList.Add(info);
        }
        else {
          throw new ApplicationException();
        }
      }
    }
    catch {
      // Every exception is replaced by an ApplicationException with no message, including the ones
      // thrown above, a missing file and XML parse errors. Callers can only tell that loading
      // failed, not why.
      throw new ApplicationException();
    }
  }

  /// <summary>
  /// ファイルバージョン文字列から過去データ用モジュール情報を取得する
  /// </summary>
  /// <param name="fileVersionString">ファイルバージョン文字列</param>
  /// <returns>モジュール情報（見つからない場合はnull）</returns>
  public static ModuleInfo GetModuleInfoHistorical(string fileVersionString) {
    // This is a linear scan that returns the first entry whose FileVersionString equals the
    // argument, using an ordinal, case-sensitive comparison. A null argument never matches, so the
    // method returns null.
    foreach (ModuleInfo info in histricalList) {
      if (info.FileVersionString.Equals(fileVersionString)) {
        return info;
      }
    }
    return null;
  }

  /// <summary>
  /// 種別とバージョンからリアルタイム用モジュール情報を取得する
  /// </summary>
  /// <param name="type">種別</param>
  /// <param name="version">バージョン</param>
  /// <returns>モジュール情報（見つからない場合はnull）</returns>
  public static ModuleInfo GetModuleInfoRealtime(string type, int version) {
    // Type is compared exactly and case-sensitively. When several entries share a type and
    // version, the first one loaded wins.
    foreach (ModuleInfo info in realTimeList) {
      if (info.Type.Equals(type) && info.Version_Realtime == version) {
        return info;
      }
    }
    return null;
  }
}
}
