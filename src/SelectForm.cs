/*
 * Lets the user build a ZAC calculation condition in one of three ways and then hands it on: an
 * INP file plus a column exchange DAT file, an INP file plus a time-dependent CSV, or a saved XML
 * file. The three route radio buttons share one group box, so only one can be checked, and their
 * CheckedChanged handlers enable only the buttons of the chosen route. Each route first creates
 * _zacDat, and the DAT and CSV routes then replace its ZacVarData. btnNext_Click writes a CSV for
 * the template route, saves _zacDat and opens ZacCeForm. Import is a static CSV parser that
 * replaces ZacVarData only when every line parses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace ZacCe
{
	/// <summary> 計算条件の選択時に表示されるフォーム </summary>
	public class SelectForm : Form
	{
		#region "Private"

		/// <summary> ZACの条件 </summary>
		private ZacData _zacDat;

		#endregion

		#region "Controls"

		/// <summary>
		/// Designer container, disposed in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnZacInp;
		private System.Windows.Forms.Button btnExchange;
		private System.Windows.Forms.Button btnNext;
		/// <summary>
		/// Route radios: rbtnTempFile is the INP and DAT route, rbtnSelectCSV the INP and CSV
		/// route, and rbtnZacCeFile the XML route, labelled by label3, label4 and label5.
		/// </summary>
		private System.Windows.Forms.RadioButton rbtnTempFile;
		private System.Windows.Forms.RadioButton rbtnZacCeFile;
		private System.Windows.Forms.Button btnZacCeFile;
		private System.Windows.Forms.GroupBox grpTempFile;
		private System.Windows.Forms.TextBox textAuthor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textComment;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rbtnSelectCSV;
		private System.Windows.Forms.Button btnTemporal;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// INP load button for the CSV route. Its success enables btnTemporal instead of btnNext.
		/// </summary>
		private System.Windows.Forms.Button btnZacInp2;

		#endregion

		#region "Constructor"

		public SelectForm()
		{
			InitializeComponent();
			// Checking this radio raises rbtnTempFile_CheckedChanged, which disables btnZacInp2
			// and btnTemporal. The lines below disable btnZacCeFile, which that handler does not
			// touch.
			this.rbtnTempFile.Checked = true;
			this.btnExchange.Enabled = false;
			this.btnZacCeFile.Enabled = false;
			this.btnNext.Enabled = false;
			// The author defaults to the Windows login name. btnNext_Click copies it into the CSV
			// comment lines.
			this.textAuthor.Text = Environment.UserName;
		}

		#endregion

		#region "Event Handler"

		#region "ラジオボタン"

		/// <summary> テンプレートファイルの選択 </summary>
		private void rbtnTempFile_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires on both the radio being checked and the one being unchecked, so
			// the else branch turns this route's buttons off when another route is chosen. btnNext
			// is disabled on every switch, so _zacDat left by an earlier route cannot be saved
			// until the new route loads again.
			if (this.rbtnTempFile.Checked)
			{
				this.btnZacInp.Enabled = true;
				this.btnExchange.Enabled = false;
				this.btnZacInp2.Enabled = false;
                this.btnTemporal.Enabled = false;
				this.btnNext.Enabled = false;
				this.textAuthor.Enabled = true;
				this.textComment.Enabled = true;
			}
			else
			{
				this.btnZacInp.Enabled = false;
				this.btnExchange.Enabled = false;
			}
		}

		/// <summary> ZAC-CEファイルの選択 </summary>
		private void rbtnZacCeFile_CheckedChanged(object sender, EventArgs e)
		{
			// Author and comment are disabled because btnNext_Click reads them only in the
			// template route.
			if (this.rbtnZacCeFile.Checked)
			{
				this.btnZacCeFile.Enabled = true;
				this.btnZacInp2.Enabled = false;
				this.btnTemporal.Enabled = false;
				this.btnNext.Enabled = false;
				this.textAuthor.Enabled = false;
				this.textComment.Enabled = false;
			}
			else
			{
				this.btnZacCeFile.Enabled = false;
			}
		}

		#endregion

		#region "ボタン"

		/// <summary> ZACの入力ファイルの読込み </summary>
		private void btnZacInp_Click(object sender, EventArgs e)
		{
			string fileName = string.Empty;
			using (OpenFileDialog ofdlg = new OpenFileDialog())
			{
				ofdlg.Title = "ZACの入力ファイルを選択してください。";
				ofdlg.RestoreDirectory = true;
				ofdlg.FileName = "zacDefault.inp";
				ofdlg.Filter = "入力ファイル|*.inp|すべてのファイル|*.*";
				ofdlg.FilterIndex = 1;

				// Cancelling returns before _zacDat is touched.
				if (ofdlg.ShowDialog() == DialogResult.OK)
				{
					fileName = ofdlg.FileName;
				}
				else
				{
					return;
				}
			}

			try
			{
				// A new ZacData replaces any earlier one before parsing. On success the button
				// disables itself so the INP is read once, and btnNext is enabled so the INP
				// conditions can be saved without an exchange file.
				_zacDat = new ZacData();
				_zacDat.SetZacData(fileName);

				this.btnZacInp.Enabled = false;
				this.btnExchange.Enabled = true;
				this.btnNext.Enabled = true;
			}
			catch (Exception)
			{
				// Every parse error gives the same fixed message. The buttons keep their state, so
				// the user can pick another file.
				MessageBox.Show("ZACの入力ファイルが正しいか確認してください", "ZACの入力ファイルの読込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary> 交換ファイルからZAC計算条件の作成 </summary>
		private void btnExchange_Click(object sender, EventArgs e)
		{
			string fileName = string.Empty;
			using (OpenFileDialog ofdlg = new OpenFileDialog())
			{
				ofdlg.Title = "ZACのカラム交換ファイルを選択してください。";
				ofdlg.RestoreDirectory = true;
				ofdlg.FileName = "zacExchange.dat";
				ofdlg.Filter = "入力ファイル|*.dat|すべてのファイル|*.*";
				ofdlg.FilterIndex = 1;

				if (ofdlg.ShowDialog() == DialogResult.OK)
				{
					fileName = ofdlg.FileName;
				}
				else
				{
					return;
				}
			}

			// カラム交換ファイルの読み込み
			List<string[]> exchange = CommonFunctions.read_csv_file_without_comments(fileName);
			// カラム名とインデックスのディクショナリーの作成
			Dictionary<string, int> columnName2Indextbl = CommonFunctions.create_column_name_index_dic(_zacDat.ColumnName);

			// Maps each column name to its fixed data, so copy_from_zac_fix_to_ZacInVarData can
			// seed the parameters of each linked column below.
			Dictionary<string, ZacFix> nameIndex = CommonFunctions.get_dictinary_for_columns(_zacDat.ColumnName , _zacDat.ZacFixData);

			// Rows are collected here and assigned to _zacDat only after the loop. Because of
			// this, _zacDat.ZacVarData[0] still holds the INP data while each row reads
			// OutputTimeStep from it, and any error leaves the old data in place.
			List<ZacVar> listZacVar = new List<ZacVar>();
			try
			{
				// Each row from the exchange file becomes one ZacVar. The row holds start, end,
				// flow velocity, inlet concentration in ppm and chloride concentration, followed
				// by any number of column names. A row shorter than five items throws and is
				// caught below.
				foreach (string[] items in exchange)
				{
					ZacVar zacVar = new ZacVar();
					int i = 0;
					// The inner name loop consumes every remaining item, so this body runs once
					// for each non-empty row.
					while (i < items.Length)
					{
						// 開始日時
						DateTime dtStart = DateTime.Parse(items[i]);
						//終了日時
						DateTime dtEnd = DateTime.Parse(items[++i]);

						zacVar.ZacExVarData.DateTimeRunStart = dtStart.ToString(CommonConstants.DATE_TIME_FORMAT);
						zacVar.ZacExVarData.DateTimeRunEnd = dtEnd.ToString(CommonConstants.DATE_TIME_FORMAT);

						// 通水速度
						zacVar.ZacExVarData.FlowVelocity = double.Parse(items[++i]);
						// 流入濃度
						zacVar.ZacExVarData.ConcInlet = _zacDat.Convert_ppm2mgPml(double.Parse(items[++i]));
						// 塩化物イオン濃度
						zacVar.ZacExVarData.ConcCl = double.Parse(items[++i]);
						zacVar.ZacExVarData.HistoryFile = "dummy";
						zacVar.ZacExVarData.OutputTimeStep = _zacDat.ZacVarData[0].ZacExVarData.OutputTimeStep;

						// Example: an 8-item row leaves i at 4 after the chloride value, so
						// lineCol = 8 - 4 - 1 = 3 names, read from items 5 to 7.
						int lineCol = items.Length - i - 1;
						zacVar.NameLinkedColumn = new String[lineCol];
						zacVar.IndexLinkedColumn = new int[lineCol];
						zacVar.NumberLinkedColumns = lineCol;
						i++;

						int j = 0;
						while (i < items.Length)
						{
							zacVar.NameLinkedColumn[j] = items[i];
							// A name that is not among the INP columns aborts the whole import
							// with a message, and no row read so far is kept.
							if (columnName2Indextbl.ContainsKey(zacVar.NameLinkedColumn[j]))
							{
								zacVar.IndexLinkedColumn[j] = columnName2Indextbl[zacVar.NameLinkedColumn[j]];
							}
							else
							{
								MessageBox.Show("カラム名 : " + zacVar.NameLinkedColumn[j] + " が入力ファイルに見つかりませんでした。\n入力ファイルおよびカラム交換ファイルを見直してください。"
									, "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								return;
							}

							i++;
							j++;
						}
						TimeSpan ts = dtEnd - dtStart;
						// End must be strictly after start. The exception is shown by the catch
						// below, and ZacVarData is left unchanged.
						if (ts.TotalMinutes <= 0.0)
						{
							throw new Exception("カラム交換ファイルの開始日時<終了日時になっていません。");
						}

						// Example: 10:00 to 20:00 is 600 minutes. With an INP OutputTimeStep of 60
						// this gives 10 minutes, and both values are passed to ElapsedTime.
						double timeStepMinutes = ts.TotalMinutes / _zacDat.ZacVarData[0].ZacExVarData.OutputTimeStep;

						zacVar.ZacExVarData.ElapsedTime = _zacDat.ElapsedTime(ts, timeStepMinutes);
						// Both arrays match ElapsedTime in length. Every output time starts
						// checked, with FlagOut 1.
						zacVar.ZacExVarData.ChkElapsedTime = new bool[zacVar.ZacExVarData.ElapsedTime.Length];
						zacVar.ZacExVarData.FlagOut = new int[zacVar.ZacExVarData.ElapsedTime.Length];
						for (int j2 = 0; j2 < zacVar.ZacExVarData.ElapsedTime.Length; j2++)
						{
							zacVar.ZacExVarData.ChkElapsedTime[j2] = true;
							zacVar.ZacExVarData.FlagOut[j2] = 1;
						}

						zacVar.ZacInVarData = new ZacInVar[zacVar.NumberLinkedColumns];
						for (int j2 = 0; j2 < zacVar.ZacInVarData.Length; j2++)
						{
							zacVar.ZacInVarData[j2] = new ZacInVar();
							// A name missing from nameIndex throws here and is handled by the
							// catch like any other row error.
							CommonFunctions.copy_from_zac_fix_to_ZacInVarData(nameIndex[zacVar.NameLinkedColumn[j2]], zacVar.ZacInVarData[j2]);
						}
					}
					listZacVar.Add(zacVar);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "カラム交換ファイルのエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Reached only when every row succeeded.
			_zacDat.ZacVarData = listZacVar;
		}

		/// <summary> 既存のZAC-CEファイルの選択 </summary>
		private void btnZacCeFile_Click(object sender, EventArgs e)
		{
			string fileName = string.Empty;
			using (OpenFileDialog ofdlg = new OpenFileDialog())
			{
				ofdlg.Title = "ZAC-CEファイルを選択してください。";
				ofdlg.RestoreDirectory = true;
				ofdlg.FileName = "ZacData.xml";
				ofdlg.Filter = "xmlファイル|*.xml|すべてのファイル|*.*";
				ofdlg.FilterIndex = 1;

				if (ofdlg.ShowDialog() == DialogResult.OK)
				{
					fileName = ofdlg.FileName;
				}
				else
				{
					return;
				}
			}

			try
			{
				_zacDat = new ZacData();
				//ロード
				_zacDat.Load(fileName);

				//Csvファイルの整合性をチェック
				if (!File.Exists(_zacDat.TempCsvFileName))
				{
					MessageBox.Show("CSVファイルのパス: "
						+ _zacDat.TempCsvFileName + "が存在しません。XMLファイルを基に作成します。","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
					using (SaveFileDialog sfdlg = new SaveFileDialog())
					{
						sfdlg.Title = "時間依存パラメータファイルを作成します。";
						sfdlg.RestoreDirectory = true;
						sfdlg.FileName = "RunData.csv";
						sfdlg.Filter = "csvファイル|*.csv|すべてのファイル|*.*";
						sfdlg.FilterIndex = 1;

						if (sfdlg.ShowDialog() == DialogResult.OK)
						{
							_zacDat.TempCsvFileName = sfdlg.FileName;
						}
						else
						{
							_zacDat = null;
							return;
						}
					}
				}

				// Called whether or not the CSV already existed, with TempCsvFileName either as
				// loaded or as chosen above.
				CommonFunctions.create_csv_for_zac_objects(_zacDat);

                this.btnNext.Enabled = true;
            }
			catch (Exception ex)
			{
				MessageBox.Show("ZAC-CEファイルがロードできませんでした。\n" + ex.Message, "ZAC-CEファイルのロードエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Null marks a failed load, so btnNext_Click shows its error instead of saving.
				_zacDat = null;
			}
		}

		/// <summary> 計算条件の保存 </summary>
		private void btnNext_Click(object sender, EventArgs e)
		{
			// Null when no route has loaded anything, or after a failed or cancelled XML load.
			if (_zacDat == null)
			{
				MessageBox.Show("計算条件の設定がなされていません。", "計算条件の設定エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			//テンプレートファイルの場合はzacCEを変更しているのでcsvの作成
			if (rbtnTempFile.Checked)
			{
				//時間依存パラメータファイルの作成
				//保存先の入力

				string fileName = string.Empty;
				// Only the template route writes a CSV here, because its ZacVarData came from the
				// INP and DAT files. The CSV route already points TempCsvFileName at the chosen
				// CSV, and the XML route passed its data to the CSV writer at load.
				using (SaveFileDialog sdlg = new SaveFileDialog())
				{
					sdlg.Title = "時間依存パラメータファイルの作成";
					sdlg.RestoreDirectory = true;
					sdlg.FileName = "RunData.csv";
					sdlg.Filter = "CSVファイル|*.csv|すべてのファイル|*.*";
					sdlg.RestoreDirectory = true;
					sdlg.OverwritePrompt = true;
					sdlg.AddExtension = true;

					if (sdlg.ShowDialog() == DialogResult.OK)
					{
						fileName = sdlg.FileName;
						_zacDat.TempCsvFileName = fileName;
					}
				}

				// Cancelling leaves fileName empty and returns with nothing saved and the form
				// still open. TempCsvFileName is set only on OK.
				if (fileName == string.Empty)
				{
					return;
				}

				//コメント、作成者の設定
				List<string> comment = new List<string> { };
				// The comment lines are the author, the current local time and the free text, in
				// that order.
				comment.Add("作成者：" + this.textAuthor.Text);
				comment.Add(DateTime.Now.ToString());
				comment.Add(this.textComment.Text);
				_zacDat.CommentFromTheUser = comment;

				// csvの作成
				CreateCsv(_zacDat);

			}

			// Saves to PathZacData, a path held by ZacData. The form hides while ZacCeForm runs
			// modally and closes once it returns, and ZacCeForm is disposed when the using block
			// ends.
			_zacDat.Save(_zacDat.PathZacData);
			this.Hide();
			using (ZacCeForm rp = new ZacCeForm())
			{
				rp.ShowDialog();
				this.Close();
			}
		}
		#endregion

		#region "Static Methods"

		/// <summary>
		/// ZACからの情報を保持してcsvファイルを作成する
		/// </summary>
		/// <param name="zacDat"> ZAC-CE情報のインスタンス</param>
		private static void CreateCsv(ZacData zacDat)
		{
			// Wrapper over the shared writer, which btnZacCeFile_Click also calls directly.
			CommonFunctions.create_csv_for_zac_objects(zacDat);
		}

		/// <summary>
		/// 時間依存パラメータファイルからZAC-CE情報に取り込む
		/// </summary>
		/// <param name="zacDat"> ZAC-CE情報のインスタンス</param>
		public static void Import(ZacData zacDat)
		{
			// flg becomes true only when every line parses. Otherwise the error is shown and
			// zacDat.ZacVarData is left unchanged.
			bool flg = false;
			List<ZacVar> listZacVar = new List<ZacVar>();	
			StreamReader fread = null;
			try
			{
				fread = new StreamReader(zacDat.TempCsvFileName, System.Text.Encoding.Default);

				string inData = null;
				while ((inData = fread.ReadLine()) != null)
				{
					// Lines starting with '*' are skipped. Quotes are stripped before splitting on
					// commas, and lines with no comma are skipped.
					if (inData.StartsWith("*")) { continue; }

					inData = inData.Replace("\"", "");
					string[] values = inData.Split(',');
					if (values.Length == 1) { continue; }

					// Field 0 is skipped. Then come 1 start, 2 end, 3 output step, 4 flow
					// velocity, 5 inlet ppm, 6 chloride and 7 N linked columns, followed by N
					// names and then 14 parameters per column. Example: N = 2 needs 8 + 2 + 28 =
					// 38 fields.
					int columnIndex = 1;
					ZacVar zacVar = new ZacVar();
					zacVar.ZacExVarData = new ZacExVar();

					zacVar.ZacExVarData.DateTimeRunStart = values[columnIndex++].Trim();
					DateTime dtS = DateTime.Parse (zacVar.ZacExVarData.DateTimeRunStart);
					
					zacVar.ZacExVarData.DateTimeRunEnd = values[columnIndex++].Trim();
					DateTime dtE = DateTime.Parse(zacVar.ZacExVarData.DateTimeRunEnd);

					zacVar.ZacExVarData.OutputTimeStep = int.Parse(values[columnIndex++]);
					
					TimeSpan ts = dtE - dtS;
					if (ts.TotalMinutes <= 0.0)
					{
						throw new Exception("カラム交換ファイルの開始日時<終了日時になっていません。");
					}

					// Unlike the exchange import, this step comes from each CSV row, not from the
					// INP data.
					double timeStepMinutes = ts.TotalMinutes / zacVar.ZacExVarData.OutputTimeStep;

					zacVar.ZacExVarData.ElapsedTime = zacDat.ElapsedTime(ts, timeStepMinutes);

					zacVar.ZacExVarData.FlowVelocity = double.Parse(values[columnIndex++].Trim());
					zacVar.ZacExVarData.ConcInlet = zacDat.Convert_ppm2mgPml(double.Parse(values[columnIndex++].Trim()));
					zacVar.ZacExVarData.ConcCl = double.Parse(values[columnIndex++].Trim());
					zacVar.NumberLinkedColumns = int.Parse(values[columnIndex++]);

					zacVar.NameLinkedColumn = new string[zacVar.NumberLinkedColumns];
					for (int j = 0; j < zacVar.NameLinkedColumn.Length; j++)
					{
						zacVar.NameLinkedColumn[j] = values[columnIndex++].Trim();
					}

					//カラム名があっているか
					for (int j = 0; j < zacVar.NameLinkedColumn.Length; j++)
					{
						// Exact, case-sensitive match against zacDat.ColumnName. The first missing
						// name aborts the whole import.
						int tmpColumnID = -1;
						for (int i = 0; i < zacDat.ColumnName.Length; i++)
						{
							if (zacVar.NameLinkedColumn[j] == zacDat.ColumnName[i])
							{
								tmpColumnID = i;
								break;
							}
						}

						if (tmpColumnID < 0)
						{
							//ZAC交換ファイルのカラム名：X
							throw new Exception("ZAC交換ファイルのカラム名："
								+ zacVar.NameLinkedColumn[j] + "が存在しません。");
						}
					}

					zacVar.ZacInVarData = new ZacInVar[zacVar.NumberLinkedColumns];
					for (int j = 0; j < zacVar.NameLinkedColumn.Length; j++)
					{
						zacVar.ZacInVarData[j] = new ZacInVar();
						
						zacVar.ZacInVarData[j].DiffusivityCol = double.Parse(values[columnIndex++].Trim());
						zacVar.ZacInVarData[j].DiffusivityPar = double.Parse(values[columnIndex++].Trim());
						zacVar.ZacInVarData[j].FlagFilm = int.Parse(values[columnIndex++].Trim());
						//被膜厚[mm]→被膜厚補正係数[1/sec] min1/hに直して入力する
						zacVar.ZacInVarData[j].FilmTransferPar = double.Parse(values[columnIndex++].Trim())*60;
						zacVar.ZacInVarData[j].FilmA = double.Parse(values[columnIndex++].Trim());
						zacVar.ZacInVarData[j].FilmB = double.Parse(values[columnIndex++].Trim());
						zacVar.ZacInVarData[j].FlagAdsorption = int.Parse(values[columnIndex++].Trim());
						zacVar.ZacInVarData[j].HybridA = double.Parse(values[columnIndex++].Trim());
						zacVar.ZacInVarData[j].HybridB = double.Parse(values[columnIndex++].Trim());
						zacVar.ZacInVarData[j].HybridMa = double.Parse(values[columnIndex++].Trim());
						zacVar.ZacInVarData[j].HybridMb = double.Parse(values[columnIndex++].Trim());
						zacVar.ZacInVarData[j].HybridBeta = double.Parse(values[columnIndex++].Trim());
						zacVar.ZacInVarData[j].Kd_A = double.Parse(values[columnIndex++].Trim());
						zacVar.ZacInVarData[j].Kd_B = double.Parse(values[columnIndex++].Trim());
						
					}
					listZacVar.Add(zacVar);
				}
				flg = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "時間依存パラメータファイルのエラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			finally
			{
				if (fread != null) { fread.Close(); }
			}
			if (flg)
			{
				List<ZacVar> newZacVar = new List<ZacVar> { };
				for (int i = 0; i < listZacVar.Count; i++)
				{
					ZacVar zacVar = new ZacVar();
					zacVar.ZacExVarData = new ZacExVar();
					
					zacVar.ZacExVarData.DateTimeRunStart = listZacVar[i].ZacExVarData.DateTimeRunStart;
					zacVar.ZacExVarData.DateTimeRunEnd = listZacVar[i].ZacExVarData.DateTimeRunEnd;
					zacVar.ZacExVarData.ElapsedTime = listZacVar[i].ZacExVarData.ElapsedTime;
					zacVar.ZacExVarData.OutputTimeStep = listZacVar[i].ZacExVarData.OutputTimeStep;

					int l = zacVar.ZacExVarData.ElapsedTime.Length;
					zacVar.ZacExVarData.ChkElapsedTime = new bool[l];
					zacVar.ZacExVarData.FlagOut = new int[l];
					for (int j = 0; j < l; j++)
					{
						zacVar.ZacExVarData.ChkElapsedTime[j] = true;
						zacVar.ZacExVarData.FlagOut[j] = 1;
					}
					zacVar.ZacExVarData.HistoryFile = "dummy";
					
					zacVar.ZacExVarData.ConcInlet = listZacVar[i].ZacExVarData.ConcInlet;
					zacVar.ZacExVarData.FlowVelocity = listZacVar[i].ZacExVarData.FlowVelocity;
					zacVar.ZacExVarData.ConcCl = listZacVar[i].ZacExVarData.ConcCl;

					// Taken from the length of the names array, which equals the N read from the
					// file.
					zacVar.NumberLinkedColumns = listZacVar[i].NameLinkedColumn.Length;
					
					zacVar.NameLinkedColumn = new String[zacVar.NumberLinkedColumns];
					zacVar.IndexLinkedColumn = new int[zacVar.NumberLinkedColumns];
					for (int j = 0; j < zacVar.NumberLinkedColumns; j++)
					{
						zacVar.NameLinkedColumn[j] = listZacVar[i].NameLinkedColumn[j];
						// -1 is the not-found default. The name check in the parse pass already
						// threw on a missing name, so every index is set by the search below.
						zacVar.IndexLinkedColumn[j] = -1;
						for (int k = 0; k < zacDat.ColumnName.Length; k++)
						{
							if (zacVar.NameLinkedColumn[j] == zacDat.ColumnName[k])
							{
								zacVar.IndexLinkedColumn[j] = k;
								break;
							}
						}
					}


					zacVar.ZacInVarData = new ZacInVar[listZacVar[i].NumberLinkedColumns];
					for (int j = 0; j < listZacVar[i].NumberLinkedColumns; j++)
					{
						zacVar.ZacInVarData[j] = new ZacInVar();

						zacVar.ZacInVarData[j].InitialValue = listZacVar[i].ZacInVarData[j].InitialValue;
						zacVar.ZacInVarData[j].DiffusivityCol = listZacVar[i].ZacInVarData[j].DiffusivityCol;
						zacVar.ZacInVarData[j].DiffusivityPar = listZacVar[i].ZacInVarData[j].DiffusivityPar;
						zacVar.ZacInVarData[j].FlagFilm = listZacVar[i].ZacInVarData[j].FlagFilm;
						zacVar.ZacInVarData[j].FilmTransferPar = listZacVar[i].ZacInVarData[j].FilmTransferPar;
						zacVar.ZacInVarData[j].FilmA = listZacVar[i].ZacInVarData[j].FilmA;
						zacVar.ZacInVarData[j].FilmB = listZacVar[i].ZacInVarData[j].FilmB;
						zacVar.ZacInVarData[j].FlagAdsorption = listZacVar[i].ZacInVarData[j].FlagAdsorption;
						zacVar.ZacInVarData[j].HybridA = listZacVar[i].ZacInVarData[j].HybridA;
						zacVar.ZacInVarData[j].HybridB = listZacVar[i].ZacInVarData[j].HybridB;
						zacVar.ZacInVarData[j].HybridMa = listZacVar[i].ZacInVarData[j].HybridMa;
						zacVar.ZacInVarData[j].HybridMb = listZacVar[i].ZacInVarData[j].HybridMb;
						zacVar.ZacInVarData[j].HybridBeta = listZacVar[i].ZacInVarData[j].HybridBeta;
						zacVar.ZacInVarData[j].Kd_A = listZacVar[i].ZacInVarData[j].Kd_A;
						zacVar.ZacInVarData[j].Kd_B = listZacVar[i].ZacInVarData[j].Kd_B;
					}
					newZacVar.Add(zacVar);
				}
				zacDat.ZacVarData = newZacVar;
			}
		}
		#endregion

		private void rbtnCreateCsv_CheckedChanged(object sender, EventArgs e)
		{
			// Re-enables the exchange button only when the INP is already loaded (btnZacInp was
			// disabled by its success) and the template route is active. Author and comment are
			// enabled in every case.
			if (!this.btnZacInp.Enabled && this.rbtnTempFile.Checked)
			{
				this.btnExchange.Enabled = true;
			}
			this.textAuthor.Enabled = true;
			this.textComment.Enabled = true;
		}

		private void rbtnSelectCSV_CheckedChanged(object sender, EventArgs e)
		{
			if (rbtnSelectCSV.Checked)
			{
				// In the CSV route, author and comment are disabled because btnTemporal_Click
				// takes the comment lines from the CSV itself.
				this.btnZacInp.Enabled = false;
				this.btnExchange.Enabled = false;
                this.btnZacInp2.Enabled = true;
                this.btnZacCeFile.Enabled = false;
				this.btnNext.Enabled = false;
				this.textAuthor.Enabled = false;
				this.textComment.Enabled = false;
			}
			else
			{
				// Leaving the CSV route turns off both of its buttons.
				btnZacInp2.Enabled = false;
                btnTemporal.Enabled = false;
            }
		}

        private void btnZacInp2_Click(object sender, EventArgs e)
        {
            string fileName = string.Empty;
            using (OpenFileDialog ofdlg = new OpenFileDialog())
            {
                ofdlg.Title = "ZACの入力ファイルを選択してください。";
                ofdlg.RestoreDirectory = true;
                ofdlg.FileName = "zacDefault.inp";
                ofdlg.Filter = "入力ファイル|*.inp|すべてのファイル|*.*";
                ofdlg.FilterIndex = 1;

                if (ofdlg.ShowDialog() == DialogResult.OK)
                {
                    fileName = ofdlg.FileName;
                }
                else
                {
                    return;
                }
            }

            try
            {
                // Same INP load as btnZacInp_Click. Here success enables btnTemporal, because this
                // route needs its CSV before btnNext can be used.
                _zacDat = new ZacData();
                _zacDat.SetZacData(fileName);

                this.btnZacInp2.Enabled = false;
                this.btnTemporal.Enabled = true;
            }
            catch (Exception)
            {
                MessageBox.Show("ZACの入力ファイルが正しいか確認してください", "ZACの入力ファイルの読込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnTemporal_Click(object sender, EventArgs e)
        {
            if (rbtnSelectCSV.Checked)
            {
                string fileName = string.Empty;
                using (OpenFileDialog ofdlg = new OpenFileDialog())
                {
                    ofdlg.Title = "時間依存パラメータファイルを選択してください。";
                    ofdlg.RestoreDirectory = true;
                    ofdlg.FileName = "RunData.csv";
                    ofdlg.Filter = "CSVファイル|*.csv|すべてのファイル|*.*";
                    ofdlg.FilterIndex = 1;

                    if (ofdlg.ShowDialog() == DialogResult.OK)
                    {
                        fileName = ofdlg.FileName;
                    }
                }

                // Cancelling leaves fileName empty and changes nothing.
                if (fileName == string.Empty)
                {
                    return;
                }

                // 時間依存CSV(fileName)を読込み。ZacDataと渡されたCSV、それぞれのカラムを確認。問題なければそれぞれ引き渡し。
                var tmpDat = CommonFunctions.load_csv_and_check_for_wrong_columns(fileName, _zacDat);

                // Item1 is the success flag, Item2 the rows and Item3 the comment lines. On
                // failure _zacDat keeps its INP data and btnNext stays disabled.
                if (tmpDat.Item1)
                {
                    _zacDat.TempCsvFileName = fileName;
                    _zacDat.ZacVarData = tmpDat.Item2;
                    _zacDat.CommentFromTheUser = tmpDat.Item3;
                    btnNext.Enabled = true;
                }
            }
        }

		#endregion

		#region "Designer"

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on explicit disposal, then lets the base form
			// dispose itself and its controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. All three route radios and their buttons sit in grpTempFile, so the
		/// radios are mutually exclusive. The author and comment boxes sit in groupBox2. Handlers
		/// are attached to Click and CheckedChanged here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectForm));
			this.btnZacInp = new System.Windows.Forms.Button();
			this.btnExchange = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.rbtnTempFile = new System.Windows.Forms.RadioButton();
			this.rbtnZacCeFile = new System.Windows.Forms.RadioButton();
			this.btnZacCeFile = new System.Windows.Forms.Button();
			this.grpTempFile = new System.Windows.Forms.GroupBox();
			this.btnTemporal = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnZacInp2 = new System.Windows.Forms.Button();
			this.rbtnSelectCSV = new System.Windows.Forms.RadioButton();
			this.textAuthor = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textComment = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.grpTempFile.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnZacInp
			// 
			this.btnZacInp.Location = new System.Drawing.Point(152, 16);
			this.btnZacInp.Name = "btnZacInp";
			this.btnZacInp.Size = new System.Drawing.Size(82, 23);
			this.btnZacInp.TabIndex = 0;
			this.btnZacInp.Text = "ZACの入力";
			this.btnZacInp.UseVisualStyleBackColor = true;
			this.btnZacInp.Click += new System.EventHandler(this.btnZacInp_Click);
			// 
			// btnExchange
			// 
			this.btnExchange.Location = new System.Drawing.Point(240, 16);
			this.btnExchange.Name = "btnExchange";
			this.btnExchange.Size = new System.Drawing.Size(84, 23);
			this.btnExchange.TabIndex = 1;
			this.btnExchange.Text = "カラム交換";
			this.btnExchange.UseVisualStyleBackColor = true;
			this.btnExchange.Click += new System.EventHandler(this.btnExchange_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(290, 404);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(61, 23);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "次へ";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// rbtnTempFile
			// 
			this.rbtnTempFile.AutoSize = true;
			this.rbtnTempFile.Location = new System.Drawing.Point(6, 18);
			this.rbtnTempFile.Name = "rbtnTempFile";
			this.rbtnTempFile.Size = new System.Drawing.Size(111, 16);
			this.rbtnTempFile.TabIndex = 0;
			this.rbtnTempFile.TabStop = true;
			this.rbtnTempFile.Text = "テンプレートファイル";
			this.rbtnTempFile.UseVisualStyleBackColor = true;
			this.rbtnTempFile.CheckedChanged += new System.EventHandler(this.rbtnTempFile_CheckedChanged);
			// 
			// rbtnZacCeFile
			// 
			this.rbtnZacCeFile.AutoSize = true;
			this.rbtnZacCeFile.Location = new System.Drawing.Point(6, 99);
			this.rbtnZacCeFile.Name = "rbtnZacCeFile";
			this.rbtnZacCeFile.Size = new System.Drawing.Size(101, 16);
			this.rbtnZacCeFile.TabIndex = 1;
			this.rbtnZacCeFile.TabStop = true;
			this.rbtnZacCeFile.Text = "ZAC-CEファイル";
			this.rbtnZacCeFile.UseVisualStyleBackColor = true;
			this.rbtnZacCeFile.CheckedChanged += new System.EventHandler(this.rbtnZacCeFile_CheckedChanged);
			// 
			// btnZacCeFile
			// 
			this.btnZacCeFile.Location = new System.Drawing.Point(152, 104);
			this.btnZacCeFile.Name = "btnZacCeFile";
			this.btnZacCeFile.Size = new System.Drawing.Size(82, 23);
			this.btnZacCeFile.TabIndex = 2;
			this.btnZacCeFile.Text = "ロード";
			this.btnZacCeFile.UseVisualStyleBackColor = true;
			this.btnZacCeFile.Click += new System.EventHandler(this.btnZacCeFile_Click);
			// 
			// grpTempFile
			// 
			this.grpTempFile.Controls.Add(this.btnTemporal);
			this.grpTempFile.Controls.Add(this.label5);
			this.grpTempFile.Controls.Add(this.label4);
			this.grpTempFile.Controls.Add(this.label3);
			this.grpTempFile.Controls.Add(this.btnZacInp2);
			this.grpTempFile.Controls.Add(this.rbtnSelectCSV);
			this.grpTempFile.Controls.Add(this.btnZacCeFile);
			this.grpTempFile.Controls.Add(this.rbtnTempFile);
			this.grpTempFile.Controls.Add(this.rbtnZacCeFile);
			this.grpTempFile.Controls.Add(this.btnExchange);
			this.grpTempFile.Controls.Add(this.btnZacInp);
			this.grpTempFile.Location = new System.Drawing.Point(12, 12);
			this.grpTempFile.Name = "grpTempFile";
			this.grpTempFile.Size = new System.Drawing.Size(339, 140);
			this.grpTempFile.TabIndex = 4;
			this.grpTempFile.TabStop = false;
			// 
			// btnTemporal
			// 
			this.btnTemporal.Location = new System.Drawing.Point(240, 58);
			this.btnTemporal.Name = "btnTemporal";
			this.btnTemporal.Size = new System.Drawing.Size(84, 23);
			this.btnTemporal.TabIndex = 8;
			this.btnTemporal.Text = "時間依存";
			this.btnTemporal.UseVisualStyleBackColor = true;
			this.btnTemporal.Click += new System.EventHandler(this.btnTemporal_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(32, 120);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(39, 12);
			this.label5.TabIndex = 7;
			this.label5.Text = "（XML）";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(30, 81);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 12);
			this.label4.TabIndex = 6;
			this.label4.Text = "（INP, CSV）";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(31, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 12);
			this.label3.TabIndex = 5;
			this.label3.Text = "（INP, DAT）";
			// 
			// btnZacInp2
			// 
			this.btnZacInp2.Location = new System.Drawing.Point(152, 59);
			this.btnZacInp2.Name = "btnZacInp2";
			this.btnZacInp2.Size = new System.Drawing.Size(82, 23);
			this.btnZacInp2.TabIndex = 4;
			this.btnZacInp2.Text = "ZACの入力";
			this.btnZacInp2.UseVisualStyleBackColor = true;
			this.btnZacInp2.Click += new System.EventHandler(this.btnZacInp2_Click);
			// 
			// rbtnSelectCSV
			// 
			this.rbtnSelectCSV.AutoSize = true;
			this.rbtnSelectCSV.Location = new System.Drawing.Point(6, 61);
			this.rbtnSelectCSV.Name = "rbtnSelectCSV";
			this.rbtnSelectCSV.Size = new System.Drawing.Size(139, 16);
			this.rbtnSelectCSV.TabIndex = 3;
			this.rbtnSelectCSV.TabStop = true;
			this.rbtnSelectCSV.Text = "時間依存ファイルの読込";
			this.rbtnSelectCSV.UseVisualStyleBackColor = true;
			this.rbtnSelectCSV.CheckedChanged += new System.EventHandler(this.rbtnSelectCSV_CheckedChanged);
			// 
			// textAuthor
			// 
			this.textAuthor.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textAuthor.Location = new System.Drawing.Point(56, 32);
			this.textAuthor.Name = "textAuthor";
			this.textAuthor.Size = new System.Drawing.Size(268, 23);
			this.textAuthor.TabIndex = 8;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.Location = new System.Drawing.Point(6, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(47, 12);
			this.label1.TabIndex = 9;
			this.label1.Text = "作成者：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label2.Location = new System.Drawing.Point(5, 75);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(44, 12);
			this.label2.TabIndex = 10;
			this.label2.Text = "コメント：";
			// 
			// textComment
			// 
			this.textComment.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textComment.Location = new System.Drawing.Point(56, 75);
			this.textComment.Multiline = true;
			this.textComment.Name = "textComment";
			this.textComment.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textComment.Size = new System.Drawing.Size(268, 140);
			this.textComment.TabIndex = 11;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.textComment);
			this.groupBox2.Controls.Add(this.textAuthor);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.groupBox2.Location = new System.Drawing.Point(13, 166);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(338, 232);
			this.groupBox2.TabIndex = 12;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "CSVファイルのための情報";
			// 
			// SelectForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(363, 439);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.grpTempFile);
			this.Controls.Add(this.btnNext);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "計算条件の選択";
			this.grpTempFile.ResumeLayout(false);
			this.grpTempFile.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
