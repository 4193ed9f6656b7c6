/*
 * Opens the three forms against conditions saved at ZacData.PathZacData and checks what they show
 * and what they save. SaveTwoRuns writes two runs, built from the example input, to that path
 * before a form that reads it is created, so the form constructors pick them up. Event handlers
 * are called through reflection because no message loop runs. The edits made in ZacDataForm are
 * checked by loading the saved data again into a new ZacData.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZacCe.Tests
{
    public class FormTests
    {
        /// <summary> 例の入力ファイルで２つのRunの条件を PathZacData に保存する </summary>
        private static ZacData SaveTwoRuns()
        {
            // A fresh ZacData reads the same PathZacData back in the last test, so every test that
            // saves here overwrites the same file.
            ZacData zacDat = TestData.Load(TestData.NewDir());
            zacDat.TempCsvFileName = "RunData.csv";
            zacDat.ZacVarData = new[] { TestData.Run(zacDat, 120, "KA-1", "KA-2"), TestData.Run(zacDat, 60, "KA-3", "KB-1") }.ToList();
            zacDat.Save(zacDat.PathZacData);
            return zacDat;
        }

        [Fact]
        public void SelectForm_opens_with_the_user_as_author()
        {
            using (var form = new SelectForm())
            {
                Assert.Equal("計算条件の選択", form.Text);
                Assert.NotNull(form.Icon);
                Assert.Equal(Environment.UserName, TestData.Control<TextBox>(form, "textAuthor").Text);
                Assert.False(TestData.Control<Button>(form, "btnNext").Enabled);
            }
        }

        [Fact]
        public void ZacCeForm_lists_the_saved_runs()
        {
            ZacData zacDat = SaveTwoRuns();
            using (var form = new ZacCeForm())
            {
                ListBox runs = TestData.Control<ListBox>(form, "lstRun");
                Assert.Equal(2, runs.Items.Count);
                // The first run is selected on opening. Each item shows the run number, its start
                // and end times, and the linked column names separated by a comma and a space.
                Assert.Equal(0, runs.SelectedIndex);
                Assert.Equal("Run No.2  " + zacDat.ZacVarData[1].ZacExVarData.DateTimeRunStart + " - "
                    + zacDat.ZacVarData[1].ZacExVarData.DateTimeRunEnd + "  KA-3, KB-1", runs.Items[1]);
            }
        }

        [Fact]
        public void ZacDataForm_shows_each_linked_column_and_saves_edits_on_close()
        {
            ZacData zacDat = SaveTwoRuns();
            // The argument is the one-based run number, as the title Run No.2 shows.
            using (var form = new ZacDataForm(2))
            {
                Assert.Equal("Run No.2", form.Text);
                var columns = TestData.Control<ComboBox>(form, "cmbLinkedColumn");
                Assert.Equal(new object[] { "KA-3", "KB-1" }, columns.Items.Cast<object>());
                columns.SelectedIndex = 1;
                // Selecting index 1 loads the second linked column, KB-1, whose length in the
                // example data is 40.
                Assert.Equal("40", TestData.Control<TextBox>(form, "txtLengthCol").Text);

                // カラム拡散係数
                var diffusivity = TestData.Control<TextBox>(form, "txtDiffusivityCol");
                diffusivity.Text = "0.75";
                // After Text is set, each Validating handler is called by hand, as the form would
                // call it when focus leaves the box, so the value reaches the edited data.
                TestData.Call(form, "txtDiffusivityCol_Validating", diffusivity, new CancelEventArgs());
                // 膜移行係数 kf = a*u+b（u は cm/h）
                TestData.Control<RadioButton>(form, "rbtnCalcFilm").Checked = true;
                TestData.Call(form, "rbtnCalcFilm_Click", null, EventArgs.Empty);
                var filmA = TestData.Control<TextBox>(form, "txtFilmA");
                filmA.Text = "0.01";
                TestData.Call(form, "txtFilmA_Validating", filmA, new CancelEventArgs());
                // 分配係数 Kd=b*s^a
                TestData.Control<RadioButton>(form, "rbtnKd").Checked = true;
                TestData.Call(form, "rbtnKd_Click", null, EventArgs.Empty);
                var kdB = TestData.Control<TextBox>(form, "txtKdB");
                kdB.Text = "30";
                TestData.Call(form, "txtKdB_Validating", kdB, new CancelEventArgs());

                // btnClose_Click writes the edited runs to PathZacData, which is read back below.
                TestData.Call(form, "btnClose_Click", null, EventArgs.Empty);
            }

            var saved = new ZacData();
            saved.Load(saved.PathZacData);
            ZacInVar kb1 = saved.ZacVarData[1].ZacInVarData[1];
            Assert.Equal(0.75, kb1.DiffusivityCol);
            Assert.Equal(1, kb1.FlagFilm);
            Assert.Equal(0.01, kb1.FilmA);
            // KB-1 の流速[cm/min]: 1.0/0.4（KA-3）→ *0.4/0.5
            double u = 1.0 / 0.4 * 0.4 / 0.5;
            // Traced: u = 1.0/0.4*0.4/0.5 = 2.0 cm/min, so u*60 = 120 cm/h and the expected value
            // is (0.01*120 + FilmB)*60 = (1.2 + FilmB)*60, with FilmB as saved.
            Assert.Equal((0.01 * u * 60 + kb1.FilmB) * 60, kb1.FilmTransferPar, 12);
            Assert.Equal(1, kb1.FlagAdsorption);
            Assert.Equal(30.0, kb1.Kd_B);
            // 他のRun、他のカラムはそのまま
            Assert.Equal(0.5, saved.ZacVarData[1].ZacInVarData[0].DiffusivityCol);
            Assert.Equal(0, saved.ZacVarData[0].ZacInVarData[1].FlagFilm);
        }
    }
}
