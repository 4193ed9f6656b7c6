/*
 * Runs a batch of zac.exe calculations from a small dialog and gathers their results. Start passes
 * the run count to a BackgroundWorker, which goes through the runs from the chosen start. For each
 * run it writes an input file and, after the first run, a history file built from the previous
 * run's results. It then launches zac.exe, waits for it and checks the run's zac.out for the end
 * marker. After the last run it merges the Breakthrough and MassBalance results into files with a
 * running total time, writes the Excel workbooks and offers to open the output folder. Stop and
 * the worker share the _zacProcess field, so Stop can kill the calculation that is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ZacCe
{
  public partial class RunForm : Form
  {
    #region 定数定義
    /// <summary>
    /// Written into the previous run's folder and named on the history line of the next run's
    /// input, so run N reads the state that MakeZacHistory derived from run N-1.
    /// </summary>
    private const string HistZac = "histZac.out";
    /// <summary>
    /// Per-run input file that zac.exe receives as its only argument.
    /// </summary>
    private const string InpZac = "zac.inp";
    /// <summary>
    /// Per-run log that IsNormalEnd scans for the end marker once zac.exe exits.
    /// </summary>
    private const string OutZac = "zac.out";
    #endregion

    #region フィールド
    /// <summary>
    /// Holds the loaded settings that every run reads: output directory, comment headers, fixed
    /// column data and per-run variable data.
    /// </summary>
    private ZacData _zacDat;
    /// <summary>
    /// Total run count, taken from the ZacVarData entries. It is the loop bound, the progress scale
    /// and the label denominator.
    /// </summary>
    private int _nRun;
    /// <summary>
    /// Zero-based index of the first run. The worker's loop uses it, and run numbers are i+1.
    /// </summary>
    private int _nStart;
    /// <summary>
    /// Set only while zac.exe is running, so btnStop_Click can kill it. The worker clears it after
    /// disposing the process.
    /// </summary>
    private Process _zacProcess;
    #endregion

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public RunForm(int numStart)
    {
      this.InitializeComponent();

      // Settings are loaded once per form, so edits made elsewhere after the form opens are not
      // seen by the runs.
      this._zacDat = new ZacData();
      this._zacDat.Load(this._zacDat.PathZacData);
      this._nRun = this._zacDat.ZacVarData.Count;

      // Converts the one-based run number to a loop index. For example, numStart 3 gives 2, so
      // runs 3..nRun execute, and run 3's history needs run 2's results already in zac0002.
      this._nStart = numStart-1;
      
      // Handlers are attached here, once, because the designer does not wire the worker's events.
      this.wrkCalc.DoWork += WrkCalc_DoWork;
      this.wrkCalc.ProgressChanged += wrkCalc_ProgressChanged;
      this.wrkCalc.RunWorkerCompleted += wrkCalc_RunWorkerCompleted;
    }

    /// <summary>
    /// ワーカースレッドで実行される処理
    /// </summary>
    private void WrkCalc_DoWork(object sender, DoWorkEventArgs e)
    {
      BackgroundWorker bw = (BackgroundWorker)sender;
      // The argument is _nRun from btnStart_Click, so the loop always ends at the last configured
      // run.
      int arg = (int)e.Argument;

      for (int i = this._nStart; i < arg; i++)
      {
        // ユーザーが[中止]ボタンをクリックしたかを判定
        if (bw.CancellationPending)
        {
          // Setting Cancel makes RunWorkerCompleted see a cancelled run. Aggregation and Excel
          // output are skipped.
          e.Cancel = true;
          return;
        }

        // Progress is reported before the input is built, so the bar and label show the run about
        // to start. For run 3 of 5 it shows "Run No.3/5".
        bw.ReportProgress(i + 1);

        // zacに渡すinpファイルを作成
        string fileInp = this.MakeZacInput(i + 1);
        // An empty path means MakeZacHistory failed and already showed its message. The worker
        // then ends without cancelling and without error, so the completion handler only resets
        // the form.
        if (fileInp.Equals(string.Empty))
        {
          return;
        }

        // zac起動
        var psi = new ProcessStartInfo();
        psi.FileName = "zac.exe";
        // The path is quoted so that an output directory containing spaces reaches zac.exe as one
        // argument.
        psi.Arguments = "\"" + fileInp + "\"";
        // The checkbox text means "don't show the console". CreateNoWindow only takes effect when
        // UseShellExecute is false, so both are set together.
        if (this.chkDispConsole.Checked)
        {
          psi.CreateNoWindow = true;
          psi.UseShellExecute = false;
        }

        // Stored in the field before the blocking wait, so a Stop click during the wait can find
        // and kill this process.
        this._zacProcess = Process.Start(psi);
        this._zacProcess.WaitForExit();
        this._zacProcess.Dispose();
        this._zacProcess = null;

        // zac異常終了のチェック
        if (!bw.CancellationPending)
        {
          // Skipped after a Stop, because a killed process leaves an incomplete zac.out that would
          // otherwise raise a second error message. The next loop pass then reports the
          // cancellation.
          if (!this.IsNormalEnd(i + 1))
          {
            MessageBox.Show(@"計算が異常終了しました。", @"計算実行時のエラー",
              MessageBoxButtons.OK, MessageBoxIcon.Error);

            e.Cancel = true;
            return;
          }
        }
      }

      // ファイル集約
      this.AggregateResult();

      // nRun+1 makes the progress handler switch the label to the Excel stage. The bar's Maximum
      // is nRun+2, so this value stays in range.
      bw.ReportProgress(arg + 1);

      // outputフォルダ内のBreakthrough.out, MassBalance.outをxlsx形式で作成
      var outExcel = new OutExcel();
      // Workbooks are written for every run from 1, matching the aggregation range.
      for (int iRun = 1; iRun <= arg; iRun++)
      {
        outExcel.OutXlsxZac(_zacDat.OutputDir, iRun);
      }
      outExcel.OutXlsxAgg(_zacDat.OutputDir);

      bw.ReportProgress(arg + 2);

      // Called with the output folder and the configured temporary CSV name once all workbooks are
      // written.
      CommonFunctions.find_removed_columns_and_generate_csv(_zacDat.OutputDir, _zacDat.TempCsvFileName);

      // エクスプローラーをoutputフォルダに移動
      DialogResult result = MessageBox.Show("計算が終了しました。\n次の出力フォルダを開きますか？\n" + this._zacDat.OutputDir,
        "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
      // e.Result is set only on Yes. On No the method returns first and Result stays null. The
      // completion handler does not read it.
      if (result.Equals(DialogResult.Yes))
      {
        // Passing a folder path to Process.Start opens it through the shell.
        Process.Start(this._zacDat.OutputDir);  // outputフォルダをExplorer上に表示
      }
      else
      {
        return;
      }

      e.Result = arg;
    }

    /// <summary>
    /// 進捗が変更された時に実行される処理
    /// </summary>
    private void wrkCalc_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      // Values come from ReportProgress in DoWork: i+1 during runs, then nRun+1 and nRun+2, all
      // within the 0..nRun+2 range set by btnStart_Click.
      this.pgbRun.Value = e.ProgressPercentage;
      this.lblRun.Text = @"Run No." + e.ProgressPercentage.ToString() + "/" + this._nRun;

      // Any value past the run count belongs to the post-processing stages. The label then stops
      // showing a run number.
      if (e.ProgressPercentage>=this._nRun+1)
      {
        this.lblRun.Text = "EXCELに出力中";
      }

    }

    /// <summary>
    /// 計算完了時に実行される処理
    /// </summary>
    private void wrkCalc_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Only unhandled exceptions from DoWork arrive here. Cancellation and the history-failure
      // return both finish without an error.
      if (e.Error != null)
      {
        MessageBox.Show(e.Error.Message, "計算実行時のエラー",
          MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      // The controls return to the idle state that btnStart_Click left, whatever way the work
      // ended.
      this.btnStart.Enabled = true;
      this.btnStop.Enabled = false;
      this.btnBack.Enabled = true;
      this.pgbRun.Minimum = 0;
      this.pgbRun.Maximum = this._nRun + 2;
      this.pgbRun.Value = 0;
      this.lblRun.Text = "Run No.";
    }


    #region ボタンイベントハンドラ
    private void btnStart_Click(object sender, EventArgs e)
    {
      // Guards against a second RunWorkerAsync, which would throw while the worker is busy.
      if (this.wrkCalc.IsBusy)
      {
        return;
      }

      this.btnStart.Enabled = false;
      this.btnStop.Enabled = true;
      // Back is disabled so the form cannot close while the worker and zac.exe are still running.
      this.btnBack.Enabled = false;
      this.pgbRun.Minimum = 0;
      // Two extra steps beyond the run count leave room for the aggregation and Excel stages on
      // the bar.
      this.pgbRun.Maximum = this._nRun+2;
      this.pgbRun.Value = 0;
      this.wrkCalc.WorkerReportsProgress = true;
      this.wrkCalc.WorkerSupportsCancellation = true;

      // Passes the total run count. DoWork starts from _nStart and runs up to this bound.
      this.wrkCalc.RunWorkerAsync(this._nRun);
    }

    private void btnStop_Click(object sender, EventArgs e)
    {
      // Only sets a flag. The worker sees it at the start of its next iteration, or right after
      // zac.exe exits.
      this.wrkCalc.CancelAsync();

      MessageBox.Show(@"計算の実行が中止されました。", @"計算実行の中止",
        MessageBoxButtons.OK, MessageBoxIcon.Error);

      // Reads the field once into a local, because the worker thread may set it to null at any
      // moment after the process exits.
      Process zacProcess = this._zacProcess;
      if (zacProcess != null)
      {
        try
        {
          // Killing the process lets WaitForExit in the worker return, so cancellation takes
          // effect without waiting for the calculation to finish.
          zacProcess.Kill();
        }
        catch (InvalidOperationException)
        {
          // 既に終了した、または破棄されたプロセス
        }
      }
    }

    private void btnBack_Click(object sender, EventArgs e)
    {
      this.Close();
    }
    #endregion

    /// <summary>
    /// 選択したRunに関するinputファイルを作成する。
    /// </summary>
    /// <param name="iRun">Run番号</param>
    private string MakeZacInput(int iRun)
    {
      // "zac" is appended straight to OutputDir, and the padded run number follows. For run 7 the
      // folder is OutputDir + "zac0007".
      string runDir = this._zacDat.OutputDir + @"zac";
      var runPath = new StringBuilder(runDir);
      runPath.Append(iRun.ToString("D4"));
      if (!Directory.Exists(runPath.ToString()))
      {
        Directory.CreateDirectory(runPath.ToString());
      }

      //ファイルを作成(inputファイル作成
      var s = new StringBuilder();

      // The time section is the count of checked times, then one "time,1," line per checked time
      // except the last, then the last time with no trailing comma. For times 10,20,30 checked
      // true,false,true, it writes 2, "10,1," and "30,1".
      s.Append(this._zacDat.Comments.CommentTime);
      var zacExVarData = this._zacDat.ZacVarData[iRun-1].ZacExVarData;
      // An empty ElapsedTime array makes the index on the final time line fail with an exception.
      int jElmTime = zacExVarData.ElapsedTime.Length;
      int nResultSet = 0;
      for (int j = 0; j < jElmTime; j++)
      {
        if (zacExVarData.ChkElapsedTime[j])
        {
          nResultSet += 1;
        }
      }
      s.Append(nResultSet);
      s.Append(Environment.NewLine);
      for (int j = 0; j < jElmTime-1; j++)
      {
        if (zacExVarData.ChkElapsedTime[j])
        {
          s.Append(zacExVarData.ElapsedTime[j]);
          s.Append(",");
          s.Append(1);
          s.Append(",");
          s.Append(Environment.NewLine);
        }
      }
      // The final time is always written, checked or not, because it is the run's end time.
      // MakeZacHistory uses the same value to find this run's result file.
      s.Append(zacExVarData.ElapsedTime[jElmTime-1]);
      s.Append(",");
      s.Append(1);
      s.Append(Environment.NewLine);

      s.Append(this._zacDat.Comments.CommentOutDir);
      s.Append(runPath.ToString());
      s.Append(Path.DirectorySeparatorChar);
      s.Append(Environment.NewLine);

      s.Append(this._zacDat.Comments.CommentTolerance);
      s.Append(this._zacDat.AbsToleranceDae);
      s.Append(", ");
      s.Append(this._zacDat.RelToleranceDae);
      s.Append(Environment.NewLine);

      s.Append(this._zacDat.Comments.CommentHistory);
      var fileHist = new StringBuilder();
      // Run 1 starts with no history. Later runs point to histZac.out in the previous run's
      // folder, which must be written before this input is used.
      if (iRun<=1)
      {
        fileHist.Append("no");
      }
      else
      {
        fileHist.Append(runDir);
        fileHist.Append((iRun-1).ToString("D4"));
        fileHist.Append(Path.DirectorySeparatorChar);
        fileHist.Append(HistZac);
        if (!this.MakeZacHistory(iRun, fileHist.ToString()))
        {
          // An empty string tells DoWork to stop the batch without launching zac.exe for this run.
          return string.Empty;
        }
      }
      s.Append(fileHist.ToString());
      s.Append(Environment.NewLine);

      s.Append(this._zacDat.Comments.CommentChromatography);
      s.Append(this._zacDat.ZacVarData[iRun-1].ZacExVarData.ConcInlet);
      s.Append(Environment.NewLine);
      s.Append(this._zacDat.ZacVarData[iRun-1].NumberLinkedColumns);
      s.Append(Environment.NewLine);

      double flowVelocity = this._zacDat.ZacVarData[iRun-1].ZacExVarData.FlowVelocity;
      // Writes one block per linked column in series. IndexLinkedColumn maps each position to its
      // entry in ZacFixData.
      for (int iCol = 0; iCol < this._zacDat.ZacVarData[iRun-1].NumberLinkedColumns; iCol++)
      {
        s.Append(this._zacDat.ZacVarData[iRun-1].NameLinkedColumn[iCol]);
        s.Append(Environment.NewLine);
        // A fixed 0.0 is written on the second line of each column block.
        s.Append(0.0);
        s.Append(Environment.NewLine);

        int jCol = this._zacDat.ZacVarData[iRun-1].IndexLinkedColumn[iCol];

        s.Append(this._zacDat.ZacFixData[jCol].NumberCollocationsCol);
        s.Append(", ");
        s.Append(this._zacDat.ZacFixData[jCol].NumberCollocationsPar);
        s.Append(Environment.NewLine);
        s.Append(this._zacDat.ZacFixData[jCol].NumberElementsCol);
        s.Append(Environment.NewLine);

        // The first column converts the run's flow velocity with a previous porosity of 1.0. Each
        // later column converts the velocity just computed using the previous column's porosity,
        // so the values chain through the series.
        if (iCol == 0)
        {
          flowVelocity = this._zacDat.CalcFlowLinkedColumn(flowVelocity, 1.0, this._zacDat.ZacFixData[jCol].PorosityCol);
        }
        else
        {
          int jPrev = this._zacDat.ZacVarData[iRun-1].IndexLinkedColumn[iCol-1];
          flowVelocity = this._zacDat.CalcFlowLinkedColumn(
             flowVelocity, this._zacDat.ZacFixData[jPrev].PorosityCol, this._zacDat.ZacFixData[jCol].PorosityCol);
        }

        s.Append(flowVelocity);
        s.Append(", ");

        s.Append(this._zacDat.ZacFixData[jCol].LengthCol);
        s.Append(", ");
        s.Append(this._zacDat.ZacFixData[jCol].PorosityCol);
        s.Append(", ");

        s.Append(this._zacDat.ZacVarData[iRun-1].ZacInVarData[iCol].DiffusivityCol);
        s.Append(Environment.NewLine);

        s.Append(this._zacDat.ZacFixData[jCol].RadiusPar);
        s.Append(", ");

        s.Append(this._zacDat.ZacFixData[jCol].PorosityPar);
        s.Append(", ");

        s.Append(this._zacDat.ZacVarData[iRun-1].ZacInVarData[iCol].DiffusivityPar);
        s.Append(", ");

        s.Append(this._zacDat.ZacVarData[iRun-1].ZacInVarData[iCol].FilmTransferPar);
        s.Append(Environment.NewLine);

        double hybridA = 0.0;
        double hybridB = 0.0;
        double hybridMa = 0.0;
        double hybridMb = 0.0;
        double hybridBeta = 0.0;
        // Flag 0 uses the per-column isotherm parameters as given. Flag 1 derives A from CalcKd
        // with the run's ConcCl, and sets B to 0 and Ma, Mb and Beta to 1. Any other flag leaves
        // all five at 0.0.
        if (this._zacDat.ZacVarData[iRun-1].ZacInVarData[iCol].FlagAdsorption==0)
        {
          hybridA = this._zacDat.ZacVarData[iRun-1].ZacInVarData[iCol].HybridA;
          hybridB = this._zacDat.ZacVarData[iRun-1].ZacInVarData[iCol].HybridB;
          hybridMa = this._zacDat.ZacVarData[iRun-1].ZacInVarData[iCol].HybridMa;
          hybridMb = this._zacDat.ZacVarData[iRun-1].ZacInVarData[iCol].HybridMb;
          hybridBeta = this._zacDat.ZacVarData[iRun-1].ZacInVarData[iCol].HybridBeta;
        }
        else if (this._zacDat.ZacVarData[iRun-1].ZacInVarData[iCol].FlagAdsorption==1)
        {
          hybridA = this._zacDat.CalcKd(this._zacDat.ZacVarData[iRun-1].ZacInVarData[iCol].Kd_A,
            this._zacDat.ZacVarData[iRun-1].ZacInVarData[iCol].Kd_B, this._zacDat.ZacVarData[iRun-1].ZacExVarData.ConcCl);
          hybridB = 0.0;
          hybridMa = 1.0;
          hybridMb = 1.0;
          hybridBeta = 1.0;
        }
        s.Append(hybridA);
        s.Append(", ");
        s.Append(hybridB);
        s.Append(", ");
        s.Append(hybridMa);
        s.Append(", ");
        s.Append(hybridMb);
        s.Append(", ");
        s.Append(hybridBeta);
        s.Append(Environment.NewLine);
      }

      // ファイルのパスと名前
      string fileInp = this._zacDat.OutputDir + @"zac" + iRun.ToString("D4") + Path.DirectorySeparatorChar + InpZac;

      // オブジェクトを初期化してファイルに出力
      using (var sw = new StreamWriter(fileInp, false, Encoding.Default))
      {
        // Encoding.Default is the system code page, and zac.exe reads the file in that code page.
        // The same encoding is used for all files written and read here.
        sw.Write(s.ToString());
      }

      // Returns the same path that DoWork quotes as zac.exe's argument.
      return fileInp;
    }
    
    /// <summary>
    /// 選択したRunに関するhistファイルを作成する。
    /// </summary>
    /// <param name="iRun">Run番号</param>
    private bool MakeZacHistory(int iRun, string histFile)
    {
      // 前のRunのout形式結果ファイルを探す
      var dirZacRun = new StringBuilder(this._zacDat.OutputDir);
      // A separator is added here, unlike MakeZacInput, so the directory path contains a doubled
      // separator when OutputDir already ends with one.
      dirZacRun.Append(Path.DirectorySeparatorChar);
      dirZacRun.Append(@"zac");
      dirZacRun.Append((iRun-1).ToString("D4"));
      var fileOut = new StringBuilder(dirZacRun.ToString());
      fileOut.Append(Path.DirectorySeparatorChar);
      fileOut.Append(@"zac");
      int iTime = this._zacDat.ZacVarData[iRun-2].ZacExVarData.ElapsedTime.Length;
      // The result file is named after the previous run's final time with nine integer digits and
      // three decimals. For example, 1440 gives "zac000001440.000.out".
      fileOut.Append(this._zacDat.ZacVarData[iRun-2].ZacExVarData.ElapsedTime[iTime-1].ToString(@"000000000.000"));
      fileOut.Append(".out");

      #region 前のRunのout形式結果ファイルを読み込む
      int numVarZac = 0;
      string[] nameVarZac = null;
      int[] numColPar = null;
      int[] numColZone = null;
      int[] numParZone = null;
      string[] lenCol = null;
      int[] numPts = null;
      int[] numNodes = null;
      string[][] zone = null;
      string[][] nodes = null;
      string[][] col = null;
      string[][][] gc = null;
      string[][][] gp = null;

      try
      {
        using (var sr = new StreamReader(fileOut.ToString(), Encoding.Default))
        {
          string line = sr.ReadLine();
          // Layout read: the variable count, then for each variable a header line, a point count
          // with its values spread over lines, and a node count with its values. After that come
          // the data blocks.
          numVarZac = int.Parse(line.Trim());
          nameVarZac = new string[numVarZac];
          numColPar = new int[numVarZac];
          numColZone = new int[numVarZac];
          numParZone = new int[numVarZac];
          lenCol = new string[numVarZac];
          numPts = new int[numVarZac];
          numNodes = new int[numVarZac];
          zone = new string[numVarZac][];
          nodes = new string[numVarZac][];

          for (int iVar = 0; iVar < numVarZac; iVar++)
          {
            line = sr.ReadLine();
            string[] tokens = line.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            nameVarZac[iVar] = tokens[0];
            numColPar[iVar] = int.Parse(tokens[1]);
            numColZone[iVar] = int.Parse(tokens[2]);
            numParZone[iVar] = int.Parse(tokens[3]);
            lenCol[iVar] = tokens[4];

            line = sr.ReadLine();
            numPts[iVar] = int.Parse(line.Trim());
            zone[iVar] = new string[ numPts[iVar] ];
            int iStart = 0;
            int iFin = 0;
            // Reads whitespace-separated values over as many lines as needed until numPts values
            // are collected. A line holding more values than remain throws and ends in the catch
            // below.
            while ((line = sr.ReadLine()) != null)
            {
              string[] zoneTokens = line.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
              iFin = iFin+zoneTokens.Length;
              int jj = -1;
              for(int i=iStart;i<iFin;i++){
                jj = jj + 1;
                zone[iVar][i] = zoneTokens[jj];
              }
              iStart = iFin;
              if (iFin >=numPts[iVar]){
                break;
              }
            }

            line = sr.ReadLine();
            numNodes[iVar] = int.Parse(line.Trim());
            nodes[iVar] = new string[numNodes[iVar]];
            iStart =0;
            iFin = 0;
            while ((line = sr.ReadLine()) != null)
            {
              string[] nodeTokens = line.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
              iFin = iFin+nodeTokens.Length;
              int jj = -1;
              for(int i=iStart;i<iFin;i++){
                jj = jj + 1;
                nodes[iVar][i] = nodeTokens[jj];
              }
              iStart = iFin;
              if (iFin >=numNodes[iVar]){
                break;
              }
            }
          }

          col = new string[numVarZac][];
          gc = new string[numVarZac][][];
          gp = new string[numVarZac][][];

          // 各カラムの値を代入
          for (int iVar = 0; iVar < numVarZac; iVar++)
          {
            // This line is the variable's name line in the data block. It is read only to skip it.
            line = sr.ReadLine();
            col[iVar] = new string[numPts[iVar]];
            gc[iVar] = new string[numPts[iVar]][];
            gp[iVar] = new string[numPts[iVar]][];
            for(int iVarPos = 0; iVarPos < numPts[iVar]; iVarPos++)
            {
              gc[iVar][iVarPos] = new string[numNodes[iVar]];
              gp[iVar][iVarPos] = new string[numNodes[iVar]];
              line = sr.ReadLine();
              // Each data row holds one col value, then numNodes gc values, then numNodes gp
              // values. iToken starts past the col value.
              string[] tokens = line.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
              col[iVar][iVarPos] = tokens[0];
              int iToken = 0;
              for (int id = 0; id < numNodes[iVar]; id++)
              {
                iToken++;
                gc[iVar][iVarPos][id] = tokens[iToken];
              }
              for (int id = 0; id < numNodes[iVar]; id++)
              {
                iToken++;
                gp[iVar][iVarPos][id] = tokens[iToken];
              }
            }
          }
        }
      }
      catch (Exception)
      {
        // Any failure while reading ends here: a missing file, a bad number, or a short line. The
        // message asks the user to pick another start run, and false makes MakeZacInput return an
        // empty path.
        MessageBox.Show("前のRunの計算結果が見つかりませんでした。他のRun番号を選択してください。",
                        "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      #endregion

      #region 直列カラムについて、iRun回目の計算に登場する変数だけ
      // 前のRunと今回のRunの間で使われるカラム
      int[] indexColumn = new int[this._zacDat.ZacVarData[iRun-1].NumberLinkedColumns];
      for (int iCol = 0; iCol < indexColumn.Length; iCol++)
      {
        indexColumn[iCol] = this._zacDat.ZacVarData[iRun-1].IndexLinkedColumn[iCol];

        // Each column starts encoded as -(fixed index)-1, so a negative value means "not in the
        // previous output". For example, fixed index 2 becomes -3. If the name is found in the
        // previous results, the value is replaced with that non-negative position.
        indexColumn[iCol] = -indexColumn[iCol] - 1;

        for (int iVar = 0; iVar < nameVarZac.Length; iVar++)
        {
          if (this._zacDat.ZacVarData[iRun-1].NameLinkedColumn[iCol] == nameVarZac[iVar])
          {
            indexColumn[iCol] = iVar;
            break;
          }
        }
      }

      // histファイルに記述する変数を定義
      string[] nameVarHist = new string[indexColumn.Length];
      int[] numColParHist = new int[indexColumn.Length];
      int[] numColZoneHist = new int[indexColumn.Length];
      int[] numParZoneHist = new int[indexColumn.Length];
      string[] lenColHist = new string[indexColumn.Length];
      int[] numPtsHist = new int[indexColumn.Length];
      int[] numNodesHist = new int[indexColumn.Length];
      string[][] zoneHist = new string[indexColumn.Length][];
      string[][] nodesHist = new string[indexColumn.Length][];
      string[][] colHist = new string[indexColumn.Length][];
      string[][][] gcHist = new string[indexColumn.Length][][];
      string[][][] gpHist = new string[indexColumn.Length][][];

      // 前のRunと今回のRunの間で使われる直列カラムのうち、
      // 前のRunで計算されていた直列カラム
      for (int iCol = 0; iCol < indexColumn.Length; iCol++)
      {
        // Columns found in the previous run copy its geometry and values, so zac.exe continues
        // from that state.
        if (indexColumn[iCol] >= 0)
        {
          nameVarHist[iCol] = nameVarZac[indexColumn[iCol]];
          numColParHist[iCol] = numColPar[indexColumn[iCol]];
          numColZoneHist[iCol] = numColZone[indexColumn[iCol]];
          numParZoneHist[iCol] = numParZone[indexColumn[iCol]];
          lenColHist[iCol] = lenCol[indexColumn[iCol]];
          numPtsHist[iCol] = numPts[indexColumn[iCol]];
          numNodesHist[iCol] = numNodes[indexColumn[iCol]];
          zoneHist[iCol] = new string[numPtsHist[iCol]];
          colHist[iCol] = new string[numPtsHist[iCol]];
          gcHist[iCol] = new string[numPtsHist[iCol]][];
          gpHist[iCol] = new string[numPtsHist[iCol]][];
          for(int iVar=0; iVar<numPtsHist[iCol];iVar++){
            zoneHist[iCol][iVar] = zone[indexColumn[iCol]][iVar];
            colHist[iCol][iVar] = col[indexColumn[iCol]][iVar];
            gcHist[iCol][iVar] = new string[numNodesHist[iCol]];
            gpHist[iCol][iVar] = new string[numNodesHist[iCol]];
            for(int jVar=0; jVar<numNodesHist[iCol];jVar++){
              gcHist[iCol][iVar][jVar] = gc[indexColumn[iCol]][iVar][jVar];
              gpHist[iCol][iVar][jVar] = gp[indexColumn[iCol]][iVar][jVar];
            }
          }
          nodesHist[iCol] = new string[numNodesHist[iCol]];
          for(int iVar=0; iVar<numNodesHist[iCol];iVar++){
            nodesHist[iCol][iVar]= nodes[indexColumn[iCol]][iVar];
          }
        }
        // 前のRunと今回のRunの間で使われる直列カラムのうち、
        // 前のRunで計算されていなかった直列カラム
        else
        {
          // Decodes the negative marker back to the fixed-data index. For example, -3 gives 2.
          var jCol = -indexColumn[iCol] - 1;
          nameVarHist[iCol] = this._zacDat.ColumnName[jCol];
          numColParHist[iCol] = this._zacDat.ZacFixData[jCol].NumberCollocationsCol;
          numColZoneHist[iCol] = this._zacDat.ZacFixData[jCol].NumberCollocationsPar;
          numParZoneHist[iCol] = this._zacDat.ZacFixData[jCol].NumberElementsCol;
          lenColHist[iCol] = this._zacDat.ZacFixData[jCol].LengthCol.ToString();
          // Point and node counts are derived from the fixed settings for a column the previous
          // run lacked. For example, 4 elements and 3 column collocations give 4*(3+1)+1 = 17
          // points, and 2 particle collocations give 4 nodes. All values are zero-filled.
          numPtsHist[iCol] = numParZoneHist[iCol]*(numColParHist[iCol]+2-1)+1;
          numNodesHist[iCol] = numColZoneHist[iCol]+2;
          zoneHist[iCol] = new string[numPtsHist[iCol]];
          colHist[iCol] = new string[numPtsHist[iCol]];
          gcHist[iCol] = new string[numPtsHist[iCol]][];
          gpHist[iCol] = new string[numPtsHist[iCol]][];
          for(int iVar=0; iVar<numPtsHist[iCol];iVar++){
            zoneHist[iCol][iVar] = "0.0";
            colHist[iCol][iVar] = "0.0";
            gcHist[iCol][iVar] = new string[numNodesHist[iCol]];
            gpHist[iCol][iVar] = new string[numNodesHist[iCol]];
            for(int jVar=0; jVar<numNodesHist[iCol];jVar++){
              gcHist[iCol][iVar][jVar] = "0.0";
              gpHist[iCol][iVar][jVar] = "0.0";
            }
          }
          nodesHist[iCol] = new string[numNodesHist[iCol]];
          for(int iVar=0; iVar<numNodesHist[iCol];iVar++){
            nodesHist[iCol][iVar] = "0.0";
          }
        }
      }
      #endregion

      #region ファイルを作成(histファイル作成
      var s = new StringBuilder();

      // The writer mirrors the reader's layout: a count, then per-column headers with points and
      // nodes ten to a line, then data blocks headed by the name. The history file can therefore
      // be parsed the same way as a result file.
      s.Append(indexColumn.Length);
      s.Append(Environment.NewLine);
      for (int iCol = 0; iCol < indexColumn.Length; iCol++)
      {
        s.Append(nameVarHist[iCol]);
        s.Append(" ");
        s.Append(numColParHist[iCol]);
        s.Append(" ");
        s.Append(numColZoneHist[iCol]);
        s.Append(" ");
        s.Append(numParZoneHist[iCol]);
        s.Append(" ");
        s.Append(lenColHist[iCol]);
        s.Append(Environment.NewLine);

        s.Append(numPtsHist[iCol]);
        s.Append(Environment.NewLine);
        int iCount = 0;

        for (int i=0;i<numPtsHist[iCol];i++){
          iCount = iCount + 1;
          s.Append(" ");
          s.Append(zoneHist[iCol][i]);

          // Breaks the line after every tenth value. The check after the loop ends a final partial
          // line, so that no blank line appears when the count is a multiple of ten.
          if (iCount==10){
            s.Append(Environment.NewLine);
            iCount = 0;
          }
        }
        if (iCount != 0){
          s.Append(Environment.NewLine);
        } 

        s.Append(numNodesHist[iCol]);
        s.Append(Environment.NewLine);
        iCount=0;

        for(int i=0;i<numNodesHist[iCol];i++){
          iCount = iCount +1;
          s.Append(" ");
          s.Append(nodesHist[iCol][i]);
          if (iCount==10){
            s.Append(Environment.NewLine);
            iCount=0;
          }
        }
        if (iCount != 0){
          s.Append(Environment.NewLine);
        } 
      }
      
      for (int iCol = 0; iCol < indexColumn.Length; iCol++)
      {
        s.Append(nameVarHist[iCol]);
        s.Append(Environment.NewLine);
        for (int jCol=0; jCol< numPtsHist[iCol]; jCol++)
        {
          s.Append(" ");
          s.Append(colHist[iCol][jCol]);
          for (int iElm=0; iElm< numNodesHist[iCol]; iElm++)
          {
            s.Append(" ");
            s.Append(gcHist[iCol][jCol][iElm]);
          }
          for (int iElm=0; iElm< numNodesHist[iCol]; iElm++)
          {
            s.Append(" ");
            s.Append(gpHist[iCol][jCol][iElm]);
          }
          s.Append(Environment.NewLine);
        }
      }
      #endregion

      // オブジェクトを初期化してファイルに出力
      // histファイル
      using (var sw = new StreamWriter(histFile, false, Encoding.Default))
      {
        sw.Write(s.ToString());
      }

      // True only after the history file is written. A write failure throws instead and reaches
      // DoWork as an error.
      return true;
    }

    /// <summary>
    /// ZACの正常終了を判定する。
    /// </summary>
    /// <param name="iRun">Run番号</param>
    private bool IsNormalEnd(int iRun)
    {
      var fileOut = new StringBuilder(this._zacDat.OutputDir);
      fileOut.Append(Path.DirectorySeparatorChar + "zac");
      fileOut.Append(iRun.ToString("D4"));
      fileOut.Append(Path.DirectorySeparatorChar + OutZac);

      // A missing log counts as an abnormal end, for example when zac.exe failed to start its
      // calculation.
      if (!File.Exists(fileOut.ToString()))
      {
        return false;
      }

      bool normalEnd = false;
      using (var sr = new StreamReader(fileOut.ToString(), Encoding.Default))
      {
        string line;
        while ((line = sr.ReadLine()) != null)
        {
          // Every line overwrites the flag, so the result is true only when the file's last line
          // contains the marker. An empty file gives false.
          if (line.IndexOf("NOMAL END") < 0)  // NOMAL ENDが見つからないとき。
          {
            normalEnd = false;
          }
          else if (line.IndexOf("NOMAL END") >= 0)
          {
            normalEnd = true;
          }
        }
      }

      return normalEnd;
    }

    /// <summary>
    /// 計算結果をファイルを集約する。
    /// </summary>
    private void AggregateResult()
    {
      // Each row pairs a per-run result file name with the name of its merged file in the output
      // directory.
      int numMethod = 2;
      var aggMethod = new string[numMethod,2];
      aggMethod[0,0] = "Breakthrough.out";
      aggMethod[0,1] = "aggBreakthrough.out";
      aggMethod[1,0] = "MassBalance.out";
      aggMethod[1,1] = "aggMassBalance.out";

      string outputDir = this._zacDat.OutputDir;
      if (!outputDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
      {
        outputDir += Path.DirectorySeparatorChar;
      }

      for (int j = 0; j < numMethod; j++)
      {
        string fileAgg = outputDir + aggMethod[j,1];
        // Any earlier merged file is removed first, because the writes below append. File.Delete
        // does nothing if the file is absent.
        File.Delete(fileAgg);

        string column;
        // The header row is taken only from run 1's file. Every run is assumed to share the same
        // column layout.
        string initFile = outputDir + @"zac0001" + Path.DirectorySeparatorChar + aggMethod[j,0];
        using (StreamReader sr = new StreamReader(initFile, Encoding.Default))
        {
          column = sr.ReadLine();
        }

        using (StreamWriter sw = new StreamWriter(fileAgg, true, Encoding.Default))
        {
          // A right-aligned total-time column, 16 characters wide, is prefixed to the copied
          // header.
          sw.WriteLine(" {0,16} {1}", "TotalTime[min]", column);
        }

        double lastTime = 0.0;

        for (int iRun=1; iRun<=this._nRun; iRun++)
        {
          List<string> tmpLines = new List<string>();
          var fileTmp = outputDir + @"zac" + iRun.ToString("D4") + Path.DirectorySeparatorChar + aggMethod[j,0];
          using (StreamReader sr = new StreamReader(fileTmp,
                                                    System.Text.Encoding.Default))
          {
            // Skips each run's header line. Blank lines are dropped below.
            string line = sr.ReadLine();     // 1 行読み込む
            while ((line = sr.ReadLine()) != null)
            {
              if (line.Trim() != "")
              {
                tmpLines.Add(line);
              }
            }
          }

          using (var sw = new StreamWriter(fileAgg, true, Encoding.Default))
          {
            double currentTime = 0.0;
            foreach (var line in tmpLines)
            {
              // The first field of each row is the run's own time. Adding lastTime makes the time
              // continuous across runs. For example, if run 1 ends at 100, run 2's rows at 10 and
              // 20 are written as 110.000 and 120.000.
              currentTime = double.Parse(line.Split(new string[] {" "}, StringSplitOptions.RemoveEmptyEntries)[0]);
              sw.WriteLine(" {0,16} {1}", (currentTime + lastTime).ToString("F3"), line);
            }

            // Adds the time of the run's last row. A run with no data rows adds 0 and leaves the
            // offset unchanged.
            lastTime += currentTime;
          }
        }
      }
    }
  }
}
