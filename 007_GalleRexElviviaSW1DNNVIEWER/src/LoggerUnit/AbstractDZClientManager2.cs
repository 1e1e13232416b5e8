/*
 * Extends the library client with a stored communication target that starts as RCPU and can be
 * switched only between RCPU and FX5CPU.
 */
using GalleRex.Elvivia.SW1DNN_LLUTL.DZClientlib;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// DZ_Ver2(RCPU/FX5CPU)とやりとりする
    /// </summary>
    public abstract class AbstractDZClientManager2 : CDZClientlib2
    {
        /// <summary>
        /// Only selectObject changes this value.
        /// </summary>
        private Define.LOGGING_OBJECT currentTarget = Define.LOGGING_OBJECT.RCPU;

        protected AbstractDZClientManager2()
            : base()
        {
        }

        /// <summary>
        /// 通信対象を選択する。RCPU/FX5CPU以外は現在の対象のまま。
        /// </summary>
        public void selectObject(Define.LOGGING_OBJECT target)
        {
            switch (target)
            {
                case Define.LOGGING_OBJECT.RCPU:
                case Define.LOGGING_OBJECT.FX5CPU:
                    this.currentTarget = target;
                    break;
            }
        }
    }
}
