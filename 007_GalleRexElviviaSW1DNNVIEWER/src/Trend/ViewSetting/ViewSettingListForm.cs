/*
 * Lets the user browse a folder tree of view-setting files under a fixed root directory, and
 * either apply a chosen file (first constructor) or save the current group setting into a new or
 * existing file (second constructor, which sets isSettingSaved). Every move between folders goes
 * through MoveFolder and RefreshList, which sets currentFolder; RefreshCmbBox then rebuilds
 * folderList in the same order as the combo box items, so a combo index can be used directly as an
 * index into folderList. Preview bitmaps read from files are cached in previewCache by item name
 * and disposed whenever the list is rebuilt and on Dispose. The rename and new-folder dialogs are
 * given callbacks that show a message and throw when they reject a name.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing;
using System.ComponentModel;

using GalleRex.Elvivia.FavoriteMenu;
using GalleRex.Elvivia.SW1DNN_VIEWER.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Properties;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common;
using GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.PlotInfo.EqualInterval;

namespace GalleRex.Elvivia.SW1DNN_VIEWER.Trend.ViewSetting
{
	/// <summary>
	/// Apply and Save are virtual, so a derived form can change what is read from or written into a
	/// file while keeping the browsing, naming and limit checks here.
	/// </summary>
	public class ViewSettingListForm : BaseExtensions.BaseForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button_apply;
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.ListView listView_file;
		private System.Windows.Forms.GroupBox groupBox_preview;
		private System.Windows.Forms.Panel panel_preview;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ImageList imageList_file;
		private System.Windows.Forms.Button button_delete;
		private System.Windows.Forms.Label label_Directry;
		private System.Windows.Forms.ComboBox comboBox_Directry;
		private System.Windows.Forms.Button button_createNewFolder;
		private System.Windows.Forms.Button button_move;
		private System.Windows.Forms.Button button_modify;
		private System.Windows.Forms.Label label_FileName;
		private System.Windows.Forms.TextBox textBox_Filename;
		// 対象のフォルダ/ファイル格納用ディレクトリのフルパス
		private readonly string rootFolderPath = ViewSettingDefine.GetRootFolderPath();
		// ディレクトリ内に作成出来るファイル/フォルダの最大数
		private readonly int maxFileCount = 50;
		// ディレクトリの最大階層数
		private readonly int maxFolderDepth = 3;

		// 描画内容のプレビューを表示するコントロール
		private PictureBox previewArea;
		/// <summary>
		/// Holds the same folders as comboBox_Directry.Items, in the same order; handlers index it
		/// with the combo's SelectedIndex or DrawItem's e.Index, so it is only replaced right after
		/// the items are refilled.
		/// </summary>
		private System.Collections.ArrayList folderList = new System.Collections.ArrayList();
		/// <summary>
		/// Maps file name to decoded preview Bitmap. The bitmaps belong to this form and are
		/// disposed by ClearPreviewCache, which runs on every list rebuild, so a key is only valid
		/// for the folder currently listed.
		/// </summary>
		private Hashtable previewCache;
		private XmlDocument selectedDocument;
		/// <summary>
		/// The folder whose contents the list shows; it is set only in RefreshList and is the
		/// target for saves, new folders and the refresh after a delete or rename.
		/// </summary>
		private DirectoryInfo currentFolder;
		/// <summary>
		/// Passed by ref to ViewSettingApply.Apply, so applying may replace this reference; in save
		/// mode it is the setting written by Save.
		/// </summary>
		protected GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.GroupSetting groupSetting;
		/// <summary>
		/// Snapshot of the graph drawn in the save-mode constructor and embedded in the saved file;
		/// it stays null in apply mode, and then no preview is written.
		/// </summary>
		private Bitmap previewAreaSaveImage;
		/// <summary>
		/// True only when the save-mode constructor ran; DistributeProcessingExe uses it to choose
		/// saving over applying.
		/// </summary>
		private bool isSettingSaved;

		/// <summary>
		/// The preview bitmaps live in a Hashtable, not in components, so they are disposed here
		/// before the designer container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			ClearPreviewCache();

			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 指定したボタンの可否のみを切り替える
		/// </summary>
		private void SetBtnStatus()
		{
			// Rename and delete act on one list item, so they are enabled only while the list
			// itself has focus and one item is selected; with MultiSelect off the count is 0 or 1.
			if (listView_file.Focused
					&& 1 == listView_file.SelectedItems.Count) {
				this.button_modify.Enabled = true;
				this.button_delete.Enabled = true;
			} else {
                this.button_modify.Enabled = false;
				this.button_delete.Enabled = false;
			}
		}




		/// <summary>
		/// 初期化処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ViewSettingListForm_Load(object sender, System.EventArgs e)
		{
			// Refresh makes Exists reflect the disk now; the root is created on first use so the
			// list and combo box always have a folder to show.
			DirectoryInfo rootFolder = new DirectoryInfo(rootFolderPath);
			rootFolder.Refresh();

			if (!rootFolder.Exists) {
				//ディレクトリが無いと思われるので作成する
				rootFolder.Create();
			}

			RefreshList(rootFolder);			/// フォルダ/ファイル一覧取得
			RefreshCmbBox(rootFolder);			/// フォルダ一覧取得
		}

		/// <summary>
		/// ビジブルの変更の後に実行する. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ViewSettingListForm_VisibleChanged(object sender, System.EventArgs e)
		{
			// ビジブルがTrueの時に実行する
			if (!Visible) {
				return;
			}

			// Runs on every change to visible, so the dialog is centered on its owner each time it
			// appears, not only on first load.
			CenterToParent();
		}

		/// <summary>
		/// 「反映ボタン」押下時の処理を行う。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_apply_Click(object sender, System.EventArgs e)
		{
			// A folder selected in the focused list makes this button, which is also the
			// AcceptButton, open that folder instead of applying or saving. Alt+R in the list sets
			// bNotFoldermove, which skips this branch once so the click goes to
			// DistributeProcessingExe even with a folder selected.
			if (listView_file.Focused
					&& 1 == listView_file.SelectedItems.Count
					&& listView_file.SelectedItems[0].Tag is DirectoryInfo
					&& bNotFoldermove == false) {
						// ディレクトリを選択してる時
						MoveFolder(listView_file.SelectedItems[0].Tag as DirectoryInfo);
						RefreshCmbBox(currentFolder);
			} else {
				// 反映処理
				DistributeProcessingExe();
			}
			// The Alt+R override lasts for one click; it is cleared whichever branch ran.
			bNotFoldermove = false;
		}

		/// <summary>
		/// 「削除ボタン」押下時の処理を行う。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_delete_Click(object sender, System.EventArgs e)
		{
			// Tag holds the FileInfo or DirectoryInfo set in RefreshList, and the matching
			// DeleteViewSetting overload is chosen by its type.
			if (1 == listView_file.SelectedItems.Count) {
				ListViewItem item = listView_file.SelectedItems[0];
				if (item.Tag is FileInfo) {
					DeleteViewSetting(item.Tag as FileInfo);
				} else {
					DeleteViewSetting(item.Tag as DirectoryInfo);
				}
				// フォーカス状態による表示の違いをなくすために、強制的にフォーカスを移動させる。
				base.Focus();
				this.listView_file.Focus();
			}
		}

		/// <summary>
		/// 「変更ボタン」押下時の処理を行う。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_modify_Click(object sender, System.EventArgs e)
		{
			if (1 == listView_file.SelectedItems.Count) {
				// Opens a modal rename dialog; the rename itself runs in the
				// DoModifyViewSettingName callback.
				ModifyViewSettingName(listView_file.SelectedItems[0]);
			}
			this.listView_file.Focus();
		}

		/// <summary>
		/// 「一つ上の階層ボタン」押下時の処理を行う。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_move_Click(object sender, System.EventArgs e)
		{
			// Goes up one level. RefreshList disables this button at the root, and MoveFolder
			// refuses any folder outside rootFolderPath, so the root is the upper limit.
			MoveFolder(currentFolder.Parent);
			// Called after MoveFolder so the combo selection matches the newly set currentFolder.
			RefreshCmbBox(currentFolder);
		}

		/// <summary>
		/// リストビューがダブルクリック時の処理を行う。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listView_file_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only left double-clicks act, and the item under the pointer decides the action, not
			// the current selection.
			if (!e.Button.Equals(MouseButtons.Left)) {
				return;
			}

			ListViewItem item = listView_file.GetItemAt(e.X, e.Y);
			if (null == item) {
				return;
			}

			// A file is applied (or the setting saved, in save mode) as with the apply button; a
			// folder is opened.
			if (item.Tag is FileInfo) {
				DistributeProcessingExe();
				return;
			}

			MoveFolder(item.Tag as DirectoryInfo);
			RefreshCmbBox(currentFolder);
		}

		/// <summary>
		/// リスト上の項目変更時の処理を行う。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listView_file_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// A single selected file copies its name into the name box, which in save mode makes
			// it the save target, and shows its preview; a folder or an empty selection clears the
			// preview.
			if (1 == listView_file.SelectedItems.Count) {
				ListViewItem item = listView_file.SelectedItems[0];
				if (item.Tag is FileInfo) {
					// Setting Text raises TextChanged, so ChangeNameText also runs here and
					// matches this same item.
					textBox_Filename.Text = item.Text;
					item.Focused = true;
					item.Selected = true;
					ShowPreview(item);
				} else {
					HidePreview();
				}
			} else {
				HidePreview();
			}

			// ボタンの設定を行う
			SetBtnStatus();
		}

		/// <summary>
		/// 「フォルダ作成ボタン」押下時の処理を行う。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button_createNewFolder_Click(object sender, System.EventArgs e)
		{
			// New folders go under the folder now listed; CreateFolder checks the depth and count
			// limits before opening the name dialog.
			CreateFolder(currentFolder);
			this.listView_file.Focus();
		}

		/// <summary>
		/// コンボボックス上の項目変更時の処理を行う。
		/// 　(プルダウンリストが表示されているときは無効)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox_Directry_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// SelectedIndex maps straight into folderList because RefreshCmbBox fills both in the
			// same order.
			DirectoryInfo info = folderList[comboBox_Directry.SelectedIndex] as DirectoryInfo;
			MoveFolder(info);
			RefreshCmbBox(info);
		}

		/// <summary>
		/// ファイル名欄が変更された時に、一致するリストの項目を選択する。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox_name_TextChanged(object sender, System.EventArgs e)
		{
			ChangeNameText();
		}

		/// <summary>
		/// ファイル名欄が押された時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void textBox_Filename_Enter(object sender, System.EventArgs e)
		{
			// Re-running the match on entry makes the list selection and preview follow whatever
			// name is already typed.
			ChangeNameText();
		}

		/// <summary>
		/// コンボボックスのアイテムを描画する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox_Directry_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// Index -1 means there is no item to paint, so nothing is drawn.
			if (e.Index == -1) {
				return;
			}
			e.DrawBackground();
			e.DrawFocusRectangle();

			DirectoryInfo info = folderList[e.Index] as DirectoryInfo;

			// Only folders under the root are drawn; the relative path cut below is only
			// meaningful for paths that start with rootFolderPath.
			if (!info.FullName.ToUpper().StartsWith(rootFolderPath.ToUpper())) {
				return;
			}

			// 階層分　文字をずらしていく
			int folderNest = info.FullName.Substring(rootFolderPath.Length).Split(new char[] { Path.DirectorySeparatorChar }).Length;

			// folderNest counts the pieces left after cutting rootFolderPath off the full path and
			// splitting on the separator. For <root>\A\B the rest is \A\B, the split gives "", A,
			// B, so 3, and the open list indents by 16 * (3 - 1) = 32 pixels; the root itself
			// gives 1 and no indent.
			if (comboBox_Directry.DroppedDown) {
				// リストが出てる時は階層での表示
				e.Graphics.DrawImage(imageList_file.Images[0], e.Bounds.X + (16 * (folderNest - 1)), e.Bounds.Y);
				e.Graphics.DrawString(comboBox_Directry.Items[e.Index].ToString(), comboBox_Directry.Font, new SolidBrush(e.ForeColor), e.Bounds.X + (16 * (folderNest - 1)) + imageList_file.Images[0].Width, e.Bounds.Y + 2);
			}
			else {
				// 選択された後はフルパスの表示
				e.Graphics.DrawImage(imageList_file.Images[0], e.Bounds.X, e.Bounds.Y);
				string value = "";
				// With the list closed the indent is dropped: item 0 shows its combo text, the
				// root label from resources, and other items show info.ToString() rather than the
				// short name held in Items.
				if (e.Index == 0) {
					value = comboBox_Directry.Items[e.Index].ToString();
				}
				else {
					value = info.ToString(); 
				}
				e.Graphics.DrawString(value, comboBox_Directry.Font, new SolidBrush(e.ForeColor), e.Bounds.X + imageList_file.Images[0].Width, e.Bounds.Y + 2);
			}
		}

        /// <summary>
		/// KeyDown時に行われる処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox_Directry_KeyDown(object sender, KeyEventArgs e)
		{
			// 押されたキーがカーソル[↑][↓]だったら
			if ((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Up)) {
				// プルダウンが非表示の時にプルダウンを表示する
				if (comboBox_Directry.DroppedDown == false) {
					comboBox_Directry.DroppedDown = true;

					// (2. Itemを次へ移す) **コメントアウトすると上下キーでの移動が出来ない
					e.Handled = true;
				}
			} else if ((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Right)) {
				// プルダウンが非表示の時は左右キーでの移動を行わない
				if (comboBox_Directry.DroppedDown == false) {
					// (2. Itemを次へ移す) **コメントアウトすると左右キーでの移動が出来ない
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// プルダウンが非表示になっているときは
		/// 一番最初のアイテムを選択したままになるので
		/// 選択されているアイテムのフォルダに移動させる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBox_Directry_DropDownClosed(object sender, System.EventArgs e)
		{
			// プルダウンが閉じられた時の選択アイテムのパスを参照して移動する
			DirectoryInfo info = folderList[comboBox_Directry.SelectedIndex] as DirectoryInfo;

			// Nothing is done when there is no selection target, no current folder, or the
			// selected path equals the current one, as it does when SelectionChangeCommitted has
			// already moved there.
			if (info == null || currentFolder == null || info.FullName == currentFolder.FullName) {
				// 選択先がnull か 現在と同じだったら
				return;
			} else {
				// select_changeCommitteを使っていないので結構イレギュラーなことをしているにご注意(中央付近と見比べると良いかも)
				MoveFolder(info);
				RefreshCmbBox(info);
			}
		}

		/// <summary>
		/// SetBtnStatus depends on the list having focus, so the buttons are refreshed as soon as
		/// it gains focus.
		/// </summary>
		private void listView_file_Enter(object sender, System.EventArgs e)
		{
			listView_file.Focus();
			SetBtnStatus();
		}

        /// <summary>
        /// Set by Alt+R in the list and cleared at the end of every apply click; while set, the
        /// apply button does not open a selected folder.
        /// </summary>
        private bool bNotFoldermove = false;
		/// <summary>
		/// 下位フォルダ選択時、上位フォルダの保存を行うか否かのチェックに使用する
		/// チェックを外した状態でボタンを押すと、チェックはOnの状態に戻る
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listView_file_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.Alt && Keys.R == e.KeyCode) {
				 bNotFoldermove = true;
			}
		}

		private void listView_file_Leave(object sender, EventArgs e)
		{
			// When focus moves to delete or rename, SetBtnStatus is skipped so those buttons stay
			// enabled for the click. For any other control that control is focused first, so
			// SetBtnStatus sees the list unfocused and disables them.
			if ( !(ActiveControl == this.button_delete 
					|| ActiveControl == this.button_modify)) {
				ActiveControl.Focus();
				SetBtnStatus();
			}
		}

        /// <summary>
		/// リストにファイル一覧を表示する
		/// </summary>
		/// <param name="directory"></param>
		private void RefreshList(DirectoryInfo directory)
		{
			// Refresh makes Exists reflect the disk; a folder deleted meanwhile leaves the list
			// and currentFolder as they were.
			directory.Refresh();
			if (!directory.Exists) {
				return;
			}

			// Clearing also disposes the cached previews, since the cache keys are names from the
			// folder being replaced.
			this.ClearList();
			// currentFolder changes only here, so every navigation passes through this method.
			this.CurrentFolder = directory;

			// サブフォルダを取得する
			DirectoryInfo[] subDirectory = directory.GetDirectories();
			// Folders are listed before files, and each Tag keeps the FileInfo or DirectoryInfo
			// that the other handlers test by type.
			foreach (DirectoryInfo sub in subDirectory) {
				ListViewItem lvitemDirectory = new ListViewItem(sub.Name);
				lvitemDirectory.ImageIndex = (int)ImageType.FOLDER;
				string dateString = DateUtil.MakeDateTimeStringForDateModified(sub.LastWriteTime);
				lvitemDirectory.SubItems.Add(dateString);
				lvitemDirectory.Tag = sub;

				this.listView_file.Items.Add(lvitemDirectory);
			}

			// ファイルを取得する
			FileInfo[] files = directory.GetFiles();
			foreach (FileInfo file in files) {
				ListViewItem lvitemFile = new ListViewItem(file.Name);
				lvitemFile.ImageIndex = (int)ImageType.FILE;
				string dateString = DateUtil.MakeDateTimeStringForDateModified(file.LastWriteTime);
				lvitemFile.SubItems.Add(dateString);
				lvitemFile.Tag = file;

				this.listView_file.Items.Add(lvitemFile);
			}

			// ひとつ上のフォルダに移動するボタン
			if (directory.FullName.ToUpper().Equals(rootFolderPath.ToUpper())) {
				button_move.Enabled = false;
			} else {
				button_move.Enabled = true;
			}
		}

		/// <summary>
		/// コンボボックスにリストを表示する
		/// </summary>
		private void RefreshCmbBox(DirectoryInfo directory)
		{
			// Only a folder under the root rebuilds the combo; otherwise the combo and folderList
			// keep their old contents.
			if (directory.FullName.ToUpper().StartsWith(rootFolderPath.ToUpper())) {
				System.Collections.ArrayList tempFolderList = new System.Collections.ArrayList();

				// ComboBoxのItemsTextに表示用の文字列を追加
				DirectoryInfo info = new DirectoryInfo(ViewSettingDefine.GetRootFolderPath());
				tempFolderList.Add(info);
				// getDir appends depth-first, each folder directly followed by its subfolders,
				// e.g. root, A, A\X, B; DrawItem's indent depends on this order.
				getDir(info, tempFolderList);	// ComboBoxに表示させたい文字列を作成(ビュー設定のフルパスをtempFolderListに入れる( foreach文でgetdir繰り返して入れてる)
 
				// Items.Clear also leaves no item selected; the loop below selects the entry for
				// currentFolder again.
				this.comboBox_Directry.Items.Clear();
				foreach (DirectoryInfo item in tempFolderList) {
					if (item.FullName.ToUpper().Equals(rootFolderPath.ToUpper())) {	// 設定フォルダ直下の場合
						this.comboBox_Directry.Items.Add(Resources.VIEWER_DIRECTRY_DEFFALT);
					} else {
						this.comboBox_Directry.Items.Add(item.Name);
					}
				}

				// ComboBoxの選択位置を設定
				for (int index = 0; index < tempFolderList.Count; index++) {
					DirectoryInfo comboFullPath = tempFolderList[index] as DirectoryInfo;
					if (currentFolder.FullName != comboFullPath.FullName) {
						continue;
					}

					// Seelctする値がComboBoxの数よりも大きい場合はSelectするItemを"0"にする(実機との違いによる処理しわけ)
					if (comboBox_Directry.Items.Count >= index) {
						this.comboBox_Directry.SelectedIndex = index;
						break;
					}
					comboBox_Directry.SelectedIndex = 0;
					break;
				}
				// ComboBoxの最下位ビュー設定のフルパス
				folderList = tempFolderList;
			}
		}

		/// <summary>
		/// ファイルリストの作成
		/// </summary>
		/// <param name="dir">フルパス/ビュー設定/フォルダ名</param>
		private void getDir(DirectoryInfo dir, System.Collections.ArrayList array)
		{
			// Recursive walk. An error while listing a subfolder reaches this catch in the parent
			// call, which shows the message and stops the loop at that level, keeping the folders
			// already added and skipping later siblings.
			foreach (DirectoryInfo item in dir.GetDirectories()) {
				try {
					array.Add(item);
					getDir(item, array);
				} catch (Exception e) {
					MessageUtil.ShowInformationMessage(this, e.Message);
					break;
				}
			}
		}

		/// <summary>
		/// リストを初期化する
		/// </summary>
		private void ClearList()
		{
			// The PictureBox is emptied before the cache disposes the bitmaps, so it never holds a
			// disposed image.
			HidePreview();
			ClearPreviewCache();
			listView_file.Items.Clear();

			// 削除ボタンを押せないようにしておく
			button_delete.Enabled = false;
			button_modify.Enabled = false;
		}

	
		/// <summary>
		/// フォルダを移動する。
		/// </summary>
		/// <param name="directory">移動先のフォルダ</param>
		/// <returns>成否</returns>
		private bool MoveFolder(DirectoryInfo directory)
		{
			// Returns false and changes nothing when the target is gone or lies outside
			// rootFolderPath; the callers shown here ignore the result and refresh the combo
			// either way.
			directory.Refresh();
			if (!directory.Exists) {
				return false;
			}

			// 指定されたフォルダがルートフォルダより以前
			if (!directory.FullName.ToUpper().StartsWith(rootFolderPath.ToUpper())) {
				return false;
			}

			RefreshList(directory);
			base.Focus();
			this.listView_file.Focus();

			return true;
		}

		/// <summary>
		/// リストの内容を変更した時に
		/// 選択中のフォルダ名をずらす処理
		/// </summary>
		private void ChangeNameText()
		{
			try {
				// Looks for an item whose text equals the typed name exactly, case-sensitive; the
				// first match is selected and previewed when it is a file. With no match or an
				// empty box the preview is cleared but the old selection is not removed; finally
				// updates the buttons on every path, including the early return.
				if (textBox_Filename.Text.Length > 0) {
					// ファイル名表示欄の文字列とliviewにある表示名(ファイル/フォルダ)が同じだったら
					for (int i = 0; i < listView_file.Items.Count; i++) {
						if (textBox_Filename.Text.Equals(listView_file.Items[i].Text)) {
							if (listView_file.Items[i].Tag is FileInfo) {
								listView_file.Items[i].Selected = true;
								ShowPreview(listView_file.Items[i]);
							} else {
								HidePreview();
							}

							return;
						}
					}
				}

				HidePreview();
			} finally {
				// ボタンの設定を行う
				SetBtnStatus();
			}
		}

		/// <summary>
		/// 指定した項目のプレビューを表示する
		/// </summary>
		/// <param name="item"></param>
		private void ShowPreview(ListViewItem item)
		{
			// A null result, from a file that can't be read or has no preview, leaves the
			// PictureBox image unchanged.
			Bitmap previewImage = GetPreviewCache(item);
			if (null != previewImage) {
				this.previewArea.Image = previewImage;
			}
		 }

		/// <summary>
		/// プレビューを非表示にする
		/// </summary>
		private void HidePreview()
		{
			this.previewArea.Image = null;
		}

		/// <summary>
		/// キャッシュからプレビューを取得する
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private Bitmap GetPreviewCache(ListViewItem item)
		{
			// キャッシュに存在しなかったら追加する
			if (!previewCache.Contains(item.Text)) {
				FileInfo file = item.Tag as FileInfo;
				Bitmap image = ReadPreview(file.FullName);
				if (null != image) {
					previewCache[item.Text] = image;
				}
			}

			if (previewCache.Contains(item.Text)) {
				return previewCache[item.Text] as Bitmap;
			}
			return null;
		}

		/// <summary>
		/// キャッシュをクリアする。
		/// </summary>
		private void ClearPreviewCache()
		{
			// Each value was put in by GetPreviewCache as a Bitmap, so each is disposed before the
			// table is emptied.
			foreach (DictionaryEntry entry in previewCache) {
				Bitmap image = entry.Value as Bitmap;
				image.Dispose();
			}
			previewCache.Clear();
		}

		/// <summary>
		/// プレビューを読み込む
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		private Bitmap ReadPreview(string fileName)
		{
			try {
				XmlDocument doc = new XmlDocument();
				// With no resolver, loading does not fetch external resources such as DTDs.
				doc.XmlResolver = null;
				doc.Load(fileName);
				ViewSettingReader reader = new ViewSettingReader(doc);
				Bitmap previewImage = null;
				// ViewSettingReader.ReadPreview reports through its return value whether a preview
				// was found; any exception, including a malformed file, also ends in null.
				if (reader.ReadPreview(out previewImage)) {
					return previewImage;
				}
			} catch {
				// ここで落としてloadに失敗したときnullが帰る。
			}
			return null;
		}

		/// <summary>
		/// グラフ設定の削除を行う
		/// </summary>
		/// <param name="file"></param>
		private void DeleteViewSetting(FileInfo file)
		{
			// A file already removed is skipped without a prompt. A failed delete shows a message,
			// yet the list is still rebuilt so it matches the disk.
			file.Refresh();
			if (!file.Exists) {
				return;
			}
			if (!CanDeleteViewSetting(file.Name)) {
				return;
			}

			try {
				file.Delete();
			} catch (Exception) {
				MessageUtil.ShowInformationMessage(this, Resources.VIEWER_VIEW_SETTING_DELETE_ERR);
			}

			RefreshList(currentFolder);
			RefreshCmbBox(currentFolder);
			this.listView_file.Focus();
			SetBtnStatus();
		}

		/// <summary>
		/// グラフ設定の削除を行う
		/// </summary>
		/// <param name="directory"></param>
		private void DeleteViewSetting(DirectoryInfo directory)
		{
			directory.Refresh();
			if (!directory.Exists) {
				return;
			}
			if (!CanDeleteViewSetting(directory.Name)) {
				return;
			}

			try {
				// Delete(true) removes the folder along with all the files and subfolders in it.
				directory.Delete(true);
			} catch (Exception) {
				MessageUtil.ShowInformationMessage(this, Resources.VIEWER_VIEW_SETTING_DELETE_ERR);
			}

			RefreshList(currentFolder);
			RefreshCmbBox(currentFolder);
			this.listView_file.Focus();
			SetBtnStatus();
		}

		/// <summary>
		/// 指定したファイルの削除を行うか、ユーザーに確認する
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private bool CanDeleteViewSetting(string name)
		{
			// The default here is Yes (Button1), unlike the overwrite prompt in
			// CanSaveViewSetting, whose default is No.
			DialogResult result = MessageBoxEx.Show(
				this,
				String.Format(Resources.VIEWER_MSG_DELETE_VIEW_SETTING_FMT, name),
				Define.VIEWER_TITLE,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning,
				MessageBoxDefaultButton.Button1
			);

			if (DialogResult.Yes != result) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// グラフ設定名の変更を行う
		/// </summary>
		private void ModifyViewSettingName(ListViewItem item)
		{
			// The callback and the item's Tag are handed to the dialog; DoModifyViewSettingName
			// takes that Tag back as its option argument, and the current name is prefilled.
			using (ModifyNameForm form = new ModifyNameForm(DoModifyViewSettingName, item.Tag)) {
				form.ModifiedName = item.Text;
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// 名前の修正を行う
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="modifiedName"></param>
		/// <param name="option"></param>
		private void DoModifyViewSettingName(Form owner, string modifiedName, object option)
		{
			// Dispatch is on the runtime type of option; anything that is not a FileInfo goes to
			// the directory overload.
			if (option is FileInfo) {
				DoModifyViewSettingName(owner, modifiedName, option as FileInfo);
			} else {
				DoModifyViewSettingName(owner, modifiedName, option as DirectoryInfo);
			}
		}

		/// <summary>
		/// 名前の修正を行う(File)
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="modifiedName"></param>
		/// <param name="file"></param>
		private void DoModifyViewSettingName(Form owner, string modifiedName, FileInfo file)
		{
			// Each rejected name shows a message on the owner dialog and then throws, so the
			// caller sees the failure as an exception, not a return value. The checks run in
			// order: invalid characters, a leading or trailing period or space, reserved names.
			if (FileUtil.ContainsInvalidFileNameChars(modifiedName)) {
				MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_NAME);
				throw new Exception();
			}
			if (FileUtil.IsFinishPeriod(modifiedName)
				|| FileUtil.IsFinishWhite(modifiedName)	
				|| FileUtil.IsStartPeriod(modifiedName)	
				|| FileUtil.IsStartWhite(modifiedName)) {
				MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_NAME_FINISH_PERIOD_OR_WHITE);
				throw new Exception();
			}
			if (FileUtil.ContainsReservedName(modifiedName)) {
				MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_NAME_CONTAINS_RESERVED_NAME);
				throw new Exception();
			}

			// A file that has vanished since listing throws without a message.
			file.Refresh();
			if (!file.Exists) {
				throw new Exception();
			}

			// Only the last path part changes, so the file stays in its folder; a name equal to
			// the current one skips the length and collision checks and only refreshes.
			string newFullName = Path.Combine(file.Directory.FullName, modifiedName);
			if (file.FullName != newFullName) {
				// 同名ファイルが存在するかどうかをチェック
				if (FileUtil.IsPathTooLong(newFullName)) {
					MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_VIEW_SETTING_NAME_TOO_LONG);
					throw new Exception();
				}
				if (Directory.Exists(newFullName)) {
					MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INPUT_NAME_ALREADY_FOLDER_EXISTS);
					throw new Exception();
				}
				if (File.Exists(newFullName)) {
					MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INPUT_NAME_ALREADY_EXISTS);
					throw new Exception();
				}

				// 名前の変更を行う
				try {
					file.MoveTo(newFullName);
				} catch (PathTooLongException e) {
					MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_VIEW_SETTING_NAME_TOO_LONG);
					// Rethrown after the message so the caller still receives the failure.
					throw e;
				} catch (Exception e) {
					MessageUtil.ShowInformationMessage(owner, e.Message);
					throw e;
				}
			}

			// The renamed file is in currentFolder, since the list only shows that folder, so
			// refreshing it shows the new name.
			RefreshList(currentFolder);
			RefreshCmbBox(currentFolder);
			this.listView_file.Focus();

			SetBtnStatus();
		}

		/// <summary>
		/// 名前の修正を行う(Directory)
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="modifiedName"></param>
		/// <param name="directory"></param>
		private void DoModifyViewSettingName(Form owner, string modifiedName, DirectoryInfo directory)
		{
			if (FileUtil.ContainsInvalidFileNameChars(modifiedName)) {
				MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FOLDER_NAME);
				throw new Exception();
			}
			if (FileUtil.IsFinishPeriod(modifiedName)
				|| FileUtil.IsFinishWhite(modifiedName)	
				|| FileUtil.IsStartPeriod(modifiedName)	
				|| FileUtil.IsStartWhite(modifiedName)) {
				MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_NAME_FINISH_PERIOD_OR_WHITE);
				throw new Exception();
			}
			if (FileUtil.ContainsReservedName(modifiedName)) {
				MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FOLDER_NAME_CONTAINS_RESERVED_NAME);
				throw new Exception();
			}

			directory.Refresh();
			if (!directory.Exists) {
				throw new Exception();
			}

			// Parent.FullName keeps the folder in place; only its last name changes.
			string newFullName = Path.Combine(directory.Parent.FullName, modifiedName);
			if (directory.FullName != newFullName) {
				// 同名ファイルが存在するかどうかをチェック
				if (FileUtil.IsPathTooLong(newFullName)) {
					MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_VIEW_SETTING_NAME_TOO_LONG);
					throw new Exception();
				}
				if (Directory.Exists(newFullName)) {
					MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INPUT_NAME_ALREADY_FOLDER_EXISTS);
					throw new Exception();
				}
				if (File.Exists(newFullName)) {
					MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INPUT_NAME_ALREADY_EXISTS);
					throw new Exception();
				}

				// Renaming a folder changes the path of every file below it, so when the name gets
				// longer each file's new path is checked against 260 characters before anything
				// moves. Renaming A to ABCD adds 3 characters to each path: a file at 258 would
				// reach 261 and the rename is refused. A name no longer than the old one skips the
				// loop.
				string[] arrFile = Directory.GetFiles(directory.FullName, "*", SearchOption.AllDirectories);
				if (0 < modifiedName.Length - directory.Name.Length) {
					for (short i = 0; i < arrFile.Length; i++) {
						string sValid = arrFile[i].Replace(directory.FullName, newFullName);
						if (260 <= sValid.Length) {
							MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_VIEW_SETTING_NAME_TOO_LONG);
							throw new Exception();
						}
					}
				}

				// 名前の変更を行う
				try {
					directory.MoveTo(newFullName);
				} catch (PathTooLongException e) {
					MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_VIEW_SETTING_NAME_TOO_LONG);
					throw e;
				} catch (Exception e) {
					MessageUtil.ShowInformationMessage(owner, e.Message);
					throw e;
				}
			}

			RefreshList(currentFolder);
			RefreshCmbBox(currentFolder);
			this.listView_file.Focus();

			SetBtnStatus();
		}

		/// <summary>
		/// 反映させる依存クラスを振り分けて処理を実行する
		/// </summary>
		private void DistributeProcessingExe()
		{
			// Save mode always saves, whatever is selected; apply mode needs a selected file and
			// reports a message for nothing selected or a folder.
			if (isSettingSaved) {
				SaveViewSetting();
			} else {
				if (0 == listView_file.SelectedItems.Count || listView_file.SelectedItems[0].Tag is DirectoryInfo) {
					MessageUtil.ShowInformationMessage(this, Resources.VIEWER_MSG_VIEW_NO_SELECT_FILE);
				} else {
					ApplyViewSetting(listView_file.SelectedItems[0].Tag as FileInfo);
				}
			}
		}

		/// <summary>
		/// グラフ、関数、トレース描画設定の反映を行う
		/// </summary>
		/// <param name="file"></param>
		private void ApplyViewSetting(FileInfo file)
		{
			// Any exception while applying is reported as not being a view-setting file, naming
			// the file.
			try {
				ViewSettingApply viewSettingApply = new ViewSettingApply();
				// Only a successful apply records the file among recent settings and closes the
				// dialog with OK; a false result leaves it open with no message.
				if (Apply(viewSettingApply, file)) {
					// 最近使用したグラフ設定欄に記録する
					MainFrameController mainFrameController = new MainFrameController();
					RecentViewSettingController recentViewSettingController = new RecentViewSettingController(mainFrameController);
					recentViewSettingController.SaveRecentViewSetting(file.FullName);

					DialogResult = DialogResult.OK;
				}
			} catch {
				MessageBoxEx.Show(this, string.Format(Resources.VIEWER_MSG_NOT_VIEW_SETTING_FILE, file.Name),
					Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// 適用する
		/// </summary>
		/// <param name="viewSettingApply"></param>
		/// <param name="file"></param>
		/// <returns></returns>
		virtual protected bool Apply(ViewSettingApply viewSettingApply, FileInfo file)
		{
			bool isNeedClearGraph;
			// Because groupSetting goes by ref, the field may point to a new object afterwards;
			// the out flag is stored in IsNeedClearGraph.
			bool ret = viewSettingApply.Apply(Owner, file, ref this.groupSetting, out isNeedClearGraph);
			IsNeedClearGraph = isNeedClearGraph;	// プロパティ

			return ret;
		}

		/// <summary>
		/// グラフ、関数、トレース描画設定の保存を行う
		/// </summary>
		private void SaveViewSetting()
		{
			// 書き込むファイル名とそのフルパスを判定する
			string saveFileName = string.Empty;
			// On every false return CanSaveViewSetting has already shown a message, or the user
			// declined to overwrite.
			if (!CanSaveViewSetting(out saveFileName)) {
				this.textBox_Filename.Focus();
				return;	// falseが返ってきた時は、メッセージを表示している
			}

			// ファイルをXmlDocumentに適したかたちで生成
			XmlDocument doc = new XmlDocument();
			// The root element carries the file format version; Save and WritePreview add their
			// content into this document.
			string xml = string.Format("<ViewSettings version=\"{0}\"></ViewSettings>", Common.Definition.FileVersion);
			doc.LoadXml(xml);

			// グラフ設定、関数設定、トレース情報、色情報等をファイルに書き込む
			ViewSettingWriter writer = new ViewSettingWriter(doc);
			Save(writer);
			// The bitmap drawn in the save-mode constructor is embedded so that the apply-mode
			// list can show it through ReadPreview.
			if (null != this.previewAreaSaveImage) {
				writer.WritePreview(this.previewAreaSaveImage);
			}

			// ファイルの作成
			XmlDeclaration xmldecl = null;	
			// The declaration is created last but inserted before the root element so it comes
			// first; its encoding name comes from Define.internalEncoding, and doc.Save writes the
			// stream in that encoding.
			xmldecl = doc.CreateXmlDeclaration("1.0", null, null);	
			xmldecl.Encoding = System.Text.Encoding.GetEncoding(Define.internalEncoding).WebName;
			doc.InsertBefore(xmldecl, doc.DocumentElement);          
			// Whether the file existed is kept so that on failure only a file this call created is
			// removed; an existing file that failed partway is left as is.
			bool fileExists = System.IO.File.Exists(saveFileName);
			try {
				// FileMode.Create truncates an existing file; CanSaveViewSetting has already got
				// consent for that.
				using (FileStream fs = new FileStream(saveFileName, FileMode.Create, FileAccess.Write)) {
					doc.Save(fs);
				}
			} catch (PathTooLongException) {
				MessageUtil.ShowInformationMessage(this, Resources.VIEWER_MSG_VIEW_SETTING_SAVE_NAME_TOO_LONG);
				this.textBox_Filename.Focus();
				return;
			} catch (Exception) {
				if (!fileExists && File.Exists(saveFileName)) {
					try {
						File.Delete(saveFileName);
					} catch {
					}
				}
				MessageBoxEx.Show(this, Resources.VIEWER_DISP_SET_SAVE_ERROR, Define.VIEWER_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.textBox_Filename.Focus();
				return;
			}

			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// 関数グラフ・描画設定の保存を行う
		/// </summary>
		/// <returns>保存可否</returns>
		private bool CanSaveViewSetting(out string saveFileName)
		{
			// デフォルト値設定
			saveFileName = string.Empty;
	
			// 表示欄が空文字だった時
			string fileName = textBox_Filename.Text;
			if (fileName.Equals(string.Empty) && textBox_Filename.Text == "") {
				MessageUtil.ShowInformationMessage(this, Resources.VIEWER_EMPTYTEXT_ERR);
				this.textBox_Filename.Focus();
				return false;
			}

			// ファイル名として不適格だった場合
			if (FileUtil.ContainsInvalidFileNameChars(fileName)) {
				MessageUtil.ShowInformationMessage(this, Resources.VIEWER_MSG_INVAID_NAME);
				return false;
			}

			if (FileUtil.IsFinishPeriod(fileName)
				|| FileUtil.IsFinishWhite(fileName)
				|| FileUtil.IsStartPeriod(fileName)
				|| FileUtil.IsStartWhite(fileName)) {
				MessageUtil.ShowInformationMessage(this, Resources.VIEWER_MSG_INVAID_NAME_FINISH_PERIOD_OR_WHITE);
				return false;
			}

			if (FileUtil.ContainsReservedName(fileName)) {
				MessageUtil.ShowInformationMessage(this, Resources.VIEWER_MSG_INVAID_NAME_CONTAINS_RESERVED_NAME);
				return false;
			}

			// 保存ディレクトリ
			saveFileName = Path.Combine(CurrentFolder.FullName, fileName);
			// ビュー設定が260文字以上ならエラー
			if (FileUtil.IsPathTooLong(saveFileName)) {
				MessageUtil.ShowInformationMessage(this, Resources.VIEWER_MSG_VIEW_SETTING_SAVE_NAME_TOO_LONG);
				return false;
			}

			// ビュー設定のフォルダが指定された時はエラー
			if (Directory.Exists(saveFileName)) {
				MessageUtil.ShowInformationMessage(this, Resources.VIEWER_MSG_SAVE_NAME_ALREADY_FOLDER_EXISTS);
				return false;
			}

			// 指定した名前のファイルがすでに存在したら上書き連絡
			if (File.Exists(saveFileName)) {
				// The default is No, so Enter on the prompt keeps the existing file. A confirmed
				// overwrite returns here, before the count limit, since replacing a file adds
				// none.
				DialogResult result = MessageBoxEx.Show(
						this,
						Resources.VIEWER_MSG_SAVE_NAME_ALREADY_EXISTS_OVERWRITES,
						Define.VIEWER_TITLE,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button2
						);

				if (DialogResult.Yes != result) {
					return false;
				}
				return true;
			}
			
					// ディレクトリ内に存在できるファイルの数 >= Maxファイル数 だった時
			string[] filenameArray = Directory.GetFiles(rootFolderPath, "*", SearchOption.AllDirectories);	
			// The limit counts files in the whole tree under the root, not just this folder: with
			// 49 files one more can be saved, with 50 a new name is refused.
			if (filenameArray.Length >= maxFileCount) {
				MessageUtil.ShowInformationMessage(this, Resources.VIEWER_MSG_VIEW_SETTING_FILE_COUNT_OVER);
				return false;
			}

			return true;
		}

		/// <summary>
		/// グラフ、関数、トレース描画設定のXmlを生成する
		/// </summary>
		virtual protected void Save(ViewSettingWriter writer)
		{
			// Overridable; this base version writes only groupSetting through WriteTrend.
			writer.WriteTrend(this.groupSetting);
		}

		/// <summary>
		/// 新規フォルダを作成する
		/// </summary>
		private void CreateFolder(DirectoryInfo directory)
		{
			// 新規フォルダ作成時の階層制限を超えていないかのチェック
			int folderNest = directory.FullName.Substring(rootFolderPath.Length).Split(new char[] { Path.DirectorySeparatorChar }).Length;
			// Same depth count as in DrawItem: root gives 1, <root>\A gives 2, <root>\A\B gives 3.
			// With maxFolderDepth 3, folders can be created in the root or one level below, so the
			// deepest folder is two levels under the root.
			if (folderNest >= maxFolderDepth) {
				MessageUtil.ShowInformationMessage(this, Resources.VIEWER_MSG_VIEW_SETTING_FOLDER_DEPTH_OVER);
				return;
			}

			// 新規フォルダ作成時に、規定の作成可能数を超えていないかのチェック
			string[] folderNameArray = Directory.GetDirectories(rootFolderPath, "*", SearchOption.AllDirectories);
			// Folders are counted across the whole tree and use the same limit of 50 as files, but
			// files and folders are counted separately.
			if (folderNameArray.Length >= maxFileCount) {
				MessageUtil.ShowInformationMessage(this, Resources.VIEWER_MSG_VIEW_SETTING_FOLDER_COUNT_OVER);
				return;
			}
			// NewFolderForm gets the callback and the parent folder; DoCreateFolder takes that
			// folder back as option.
			using (NewFolderForm form = new NewFolderForm(DoCreateFolder, directory)) {
				form.ShowDialog(this);
			}
		}
		
		/// <summary>
		/// フォルダ作成処理を行う
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="folderName"></param>
		/// <param name="option"></param>
		private void DoCreateFolder(Form owner, string folderName, object option)
		{
			// フォルダ名の不正文字チェック
			if (FileUtil.ContainsInvalidFileNameChars(folderName)) {
				MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FOLDER_NAME);
				throw new Exception();
			}

			// フォルダ名の語頭・語尾のチェック
			if (FileUtil.IsFinishPeriod(folderName)
				|| FileUtil.IsFinishWhite(folderName)
				|| FileUtil.IsStartPeriod(folderName)
				|| FileUtil.IsStartWhite(folderName)) {
				MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_NAME_FINISH_PERIOD_OR_WHITE);
				throw new Exception();
			}

			// 入力したフォルダ名が予約語化のチェック
			if (FileUtil.ContainsReservedName(folderName)) {
				MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INVAID_FOLDER_NAME_CONTAINS_RESERVED_NAME);
				throw new Exception();
			}

			// option is the folder that was current when the new-folder dialog opened.
			DirectoryInfo targetDirectory = option as DirectoryInfo;
			string parent = targetDirectory.FullName;
			string newFolderFullName = Path.Combine(parent, folderName);

			// 同名フォルダ存在のチェック
			if (FileUtil.IsPathTooLong(newFolderFullName)) {
				MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_VIEW_CREATING_NEW_FOLDER_TOO_LONG);
				throw new Exception();
			}
			if (Directory.Exists(newFolderFullName)) {
				MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INPUT_FOLDER_NAME_ALREADY_FOLDER_EXISTS);
				throw new Exception();
			}
			if (File.Exists(newFolderFullName)) {
				MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_INPUT_FOLDER_NAME_ALREADY_VIEW_SETTING_EXISTS);
				throw new Exception();
			}

			// フォルダの作成
			try {
				// On success the list is rebuilt from currentFolder, where the new folder appears;
				// on failure the message is shown and the exception rethrown.
				Directory.CreateDirectory(newFolderFullName);
			} catch (PathTooLongException e) {
				MessageUtil.ShowInformationMessage(owner, Resources.VIEWER_MSG_VIEW_SETTING_SAVE_NAME_TOO_LONG);
				throw e;
			} catch (Exception e) {
				MessageUtil.ShowInformationMessage(owner, e.Message);
				throw e;
			}

			// リストとコンボボックスを更新
			RefreshList(currentFolder);
			RefreshCmbBox(currentFolder);

			SetBtnStatus();
		}
	 
		#region プロパティ
		public XmlDocument SelectedDocument
		{
			get { return this.selectedDocument; }
			private set { this.selectedDocument = value; }
		}

		private DirectoryInfo CurrentFolder
		{
			get { return this.currentFolder; }
			set { this.currentFolder = value; }
		}

		/// <summary>
		/// Set from the out flag of ViewSettingApply.Apply and public, so the code that shows this
		/// dialog can read it.
		/// </summary>
		public bool IsNeedClearGraph { get; protected set; }
		#endregion

		/// <summary>
		/// Apply mode: isSettingSaved stays false, the save-only controls are hidden and the list
		/// takes focus.
		/// </summary>
		public ViewSettingListForm(GalleRex.Elvivia.SW1DNN_VIEWER.Trend.Common.GroupSetting groupSetting)
		 {
			InitializeComponent();

			this.groupSetting = groupSetting;

			// ファイルからの読み込みの形状
			previewArea = new PictureBox();
			// The PictureBox fills the preview panel and shows the bitmaps taken from
			// previewCache.
			previewArea.Dock = DockStyle.Fill;
			this.panel_preview.Controls.Add(previewArea);

			// キャッシュを利用する
			previewCache = new Hashtable();

			Text = Resources.VIEWER_REFRECT_GRAF_SETTING;
			button_apply.Text = Resources.VIEWER_BTN_REFRECT;

			// 保存用のコントロールを非表示にする
			button_createNewFolder.Visible = false;
			label_FileName.Visible = false;
			textBox_Filename.Visible = false;

			// フォーカス指定
			listView_file.Select();
		}
		#region Windows フォーム デザイナで生成されたコード
		// 描画設定からの反映したグラフの形状
		public ViewSettingListForm(GroupSetting groupSetting, GraphPlotInfoManager graphPlotInfoManager, AbstractGraphArea graphArea)
		{
			// Save mode: this flag makes the apply button and double-clicks save the current
			// setting instead of applying a file.
			this.isSettingSaved = true;
			InitializeComponent();

			this.groupSetting = groupSetting;

			// ファイルからの読み込みの形状
			previewArea = new PictureBox();
			previewArea.Dock = DockStyle.Fill;
			this.panel_preview.Controls.Add(previewArea);
			// キャッシュを利用する
			previewCache = new Hashtable();

			// グラフの追加の形状
			AbstractGraphArea graphPreview = new ViewSettingPreviewGraphArea(graphArea);
			graphPreview.Dock = DockStyle.Fill;
			this.panel_preview.Controls.Add(graphPreview);
			// The live graph is placed in the panel only long enough to draw groupSetting and
			// render it into previewAreaSaveImage.
			graphPreview.UpdateGraph(groupSetting, graphPlotInfoManager);

			// プレビュー用画像
			this.previewAreaSaveImage = new Bitmap(graphPreview.Width, graphPreview.Height);
			Rectangle bounds = new Rectangle(0, 0, graphPreview.Width, graphPreview.Height);
			graphPreview.DrawToBitmap(this.previewAreaSaveImage, bounds);
			// After capture only the PictureBox stays in the panel, where existing files' previews
			// appear when selected.
			this.panel_preview.Controls.Remove(graphPreview);


			Text = Resources.VIEWER_REGIST_GRAF_SETTING;
			button_apply.Text = Resources.VIEWER_BTN_REGIST;

			// フォーカス指定
			this.textBox_Filename.Select();
		}
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewSettingListForm));
            this.button_apply = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.listView_file = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.imageList_file = new System.Windows.Forms.ImageList(this.components);
            this.groupBox_preview = new System.Windows.Forms.GroupBox();
            this.panel_preview = new System.Windows.Forms.Panel();
            this.button_delete = new System.Windows.Forms.Button();
            this.label_Directry = new System.Windows.Forms.Label();
            this.comboBox_Directry = new System.Windows.Forms.ComboBox();
            this.button_createNewFolder = new System.Windows.Forms.Button();
            this.button_move = new System.Windows.Forms.Button();
            this.button_modify = new System.Windows.Forms.Button();
            this.label_FileName = new System.Windows.Forms.Label();
            this.textBox_Filename = new System.Windows.Forms.TextBox();
            this.groupBox_preview.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_apply
            // 
            this.button_apply.AccessibleDescription = null;
            this.button_apply.AccessibleName = null;
            resources.ApplyResources(this.button_apply, "button_apply");
            this.button_apply.BackgroundImage = null;
            this.button_apply.Font = null;
            this.button_apply.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_apply.Name = "button_apply";
            this.button_apply.UseVisualStyleBackColor = true;
            this.button_apply.Click += new System.EventHandler(this.button_apply_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.AccessibleDescription = null;
            this.button_cancel.AccessibleName = null;
            resources.ApplyResources(this.button_cancel, "button_cancel");
            this.button_cancel.BackgroundImage = null;
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Font = null;
            this.button_cancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            // 
            // listView_file
            // 
            this.listView_file.AccessibleDescription = null;
            this.listView_file.AccessibleName = null;
            resources.ApplyResources(this.listView_file, "listView_file");
            this.listView_file.BackgroundImage = null;
            this.listView_file.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listView_file.ForeColor = System.Drawing.SystemColors.ControlText;
            this.listView_file.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_file.HideSelection = false;
            this.listView_file.MultiSelect = false;
            this.listView_file.Name = "listView_file";
            this.listView_file.ShowItemToolTips = true;
            this.listView_file.SmallImageList = this.imageList_file;
            this.listView_file.UseCompatibleStateImageBehavior = false;
            this.listView_file.View = System.Windows.Forms.View.Details;
            this.listView_file.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_file_MouseDoubleClick);
            this.listView_file.Leave += new System.EventHandler(this.listView_file_Leave);
            this.listView_file.Enter += new System.EventHandler(this.listView_file_Enter);
            this.listView_file.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_file_ItemSelectionChanged);
            this.listView_file.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_file_KeyDown);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // imageList_file
            // 
            this.imageList_file.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_file.ImageStream")));
            this.imageList_file.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_file.Images.SetKeyName(0, "folder");
            this.imageList_file.Images.SetKeyName(1, "file");
            // 
            // groupBox_preview
            // 
            this.groupBox_preview.AccessibleDescription = null;
            this.groupBox_preview.AccessibleName = null;
            resources.ApplyResources(this.groupBox_preview, "groupBox_preview");
            this.groupBox_preview.BackgroundImage = null;
            this.groupBox_preview.Controls.Add(this.panel_preview);
            this.groupBox_preview.Font = null;
            this.groupBox_preview.Name = "groupBox_preview";
            this.groupBox_preview.TabStop = false;
            // 
            // panel_preview
            // 
            this.panel_preview.AccessibleDescription = null;
            this.panel_preview.AccessibleName = null;
            resources.ApplyResources(this.panel_preview, "panel_preview");
            this.panel_preview.BackgroundImage = null;
            this.panel_preview.Font = null;
            this.panel_preview.Name = "panel_preview";
            // 
            // button_delete
            // 
            this.button_delete.AccessibleDescription = null;
            this.button_delete.AccessibleName = null;
            resources.ApplyResources(this.button_delete, "button_delete");
            this.button_delete.BackgroundImage = null;
            this.button_delete.FlatAppearance.BorderSize = 0;
            this.button_delete.Font = null;
            this.button_delete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_delete.Name = "button_delete";
            this.button_delete.UseVisualStyleBackColor = true;
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            // 
            // label_Directry
            // 
            this.label_Directry.AccessibleDescription = null;
            this.label_Directry.AccessibleName = null;
            resources.ApplyResources(this.label_Directry, "label_Directry");
            this.label_Directry.Name = "label_Directry";
            // 
            // comboBox_Directry
            // 
            this.comboBox_Directry.AccessibleDescription = null;
            this.comboBox_Directry.AccessibleName = null;
            resources.ApplyResources(this.comboBox_Directry, "comboBox_Directry");
            this.comboBox_Directry.BackgroundImage = null;
            this.comboBox_Directry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_Directry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Directry.ForeColor = System.Drawing.SystemColors.ControlText;
            this.comboBox_Directry.FormattingEnabled = true;
            this.comboBox_Directry.Name = "comboBox_Directry";
            this.comboBox_Directry.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_Directry_DrawItem);
            this.comboBox_Directry.SelectionChangeCommitted += new System.EventHandler(this.comboBox_Directry_SelectionChangeCommitted);
            this.comboBox_Directry.DropDownClosed += new System.EventHandler(this.comboBox_Directry_DropDownClosed);
            this.comboBox_Directry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_Directry_KeyDown);
            // 
            // button_createNewFolder
            // 
            this.button_createNewFolder.AccessibleDescription = null;
            this.button_createNewFolder.AccessibleName = null;
            resources.ApplyResources(this.button_createNewFolder, "button_createNewFolder");
            this.button_createNewFolder.BackgroundImage = null;
            this.button_createNewFolder.FlatAppearance.BorderSize = 0;
            this.button_createNewFolder.Font = null;
            this.button_createNewFolder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_createNewFolder.Name = "button_createNewFolder";
            this.button_createNewFolder.UseVisualStyleBackColor = true;
            this.button_createNewFolder.Click += new System.EventHandler(this.button_createNewFolder_Click);
            // 
            // button_move
            // 
            this.button_move.AccessibleDescription = null;
            this.button_move.AccessibleName = null;
            resources.ApplyResources(this.button_move, "button_move");
            this.button_move.BackgroundImage = null;
            this.button_move.FlatAppearance.BorderSize = 0;
            this.button_move.Font = null;
            this.button_move.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_move.Name = "button_move";
            this.button_move.UseVisualStyleBackColor = true;
            this.button_move.Click += new System.EventHandler(this.button_move_Click);
            // 
            // button_modify
            // 
            this.button_modify.AccessibleDescription = null;
            this.button_modify.AccessibleName = null;
            resources.ApplyResources(this.button_modify, "button_modify");
            this.button_modify.BackgroundImage = null;
            this.button_modify.FlatAppearance.BorderSize = 0;
            this.button_modify.Font = null;
            this.button_modify.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_modify.Name = "button_modify";
            this.button_modify.UseVisualStyleBackColor = true;
            this.button_modify.Click += new System.EventHandler(this.button_modify_Click);
            // 
            // label_FileName
            // 
            this.label_FileName.AccessibleDescription = null;
            this.label_FileName.AccessibleName = null;
            resources.ApplyResources(this.label_FileName, "label_FileName");
            this.label_FileName.Font = null;
            this.label_FileName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_FileName.Name = "label_FileName";
            // 
            // textBox_Filename
            // 
            this.textBox_Filename.AccessibleDescription = null;
            this.textBox_Filename.AccessibleName = null;
            resources.ApplyResources(this.textBox_Filename, "textBox_Filename");
            this.textBox_Filename.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBox_Filename.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBox_Filename.BackgroundImage = null;
            this.textBox_Filename.Font = null;
            this.textBox_Filename.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBox_Filename.Name = "textBox_Filename";
            this.textBox_Filename.TextChanged += new System.EventHandler(this.textBox_name_TextChanged);
            this.textBox_Filename.Enter += new System.EventHandler(this.textBox_Filename_Enter);
            // 
            // ViewSettingListForm
            // 
            this.AcceptButton = this.button_apply;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.button_cancel;
            this.Controls.Add(this.textBox_Filename);
            this.Controls.Add(this.button_createNewFolder);
            this.Controls.Add(this.comboBox_Directry);
            this.Controls.Add(this.listView_file);
            this.Controls.Add(this.label_FileName);
            this.Controls.Add(this.button_move);
            this.Controls.Add(this.label_Directry);
            this.Controls.Add(this.groupBox_preview);
            this.Controls.Add(this.button_modify);
            this.Controls.Add(this.button_apply);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_delete);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewSettingListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ViewSettingListForm_Load);
            this.VisibleChanged += new System.EventHandler(this.ViewSettingListForm_VisibleChanged);
            this.groupBox_preview.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
