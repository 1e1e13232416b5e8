/*
 * Keeps one CDZProject per logging target, LCPU or QCPU, on top of the client library base, and
 * hands out the one for the current target. selectObject changes currentTarget, which getProject,
 * IsQnUDVCPU and ReCreateQCPUProject all read. getProject creates a project on first request and
 * throws with the library's error text when creation fails. ReCreateQCPUProject rebuilds an
 * existing QCPU project for another memory card. Dispose closes both targets' projects, drops the
 * map, then detaches and disposes the base.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.LoggerUnit
{
    /// <summary>
    /// DZClientlibとやりとりする
    /// </summary>
    public abstract class AbstractDZClientManager : CDZClientlib
    {
        /// <summary>
        /// Set once by Dispose(bool); selectObject checks it through ThrowExceptionIfDisposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Dispose が呼び出されていたら例外 ObjectDisposedException をスローします。
        /// </summary>
        private void ThrowExceptionIfDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(this.GetType().ToString());
            }
        }

        /// <summary>
        /// Dispose メソッドの実装の詳細。Dispose() は Dispose(bool disposing) を呼び出した後、GC.SuppressFinalize を呼び出します。
        /// disposing 引数が true,Dispose(bool disposing) はファイナライザを抑止します。
        /// disposing 引数が false, Dispose(bool disposing) はファイナライザを抑止しません。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Locking on this makes concurrent Dispose calls run one after another, and the second
            // one sees disposed set and returns.
            lock (this)
            {
                if (disposed)
                {
                    return;
                }
                // Set before the cleanup steps, so any nested call back into this method while
                // they run returns at the check above.
                disposed = true;

                if (disposing)
                {
                    //ラがもありればクローズする。
                    //現状ここで開けているのはラだけ。
                    this.currentTarget = Define.LOGGING_OBJECT.LCPU;
                    // currentTarget is set to each target just before its CloseProject call, and
                    // is left as QCPU afterwards.
                    if (this.map[this.currentTarget] != null) {
                        this.CloseProject();
                    }
                    this.currentTarget = Define.LOGGING_OBJECT.QCPU;
                    if (this.map[this.currentTarget] != null) {
                        this.CloseProject();
                    }
                    map.Clear();
                    // With map null, getProject returns null and ReCreateQCPUProject does nothing.
                    map = null;
                    // C++ のデストラクタの呼び出しになります。
                    this.Detach();
                    this.Dispose();

                }
            }
            return;
        }

        /// <summary>
        /// A null value for a target means the next getProject call for that target builds its
        /// project again.
        /// </summary>
        protected Dictionary<Define.LOGGING_OBJECT, CDZProject> map = new Dictionary<Define.LOGGING_OBJECT, CDZProject>();
        private Define.LOGGING_OBJECT currentTarget = Define.LOGGING_OBJECT.LCPU;

        protected AbstractDZClientManager()
            : base()
        {
        }


        public void selectObject(Define.LOGGING_OBJECT target)
        {
            ThrowExceptionIfDisposed();
            switch (target)
            {
                case Define.LOGGING_OBJECT.LCPU:
                    this.currentTarget = Define.LOGGING_OBJECT.LCPU;
                    break;
                case Define.LOGGING_OBJECT.QCPU:
                    this.currentTarget = Define.LOGGING_OBJECT.QCPU;
                    break;
            }
        }

        /// <summary>
        /// ここに親のDZProjectが取れるように実装します。ケーブルとか
        /// </summary>
        protected override CDZProject getProject()
        {
            // Stays uint.MaxValue if the switch matches no target, and is then compared with
            // Success like any library result.
            uint result = uint.MaxValue;

            if (map == null)
            {
                return (null);
            }

            // Projects are made on first use and then kept for each target. An absent key leads
            // to creating one.
            if(!map.ContainsKey(this.currentTarget) || map[this.currentTarget] == null){                // ぬるぽ対策
                // The previous cursor is restored in finally, so the wait cursor is undone even
                // when CreateProject throws.
                Cursor pre = Program.ThisApplication.Cursor;
                try{
                    Program.ThisApplication.Cursor = Cursors.WaitCursor;
                    map[this.currentTarget] = new CDZProject();
                    switch( this.currentTarget ){
                        case Define.LOGGING_OBJECT.LCPU:
                            // Default pairing: LCPU uses the SD card type and QCPU uses the ATA
                            // card type; ReCreateQCPUProject can move QCPU to SD.
                            result = this.CreateProject((PLC_TYPE)LCpuType, (MEMORY_CARD_TYPE)SDCard);
                            break;
                        case Define.LOGGING_OBJECT.QCPU:
                            result = this.CreateProject((PLC_TYPE)QCpuType, (MEMORY_CARD_TYPE)ATACard);
                            break;
                    }
                }finally{
                    Program.ThisApplication.Cursor = pre;
                }

                if (Success != result)
                {
                    // Clearing the entry lets the next call retry creation instead of returning a
                    // project that failed to build.
                    map[this.currentTarget] = null;
                    string strMessage = string.Empty;
                    GetErrorMessage(result, ref strMessage);
                    throw new System.Exception(strMessage);
                }
            }
            return(map[currentTarget]);
        }

        /// <summary>
        /// Only QCPU asks the library; with LCPU selected the answer is always false.
        /// </summary>
        public override bool IsQnUDVCPU() {
            if (this.currentTarget == Define.LOGGING_OBJECT.QCPU) {
                bool ret = base.IsQnUDVCPU();
                return (ret);
            }
            return (false);
        }

        /// <summary>
        /// Does nothing unless QCPU is selected, the map exists and a QCPU project is already
        /// present. Otherwise it closes that project, disposes it and creates a new one for the
        /// given card.
        /// </summary>
        public void ReCreateQCPUProject(MemoryCardType memoryCardType)
        {
            if (this.currentTarget != Define.LOGGING_OBJECT.QCPU)
            {
                // QCPUでないなら何もしない
                return;
            }
            if (map == null)
            {
                return;
            }
            if (map[Define.LOGGING_OBJECT.QCPU] == null)
            {
                // インスタンスが生成されていないのでは再生成する必要はない
                return;
            }
            uint result = uint.MaxValue;

            Cursor pre = Program.ThisApplication.Cursor;
            try
            {
                // Logging中である場合、窓を閉じた事でLogging回路をOFFにするとともにLogging完了になっている場合ががある
                CloseProject();

                // The old project is closed before it is disposed and replaced by a fresh
                // instance.
                map[this.currentTarget].Dispose();
                map[this.currentTarget] = null;
                map[this.currentTarget] = new CDZProject();

                switch (memoryCardType)
                {
                    case MemoryCardType.ATA:
                        result = this.CreateProject((PLC_TYPE)QCpuType, (MEMORY_CARD_TYPE)ATACard);
                        break;
                    case MemoryCardType.SD:
                        result = this.CreateProject((PLC_TYPE)QCpuType, (MEMORY_CARD_TYPE)SDCard);
                        break;
                    default:
                        // UnKnown returns here without calling CreateProject or throwing, leaving
                        // the new CDZProject in the map; the finally still restores the cursor.
                        return;
                }
            }
            finally
            {
                Program.ThisApplication.Cursor = pre;
            }

            if (Success != result)
            {
                // After a failure the entry is null, so a later getProject rebuilds QCPU with the
                // ATA card, whichever card was requested here.
                map[this.currentTarget] = null;
                string strMessage = string.Empty;
                GetErrorMessage(result, ref strMessage);
                throw new System.Exception(strMessage);
            }
        }

        public enum MemoryCardType { 
            SD = 1,
            ATA = 2,
            UnKnown = -1
        }
    }
}
