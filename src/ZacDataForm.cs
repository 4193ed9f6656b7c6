/*
 * Shows and edits one run's simulation inputs in a dialog. On construction it loads the whole
 * ZacData store, derives a flow for each column in the run's linked chain, and fills the read-only
 * condition boxes and the elapsed-time list. Picking a column in the combo box redisplays that
 * column's fixed data and its per-run coefficients through ShowColumnData. Radio-button clicks and
 * Validating handlers write accepted edits straight into the loaded ZacData, keyed by the combo's
 * selected position, and recompute the film or Kd value shown beside them. Nothing reaches disk
 * until the close button saves the whole store back to the path it was loaded from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZacCe
{
    public partial class ZacDataForm : Form
    {
        /// <summary>
        /// Shown for the diffusivity and direct film-coefficient boxes, both when the text does not
        /// parse and when the parsed value is negative.
        /// </summary>
        private const string MessagePositive = "0より大きい実数値を入力してください。";
        /// <summary>
        /// Shown when a coefficient box's text does not parse as a double; those boxes have no sign
        /// check of their own.
        /// </summary>
        private const string MessageReal = "実数値を入力してください。";

        /// <summary>実行No.</summary>
        private int noRun;
        /// <summary>保持変数</summary>
        private ZacData _zacDat;

        /// <summary>空塔等価流速[cm/min]</summary>
        private double[] flowLinkedColumn;

        /// <summary>構築設定値群</summary>
        public ZacDataForm(int no)
        {
            // Controls and event wiring must exist before anything below assigns Text or
            // SelectedIndex, because those assignments can raise the handlers wired there.
            InitializeComponent();

            // 前処理
            noRun = no;
            // Dataクラスインスタンス化
            _zacDat = new ZacData();
            // The form works on its own freshly loaded copy of the store, so edits made elsewhere
            // after this point are not seen here, and Save in btnClose_Click writes this copy back
            // whole.
            _zacDat.Load(_zacDat.PathZacData);

            // 空塔等価流速算出
            flowLinkedColumn = new double[_zacDat.ZacVarData[noRun - 1].NumberLinkedColumns];
            // noRun is 1-based, so every run lookup uses noRun - 1. IndexLinkedColumn maps a
            // position in the run's chain to an index into ZacFixData, and the first entry is the
            // column fed by the inlet.
            int ccol = _zacDat.ZacVarData[noRun - 1].IndexLinkedColumn[0];
            // The first column's flow comes from the run's superficial velocity with 1.0 passed as
            // the upstream porosity, standing in for an empty inlet with nothing before it.
            flowLinkedColumn[0] = _zacDat.CalcFlowLinkedColumn(_zacDat.ZacVarData[noRun - 1].ZacExVarData.FlowVelocity,
                1.0, _zacDat.ZacFixData[ccol].PorosityCol);
            // Each later column's flow is chained from the flow just computed for the column
            // before it, so the array must be filled in ascending order. With three linked
            // columns, entry 2 depends on entry 1, which depends on entry 0.
            for (int j = 1; j < flowLinkedColumn.Length; j++)
            {
                // ic1 and ic2 are fixed-data indices of the upstream and downstream columns; their
                // porosities are passed in that order along with the upstream flow.
                int ic1 = _zacDat.ZacVarData[noRun - 1].IndexLinkedColumn[j - 1];
                int ic2 = _zacDat.ZacVarData[noRun - 1].IndexLinkedColumn[j];
                flowLinkedColumn[j] = _zacDat.CalcFlowLinkedColumn(flowLinkedColumn[j - 1],
                    _zacDat.ZacFixData[ic1].PorosityCol, _zacDat.ZacFixData[ic2].PorosityCol);
            }

            // 画面表示
            #region タイトル
            this.Text = "Run No." + noRun;
            #endregion
            #region 計算条件の表示
            txtFlow.Text = _zacDat.ZacVarData[noRun - 1].ZacExVarData.FlowVelocity.ToString();
            // Inlet concentration is stored in another unit and converted only for display;
            // txtInlet is read-only, so nothing converts it back.
            double conc = _zacDat.Convert_mgPml2ppm(_zacDat.ZacVarData[noRun - 1].ZacExVarData.ConcInlet);
            txtInlet.Text = conc.ToString();
            txtCl.Text = _zacDat.ZacVarData[noRun - 1].ZacExVarData.ConcCl.ToString();
            // One list item is added per stored elapsed time, in order, so list index j and array
            // index j refer to the same time; lstbTime_Leave relies on that match.
            for (int j = 0; j < _zacDat.ZacVarData[noRun - 1].ZacExVarData.ElapsedTime.Length; j++)
            {
                double time = _zacDat.ZacVarData[noRun - 1].ZacExVarData.ElapsedTime[j];
                bool chk = _zacDat.ZacVarData[noRun - 1].ZacExVarData.ChkElapsedTime[j];
                lstbTime.Items.Add(time);
                if (chk)
                {
                    // Every time whose check flag is set is selected on load, so the list starts
                    // out showing the stored choice.
                    lstbTime.SelectedIndex = j;
                }
            }
            #endregion
            #region 後処理
            // リンクカラム番号
            cmbLinkedColumn.Items.AddRange(_zacDat.ZacVarData[noRun - 1].NameLinkedColumn);
            // Setting the index raises SelectedIndexChanged, so the handler also runs
            // ShowColumnData for chain position 0 before the explicit call below.
            cmbLinkedColumn.SelectedIndex = 0;

            // iColumn indexes ZacFixData (fixed column properties), while iColumn2 is the chain
            // position that indexes flowLinkedColumn and ZacInVarData; both must describe the same
            // column.
            int iColumn = _zacDat.ZacVarData[noRun - 1].IndexLinkedColumn[0];
            int iColumn2 = 0;
            ShowColumnData(iColumn, iColumn2);
            #endregion
        }

        /// <summary>InData画面への表示</summary>
        /// <param name="iColumn">ColumnFixNo. </param>
        private void ShowColumnData(int iColumn, int iColumn2)
        {
            #region カラム条件
            // The geometry, collocation, porosity and radius values come from fixed data and go
            // only into read-only boxes, so this form never changes them.
            txtCollocationCol.Text = _zacDat.ZacFixData[iColumn].NumberCollocationsCol.ToString();
            txtElementCol.Text = _zacDat.ZacFixData[iColumn].NumberElementsCol.ToString();
            txtLengthCol.Text = _zacDat.ZacFixData[iColumn].LengthCol.ToString();
            txtPorosityCol.Text = _zacDat.ZacFixData[iColumn].PorosityCol.ToString();
            txtFlowCol.Text = flowLinkedColumn[iColumn2].ToString();
            #endregion
            #region 吸着粒子条件
            txtCollocationPar.Text = _zacDat.ZacFixData[iColumn].NumberCollocationsPar.ToString();
            txtRadiusPar.Text = _zacDat.ZacFixData[iColumn].RadiusPar.ToString();
            txtProsityPar.Text = _zacDat.ZacFixData[iColumn].PorosityPar.ToString();
            #endregion
            #region 拡散係数条件
            // Diffusivities are per run and per chain position, and their boxes are editable;
            // their Validating handlers write back to this same iColumn2 slot.
            txtDiffusivityCol.Text = _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].DiffusivityCol.ToString();
            txtDiffusivityPar.Text = _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].DiffusivityPar.ToString();

            #endregion
            #region 膜移行係数条件
            // Both radios are cleared first, and film stays 0.0, so a flag other than 0 or 1 shows
            // neither mode checked and a zero coefficient, while ReadOnly states stay as the
            // previous column left them.
            double film = 0.0;
            double filmA = _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].FilmA;
            double filmB = _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].FilmB;
            rbtnDireFilm.Checked = false;
            rbtnCalcFilm.Checked = false;
            if (_zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].FlagFilm == 0)
            {
                rbtnDireFilm.Checked = true;
                txtFilm.ReadOnly = false;
                txtFilmA.ReadOnly = true;
                txtFilmB.ReadOnly = true;

                // The stored coefficient is 60 times the displayed one: a stored 0.06 shows as
                // 0.001. txtFilm_Validating multiplies by 60.0 on the way back in.
                film = _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].FilmTransferPar / 60.0;
            }
            else if (_zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].FlagFilm == 1)
            {
                rbtnCalcFilm.Checked = true;
                txtFilm.ReadOnly = true;
                txtFilmA.ReadOnly = false;
                txtFilmB.ReadOnly = false;

                // In calculated mode the coefficient is not read from storage but rebuilt from a,
                // b and this column's chained flow, converted from per minute to per hour before
                // CalcKf.
                double flowVel = flowLinkedColumn[iColumn2];
                flowVel = flowVel * 60.0; // cm/min -> cm/h
                film = _zacDat.CalcKf(filmA, filmB, flowVel);
            }
            // a and b are displayed in both modes; only their ReadOnly state shows which mode is
            // active.
            txtFilmA.Text = filmA.ToString();
            txtFilmB.Text = filmB.ToString();
            txtFilm.Text = film.ToString();
            #endregion
            #region 吸着粒子への吸着
            // Same pattern as the film section: flag 0 selects the hybrid isotherm, flag 1 the Kd
            // form, and the opposite group's boxes are made read-only.
            rbtnHybrid.Checked = false;
            rbtnKd.Checked = false;
            if (_zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].FlagAdsorption == 0)
            {
                rbtnHybrid.Checked = true;
                txtHybridA.ReadOnly = false;
                txtHybridB.ReadOnly = false;
                txtHybridMa.ReadOnly = false;
                txtHybridMb.ReadOnly = false;
                txtHybridBeta.ReadOnly = false;
                txtKdA.ReadOnly = true;
                txtKdB.ReadOnly = true;
            }
            else if (_zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].FlagAdsorption == 1)
            {
                rbtnKd.Checked = true;
                txtHybridA.ReadOnly = true;
                txtHybridB.ReadOnly = true;
                txtHybridMa.ReadOnly = true;
                txtHybridMb.ReadOnly = true;
                txtHybridBeta.ReadOnly = true;
                txtKdA.ReadOnly = false;
                txtKdB.ReadOnly = false;
            }

            // All five hybrid values and both Kd coefficients are always filled in, whichever mode
            // is active, so switching the radio later shows values already stored.
            txtHybridA.Text = _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].HybridA.ToString();
            txtHybridB.Text = _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].HybridB.ToString();
            txtHybridMa.Text = _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].HybridMa.ToString();
            txtHybridMb.Text = _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].HybridMb.ToString();
            txtHybridBeta.Text = _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].HybridBeta.ToString();

            double kdA = _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].Kd_A;
            double kdB = _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn2].Kd_B;
            double clConc = _zacDat.ZacVarData[noRun - 1].ZacExVarData.ConcCl;
            // Kd is computed from a, b and the run's chloride concentration for display only; it
            // is not stored, and only its two coefficients are saved.
            double kd = _zacDat.CalcKd(kdA, kdB, clConc);
            txtKdA.Text = kdA.ToString();
            txtKdB.Text = kdB.ToString();
            txtKd.Text = kd.ToString();
            #endregion

        }

        /// <summary>
        /// 条件切り替え
        /// </summary>
        private int GetIndexLinkedColumns()
        {
            // Translates the combo's chain position into the ZacFixData index; the combo items
            // were added in IndexLinkedColumn order, so positions line up.
            int w = cmbLinkedColumn.SelectedIndex;
            return _zacDat.ZacVarData[noRun - 1].IndexLinkedColumn[w];
        }

        /// <summary>条件切り替え</summary>
        private void cmbLinkedColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both indices come from the same combo selection, so the fixed data and the per-run
            // data shown always belong to one column.
            int iColumn = GetIndexLinkedColumns();
            int iColumn2 = cmbLinkedColumn.SelectedIndex;
            ShowColumnData(iColumn, iColumn2);
        }

        private void lstbTime_Leave(object sender, EventArgs e)
        {
            // The loop bound comes from the stored array, not from the list, relying on the
            // constructor having added exactly one item per stored time.
            int n = _zacDat.ZacVarData[noRun - 1].ZacExVarData.ElapsedTime.Length;
            for (int i = 0; i < n; i++)
            {
                if (lstbTime.GetSelected(i))
                {
                    // Every flag is rewritten on each leave, so the stored set exactly mirrors the
                    // current selection, including times that were deselected.
                    _zacDat.ZacVarData[noRun - 1].ZacExVarData.ChkElapsedTime[i] = true;
                }
                else
                {
                    _zacDat.ZacVarData[noRun - 1].ZacExVarData.ChkElapsedTime[i] = false;
                }
            }
            // The last elapsed time is forced on after the loop, so it stays checked in storage
            // even if the user deselected it; the list itself is not updated to show this.
            _zacDat.ZacVarData[noRun - 1].ZacExVarData.ChkElapsedTime[n-1] = true;
        }

        #region ラジオボタンのチェック変更
        /// <summary>
        /// The film and adsorption radio handlers only change which boxes are editable and the
        /// stored mode flag for the current chain position; values already in the boxes are not
        /// re-stored until their Validating handlers run.
        /// </summary>
        private void rbtnDireFilm_Click(object sender, EventArgs e)
        {
            if (rbtnDireFilm.Checked)
            {
                txtFilm.ReadOnly = false;
                txtFilmA.ReadOnly = true;
                txtFilmB.ReadOnly = true;

                int iColumn = cmbLinkedColumn.SelectedIndex;
                // Flag 0 is the value ShowColumnData treats as direct entry, so reselecting this
                // column later restores this mode.
                _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].FlagFilm = 0;
            }
        }

        private void rbtnCalcFilm_Click(object sender, EventArgs e)
        {
            if (rbtnCalcFilm.Checked)
            {
                txtFilm.ReadOnly = true;
                txtFilmA.ReadOnly = false;
                txtFilmB.ReadOnly = false;

                int iColumn = cmbLinkedColumn.SelectedIndex;
                // Flag 1 makes ShowColumnData recompute the displayed coefficient from a, b and
                // flow instead of showing the stored value.
                _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].FlagFilm = 1;
            }
        }

        private void rbtnHybrid_Click(object sender, EventArgs e)
        {
            if (rbtnHybrid.Checked)
            {
                txtHybridA.ReadOnly = false;
                txtHybridB.ReadOnly = false;
                txtHybridMa.ReadOnly = false;
                txtHybridMb.ReadOnly = false;
                txtHybridBeta.ReadOnly = false;
                txtKdA.ReadOnly = true;
                txtKdB.ReadOnly = true;

                int iColumn = cmbLinkedColumn.SelectedIndex;
                // Flag 0 selects the hybrid isotherm in ShowColumnData; the Kd boxes become
                // read-only and their Validating handlers then skip checking.
                _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].FlagAdsorption = 0;
            }
        }

        private void rbtnKd_Click(object sender, EventArgs e)
        {
            if (rbtnKd.Checked)
            {
                txtHybridA.ReadOnly = true;
                txtHybridB.ReadOnly = true;
                txtHybridMa.ReadOnly = true;
                txtHybridMb.ReadOnly = true;
                txtHybridBeta.ReadOnly = true;
                txtKdA.ReadOnly = false;
                txtKdB.ReadOnly = false;

                int iColumn = cmbLinkedColumn.SelectedIndex;
                // Flag 1 selects the Kd form; the hybrid boxes become read-only and their
                // Validating handlers skip checking while this radio is on.
                _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].FlagAdsorption = 1;
            }
        }
        #endregion

        #region テキストボックスの数値チェック
        /// <summary>カラム拡散係数の数値チェック</summary>
        private void txtDiffusivityCol_Validating(object sender, CancelEventArgs e)
        {
            double val;
            // The value reaches storage only if it parses and is not negative; on any failure
            // e.Cancel keeps focus in the box, so the text cannot be left until it is corrected.
            if (double.TryParse(((TextBox)sender).Text, out val))
            {
                // Zero is accepted here; only values below zero are rejected.
                if (0.0 <= val)
                {
                    int iColumn = cmbLinkedColumn.SelectedIndex;
                    // The chain position comes from the combo at validation time, so the value
                    // lands in the slot of the column currently shown.
                    _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].DiffusivityCol = val;
                }
                else
                {
                    MessageBox.Show(this, MessagePositive,
                        "カラム拡散係数のエラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
            else
            {
                MessageBox.Show(this, MessagePositive,
                    "カラム拡散係数のエラー", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>吸着粒子拡散係数の数値チェック</summary>
        private void txtDiffusivityPar_Validating(object sender, CancelEventArgs e)
        {
            double val;
            // Same rule as the column diffusivity: parse, require zero or more, then store into
            // the current chain position's slot.
            if (double.TryParse(((TextBox)sender).Text, out val))
            {
                if (0.0 <= val)
                {
                    int iColumn = cmbLinkedColumn.SelectedIndex;
                    _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].DiffusivityPar = val;
                }
                else
                {
                    MessageBox.Show(this, MessagePositive,
                        "吸着粒子拡散係数のエラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
            else
            {
                MessageBox.Show(this, MessagePositive,
                    "吸着粒子拡散係数のエラー", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>膜移行係数の数値チェック</summary>
        private void txtFilm_Validating(object sender, CancelEventArgs e)
        {
            double val;
            // Only the direct-entry mode makes this box editable, so this path is normally reached
            // when the film flag is 0.
            if (double.TryParse(((TextBox)sender).Text, out val))
            {
                if (0.0 <= val)
                {
                    int iColumn = cmbLinkedColumn.SelectedIndex;
                    // Scaled by 60.0 to the stored unit, the inverse of the division in
                    // ShowColumnData: entering 0.001 stores 0.06.
                    _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].FilmTransferPar = val * 60.0;
                }
                else
                {
                    MessageBox.Show(this, MessagePositive,
                        "膜移行係数のエラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
            else
            {
                MessageBox.Show(this, MessagePositive,
                    "膜移行係数のエラー", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }

        /// <summary>膜移行係数係数aの数値チェック</summary>
        private void txtFilmA_Validating(object sender, CancelEventArgs e)
        {
            // Checks run only in calculated mode; in direct mode the box is read-only, and any
            // text is neither checked nor stored.
            if (rbtnCalcFilm.Checked)
            {
                double val;
                if (double.TryParse(((TextBox)sender).Text, out val))
                {
                    // b is read from its box rather than from storage, so the check combines the
                    // new a with whatever b is displayed.
                    double filmB = double.Parse(txtFilmB.Text);
                    int iColumn = cmbLinkedColumn.SelectedIndex;
                    double flowVel = flowLinkedColumn[iColumn];
                    flowVel = flowVel * 60.0; // cm/min -> cm/h
                    // The candidate coefficient is built from the new a, current b and this
                    // column's chained flow in per-hour units, the same way ShowColumnData
                    // rebuilds it.
                    double film = _zacDat.CalcKf(val, filmB, flowVel);
                    // a is accepted only when the resulting coefficient is zero or more; a
                    // rejected a is not stored, and the message shows the offending coefficient in
                    // E2 format.
                    if (0.0 <= film)
                    {
                        _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].FilmA = val;
                        // The stored coefficient is updated along with a so direct mode and the
                        // simulation see the recomputed value, kept at 60 times the displayed
                        // number as elsewhere.
                        _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].FilmTransferPar = film * 60.0;
                        txtFilm.Text = film.ToString();
                    }
                    else
                    {
                        string msg = "aの値が不適切です。 膜移行係数=" + film.ToString("E2");
                        MessageBox.Show(this, msg,
                            "膜移行係数の係数aのエラー", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }
                else
                {
                    MessageBox.Show(this, MessageReal,
                        "膜移行係数の係数aのエラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>膜移行係数係数bの数値チェック</summary>
        private void txtFilmB_Validating(object sender, CancelEventArgs e)
        {
            if (rbtnCalcFilm.Checked)
            {
                double val;
                if (double.TryParse(((TextBox)sender).Text, out val))
                {
                    // Mirror of txtFilmA_Validating with roles swapped: the displayed a is
                    // combined with the new b, and b is kept only if the resulting coefficient is
                    // zero or more.
                    double filmA = double.Parse(txtFilmA.Text);
                    int iColumn = cmbLinkedColumn.SelectedIndex;
                    double flowVel = flowLinkedColumn[iColumn];
                    flowVel = flowVel * 60.0; // cm/min -> cm/h
                    double film = _zacDat.CalcKf(filmA, val, flowVel);
                    if (0.0 <= film)
                    {
                        _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].FilmB = val;
                        // As with a, the derived coefficient is stored scaled by 60.0 and shown
                        // unscaled in txtFilm.
                        _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].FilmTransferPar = film * 60.0;
                        txtFilm.Text = film.ToString();
                    }
                    else
                    {
                        string msg = "bの値が不適切です。 膜移行係数=" + film.ToString("E2");
                        MessageBox.Show(this, msg,
                            "膜移行係数の係数bのエラー", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }
                else
                {
                    MessageBox.Show(this, MessageReal,
                        "膜移行係数の係数bのエラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>ハイブリッド式係数aの数値チェック</summary>
        private void txtHybridA_Validating(object sender, CancelEventArgs e)
        {
            // Hybrid coefficients have no range check; any parsable double is stored, and only
            // unparsable text cancels focus change.
            if (rbtnHybrid.Checked)
            {
                double val;
                if (double.TryParse(((TextBox)sender).Text, out val))
                {
                    int iColumn = cmbLinkedColumn.SelectedIndex;
                    // Written to the current chain position's slot, the one ShowColumnData read
                    // this box from.
                    _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].HybridA = val;
                }
                else
                {
                    MessageBox.Show(this, MessageReal,
                        "ハイブリッド式の係数aのエラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>ハイブリッド式係数bの数値チェック</summary>
        private void txtHybridB_Validating(object sender, CancelEventArgs e)
        {
            // Same rule as a: stored only in hybrid mode and only when the text parses.
            if (rbtnHybrid.Checked)
            {
                double val;
                if (double.TryParse(((TextBox)sender).Text, out val))
                {
                    int iColumn = cmbLinkedColumn.SelectedIndex;
                    _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].HybridB = val;
                }
                else
                {
                    MessageBox.Show(this, MessageReal,
                        "ハイブリッド式の係数bのエラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>ハイブリッド式係数Maの数値チェック</summary>
        private void txtHybridMa_Validating(object sender, CancelEventArgs e)
        {
            // Same rule as a and b: any parsable value is kept for the current chain position.
            if (rbtnHybrid.Checked)
            {
                double val;
                if (double.TryParse(((TextBox)sender).Text, out val))
                {
                    int iColumn = cmbLinkedColumn.SelectedIndex;
                    _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].HybridMa = val;
                }
                else
                {
                    MessageBox.Show(this, MessageReal,
                        "ハイブリッド式の係数Maのエラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>ハイブリッド式係数Mbの数値チェック</summary>
        private void txtHybridMb_Validating(object sender, CancelEventArgs e)
        {
            // Same rule as Ma: stored only when hybrid mode is on and the text parses.
            if (rbtnHybrid.Checked)
            {
                double val;
                if (double.TryParse(((TextBox)sender).Text, out val))
                {
                    int iColumn = cmbLinkedColumn.SelectedIndex;
                    _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].HybridMb = val;
                }
                else
                {
                    MessageBox.Show(this, MessageReal,
                        "ハイブリッド式の係数Mbのエラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>ハイブリッド式係数Betaの数値チェック</summary>
        private void txtHybridBeta_Validating(object sender, CancelEventArgs e)
        {
            // beta follows the same rule; no sign or zero check is made here.
            if (rbtnHybrid.Checked)
            {
                double val;
                if (double.TryParse(((TextBox)sender).Text, out val))
                {
                    int iColumn = cmbLinkedColumn.SelectedIndex;
                    _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].HybridBeta = val;
                }
                else
                {
                    MessageBox.Show(this, MessageReal,
                        "ハイブリッド式の係数betaのエラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>分配係数係数aの数値チェック</summary>
        private void txtKdA_Validating(object sender, CancelEventArgs e)
        {
            // Kd coefficients are checked through the Kd they produce, not on their own value.
            if (rbtnKd.Checked)
            {
                double val;
                if (double.TryParse(((TextBox)sender).Text, out val))
                {
                    // b and the chloride concentration are both read from their boxes; txtCl is
                    // read-only and was filled from the run's stored ConcCl, so it matches the
                    // value ShowColumnData used.
                    double kdB = double.Parse(txtKdB.Text);
                    double cl = double.Parse(txtCl.Text);
                    double kd = _zacDat.CalcKd(val, kdB, cl);
                    // a is kept only if the resulting Kd is zero or more; the Kd itself is shown
                    // but never stored.
                    if (0.0 <= kd)
                    {
                        int iColumn = cmbLinkedColumn.SelectedIndex;
                        _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].Kd_A = val;
                        txtKd.Text = kd.ToString();
                    }
                    else
                    {
                        string msg = "aの値が不適切です。 分配係数=" + kd.ToString("E2");
                        MessageBox.Show(this, msg,
                            "分配係数の係数aのエラー", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }
                else
                {
                    MessageBox.Show(this, MessageReal,
                        "分配係数の係数aのエラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>分配係数係数bの数値チェック</summary>
        private void txtKdB_Validating(object sender, CancelEventArgs e)
        {
            if (rbtnKd.Checked)
            {
                double val;
                if (double.TryParse(((TextBox)sender).Text, out val))
                {
                    // Mirror of txtKdA_Validating: the displayed a and chloride concentration are
                    // combined with the new b, and b is kept only if Kd is zero or more.
                    double kdA = double.Parse(txtKdA.Text);
                    double cl = double.Parse(txtCl.Text);
                    double kd = _zacDat.CalcKd(kdA, val, cl);
                    if (0.0 <= kd)
                    {
                        int iColumn = cmbLinkedColumn.SelectedIndex;
                        _zacDat.ZacVarData[noRun - 1].ZacInVarData[iColumn].Kd_B = val;
                        txtKd.Text = kd.ToString();
                    }
                    else
                    {
                        string msg = "bの値が不適切です。 分配係数=" + kd.ToString("E2");
                        MessageBox.Show(this, msg,
                            "分配係数の係数bのエラー", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        e.Cancel = true;
                    }
                }
                else
                {
                    MessageBox.Show(this, MessageReal,
                        "分配係数の係数bのエラー", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    e.Cancel = true;
                }
            }
        }
        #endregion

        /// <summary>保存して閉じる</summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            //「保存」する
            _zacDat.Save(_zacDat.PathZacData);
            // Everything accepted during the session, including time selections and mode flags, is
            // written to disk just before this; there is no path that closes without saving, since
            // the form has no control box.
            Close();
        }
    }
}
