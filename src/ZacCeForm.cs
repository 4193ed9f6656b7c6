/*
 * Main window that lists the Runs of a ZacData loaded from PathZacData. The list opens per-Run
 * dialogs using 1-based Run numbers. After the data dialog closes, the whole ZacData is reloaded
 * from disk. Import replaces the Runs in memory, saves them and then refreshes the list, while the
 * run dialog changes nothing in the list.
 */
using System;
using System.Windows.Forms;

namespace ZacCe
{
  /// <summary>
  /// Runの一覧から計算条件の編集、計算実行、時間依存ファイルの読込を行うフォーム
  /// </summary>
  public partial class ZacCeForm : Form
  {
    #region フィールド
    private ZacData _zacDat;
    #endregion

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ZacCeForm()
    {
      this.InitializeComponent();
      this.LoadZacData();
    }

    /// <summary>
    /// 設定ファイルを読み込み、Runの一覧を表示する。
    /// </summary>
    private void LoadZacData()
    {
      this._zacDat = new ZacData();
      this._zacDat.Load(this._zacDat.PathZacData);
      this.ShowRuns();
    }

    /// <summary>
    /// Runの一覧を表示する。
    /// </summary>
    private void ShowRuns()
    {
      // Keeps the previous selection across a refresh; no selection (-1) becomes 0.
      int selected = Math.Max(this.lstRun.SelectedIndex, 0);
      this.lstRun.Items.Clear();
      for (int i = 0; i < this._zacDat.ZacVarData.Count; i++)
      {
        ZacVar zacVar = this._zacDat.ZacVarData[i];
        this.lstRun.Items.Add("Run No." + (i + 1) + "  " + zacVar.ZacExVarData.DateTimeRunStart + " - "
          + zacVar.ZacExVarData.DateTimeRunEnd + "  " + string.Join(", ", zacVar.NameLinkedColumn));
      }
      if (this.lstRun.Items.Count > 0)
      {
        // Clamps when the list shrank, e.g. a previous index of 5 with 3 items selects index 2.
        this.lstRun.SelectedIndex = Math.Min(selected, this.lstRun.Items.Count - 1);
      }
    }

    #region ボタンイベントハンドラ
    private void btnData_Click(object sender, EventArgs e)
    {
      if (this.lstRun.SelectedIndex < 0)
      {
        return;
      }
      // Passes the 1-based number shown as "Run No." in the list.
      using (var form = new ZacDataForm(this.lstRun.SelectedIndex + 1))
      {
        form.ShowDialog(this);
      }
      // Reloading replaces the in-memory ZacData, so the list shows what is on disk after the
      // dialog closes.
      this.LoadZacData();
    }

    private void btnRun_Click(object sender, EventArgs e)
    {
      if (this.lstRun.SelectedIndex < 0)
      {
        return;
      }
      using (var form = new RunForm(this.lstRun.SelectedIndex + 1))
      {
        form.ShowDialog(this);
      }
    }

    private void btnImport_Click(object sender, EventArgs e)
    {
      // Import's outcome is not checked; Save and ShowRuns act on whatever Import leaves in
      // _zacDat.
      SelectForm.Import(this._zacDat);
      this._zacDat.Save(this._zacDat.PathZacData);
      this.ShowRuns();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }
    #endregion
  }
}
