using System.Text;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using Xunit;

namespace GLViewer.Tests
{
    // Part 007 jobs that rest on the stand-ins in stubs/ (MultiLanguage).
    public class Part007StandInTests
    {
        [Fact]
        public void EncodingUtil_DetectsTheCodePageOfAShiftJisEventFile()
        {
            // A Japanese event history CSV written in Shift_JIS, read on an English system.
            EncodingUtil.DefaultEncoding = Encoding.GetEncoding(1252);
            byte[] data = Encoding.GetEncoding(932).GetBytes(
                "イベント履歴ファイル,1\r\n発生時刻,イベント番号,イベント名称,状態,コメント\r\n2020/01/01 10:00:00,1,温度上昇,発生,第一ライン\r\n");
            Assert.Equal(932, EncodingUtil.DetectEncoding(data).CodePage);
        }
    }
}
