/*
 * Captures an image of a form and lets the user save it as BMP, JPEG or PNG. TakeSnapShot renders
 * the form into a bitmap. It then calls ShowSaveFileDialog repeatedly until that call returns
 * true, which happens after a successful save or when the dialog is not confirmed; each failed
 * check or write shows a message and returns false, so the dialog opens again. The last used
 * directory and format are read through RegistryAccessor to preset the dialog. They are written
 * back once the chosen path passes its checks. SaveBitmap picks the encoder from the final file
 * extension.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.RealTimeMonitor.Setting.Data;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Common
{
    public class SnapShot
    {
        private const string extensionBmp = ".bmp";
        private const string extensionJpeg = ".jpg";
        private const string extensionPng = ".png";
        /// <summary>
        /// The filter order BMP, JPG, PNG defines the 1-based FilterIndex values, and the code
        /// turns that index into SaveFormat and back with plain casts, so this order and the enum's
        /// numbering must stay in step.
        /// </summary>
        private const string filterStr = "BMP (*.bmp)|*.bmp|JPG (*.jpg)|*.jpg|PNG (*.png)|*.png";

        #region メンバ変数
        /// <summary>フォーム
        /// </summary>
        private Form form;

        #endregion

        /// <summary>スナップショットを取り込みます
        /// </summary>
        /// <param name="form">フォーム</param>
        public void TakeSnapShot(Form form)
        {
            this.form = form;
            // The bitmap uses the form's outer Width and Height and is disposed once the save loop
            // ends.
            using (Bitmap bmp = new Bitmap(form.Width, form.Height))
            {
                Rectangle rect = new Rectangle(0, 0, form.Width, form.Height);

                form.DrawToBitmap(bmp, rect);
                // Mono's DrawToBitmap leaves the form's controls out, so there the shown form is
                // copied from the screen.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    // Lets pending paint messages run so the form is fully drawn on screen before
                    // its pixels are copied.
                    Application.DoEvents();
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        // A top-level form's Location is already in screen coordinates, while a
                        // form inside a parent has its Location converted through that parent; the
                        // copy fills the bitmap from its top-left corner.
                        g.CopyFromScreen(form.Parent == null ? form.Location : form.Parent.PointToScreen(form.Location), Point.Empty, rect.Size);
                    }
                }

                bool closeDialog = false;

                // A dialog that is not confirmed also makes ShowSaveFileDialog return true, so the
                // user can always leave this loop, while every failed check or save reopens the
                // dialog.
                do
                {
                    closeDialog = ShowSaveFileDialog(bmp);
                }
                while (!closeDialog);
            }
        }

        /// <summary>
        /// SaveFileDialogを表示して保存処理を行います
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns>保存が完了したならTrue、未完了(onCancel,エラー発生時で保存されなかったとき)ならFalse</returns>
        private bool ShowSaveFileDialog(Bitmap bmp)
        {
            // Declared outside the try so the outer error message can show it; it is still empty
            // if the failure happens before a file is chosen.
            string fileName = string.Empty;
            
            try
            {
                using (SaveFileDialog saveDlg = new SaveFileDialog())
                {
                    saveDlg.InitialDirectory = GetSaveDirectoryPath();
                    saveDlg.RestoreDirectory = true;
                    saveDlg.Filter = filterStr;
                    // The stored format string is mapped to SaveFormat, and its numeric value is
                    // used directly as the filter index to preselect the last used format.
                    saveDlg.FilterIndex = (int)GetExtensionEnum(RegistryAccessor.GetImageFormat());


                    DialogResult dlgResult = saveDlg.ShowDialog();
                    if (dlgResult == DialogResult.OK)
                    {
                        string fileDirectory = string.Empty;
                        string extension = string.Empty;
                        try
                        {
                            fileName = saveDlg.FileName;
                            // The extension comes from the selected filter, not from what the user
                            // typed.
                            extension = GetExtensionString((SaveFormat)saveDlg.FilterIndex);

                            // The comparison ignores case, and when the typed name lacks the
                            // filter's extension it is appended: "shot" with the JPG filter
                            // becomes "shot.jpg", and "shot.png" with the JPG filter becomes
                            // "shot.png.jpg".
                            if (string.Compare(System.IO.Path.GetExtension(fileName), extension, true) != 0)
                            {
                                fileName += extension;
                            }
                            fileDirectory = System.IO.Path.GetDirectoryName(fileName);

                            // ディレクトリとファイル名のチェック
                            if (FileUtil.IsPathTooLong(fileName))
                            {
                                MessageBoxEx.Show(Program.ThisApplication, Properties.Resources.VIEWER_MSG_TOO_LONG_PATH,
                                    Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                return false;
                            }
                            // Only the file-name part is tested for reserved names; the directory
                            // part is not.
                            string fileFullpath = System.IO.Path.GetFileName(fileName);
                            if (FileUtil.ContainsReservedName(fileFullpath))
                            {
                                MessageBoxEx.Show(Program.ThisApplication, Properties.Resources.VIEWER_MSG_INVAID_FILE_CONTAINS_RESERVED_NAME,
                                    Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                return false;
                            }
                        }
                        catch (System.IO.PathTooLongException)
                        {
                            MessageBoxEx.Show(Program.ThisApplication, Properties.Resources.VIEWER_MSG_TOO_LONG_PATH,
                                Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            return false;
                        }
                        //ディレクトリ名とファイル名に問題がない場合にのみディレクトリ名を変更する
                        RegistryAccessor.SetImageFormat(extension);
                        RegistryAccessor.SetImageOutputPath(fileDirectory);

                        // The save result becomes the return value, so a failed save yields false
                        // and the dialog reopens.
                        return SaveBitmap(bmp, fileName);
                    }
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show(Program.ThisApplication, string.Format(Properties.Resources.VIEWER_MSG_FILE_ERROR_FMT, fileName),
                    Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Reached when the dialog is not confirmed with OK, which ends the caller's loop.
            return true;
        }

        /// <summary>指定した画像形式でファイルに保存します
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="fileName"></param>
        private bool SaveBitmap(Bitmap bmp, string fileName)
        {
            // Check fileName validity
            if (string.IsNullOrEmpty(fileName))
                return false;

            try
            {
                // Opening and closing the file for writing first makes access problems raise an
                // exception here, which is caught below and shown as the file error message;
                // OpenWrite creates the file if it does not exist.
                using (System.IO.File.OpenWrite(fileName))
                {
                }

                // The extension is lower-cased, so ".JPG" selects JPEG; any extension other than
                // .jpg or .png, including .bmp, is saved as BMP.
                switch (System.IO.Path.GetExtension(fileName).ToLower())
                {
                    case extensionJpeg:
                        bmp.Save(fileName, ImageFormat.Jpeg);
                        break;
                    case extensionPng:
                        bmp.Save(fileName, ImageFormat.Png);
                        break;
                    default:
                        bmp.Save(fileName, ImageFormat.Bmp);
                        break;
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show(Program.ThisApplication, string.Format(Properties.Resources.VIEWER_MSG_FILE_ERROR_FMT, fileName),
                    Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>画像保存ディレクトリパスを取得します
        /// </summary>
        /// <returns></returns>
        private string GetSaveDirectoryPath()
        {
            string path = RegistryAccessor.GetImageOutputPath();
            // Directory.Exists returns false for a null, empty or missing path, and any of these
            // falls back to the user's Pictures folder.
            if (!System.IO.Directory.Exists(path))
            {
                path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
            }
            return path;
        }

        /// <summary>保存形式のString値から対応するEnum値を返します
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        private SaveFormat GetExtensionEnum(string extension)
        {
            SaveFormat result = SaveFormat.none;
            // Matching is a case-sensitive suffix test against the enum member names, in the order
            // bmp, jpg, png: ".jpg" gives jpg, while ".jpeg" or ".JPG" matches nothing and gives
            // none.
            if (extension.EndsWith((Enum.GetName(typeof(SaveFormat), SaveFormat.bmp))))
            {
                result = SaveFormat.bmp;
            }
            else if (extension.EndsWith((Enum.GetName(typeof(SaveFormat), SaveFormat.jpg))))
            {
                result = SaveFormat.jpg;
            }
            else if (extension.EndsWith((Enum.GetName(typeof(SaveFormat), SaveFormat.png))))
            {
                result = SaveFormat.png;
            }
            return result;
        }

        /// <summary>Enum値から対応する保存形式のString値を返します
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        private string GetExtensionString(SaveFormat format)
        {
            // A format with no case, such as none, yields an empty string.
            string result = string.Empty;
            switch (format)
            {
                case SaveFormat.bmp:
                    result = extensionBmp;
                    break;
                case SaveFormat.jpg:
                    result = extensionJpeg;
                    break;
                case SaveFormat.png:
                    result = extensionPng;
                    break;
            }
            return result;
        }
    }
}
