/*
 * Runs the whole calculation path with the zac.exe found beside the test binaries. RunForm writes
 * each run's zac.inp, the solver is started on it, and the results are then aggregated and
 * exported. The first test checks folders, completion flags, aggregated times, the Excel files and
 * the removed-column report for two runs. The second feeds in a hand-written final state of run 1
 * and checks the history file that MakeZacInput builds for run 2. Private RunForm methods are
 * reached with TestData.Call.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace ZacCe.Tests
{
    public class RunFormTests
    {
        /// <summary> RunForm と同じように zac.exe（stubs/zac）を起動する </summary>
        private static void StartZac(string fileInp)
        {
            var psi = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "zac.exe"), fileInp);
            using (Process zac = Process.Start(psi))
            {
                // Blocks until the solver exits so that its output files exist before the next
                // assertion; the exit code is not checked.
                zac.WaitForExit();
            }
        }

        /// <summary> Run1: KA-2, KA-3（120分）、Run2: KA-1, KA-2（60分）の条件を PathZacData に保存する </summary>
        private static ZacData SaveTwoRuns(string dir)
        {
            ZacData zacDat = TestData.Load(dir);
            // KA-3 is linked in run 1 but not in run 2, and KA-1 is new in run 2, which the
            // removed-column check and the history test rely on.
            zacDat.ZacVarData = new[] { TestData.Run(zacDat, 120, "KA-2", "KA-3"), TestData.Run(zacDat, 60, "KA-1", "KA-2") }.ToList();
            zacDat.TempCsvFileName = Path.Combine(dir, "RunData.csv");
            zacDat.Save(zacDat.PathZacData);
            return zacDat;
        }

        [Fact]
        public void Runs_write_their_input_into_run_folders_and_the_results_are_aggregated()
        {
            string dir = TestData.NewDir();
            ZacData zacDat = SaveTwoRuns(dir);
            CommonFunctions.create_csv_for_zac_objects(zacDat);
            string outDir = Path.Combine(dir, "out");

            using (var form = new RunForm(1))
            {
                for (int iRun = 1; iRun <= 2; iRun++)
                {
                    // Each run gets its own folder under out, zac0001 and zac0002 here, and the
                    // input file is written there.
                    string fileInp = (string)TestData.Call(form, "MakeZacInput", iRun);
                    Assert.Equal(Path.Combine(outDir, "zac000" + iRun, "zac.inp"), fileInp);
                    Assert.False((bool)TestData.Call(form, "IsNormalEnd", iRun));
                    StartZac(fileInp);
                    // The run counts as ended normally only after zac.exe has run on its input.
                    Assert.True((bool)TestData.Call(form, "IsNormalEnd", iRun));
                }
                // Making the input of run 2 also writes histZac.out into the folder of run 1,
                // built from the final state the solver wrote there.
                Assert.True(File.Exists(Path.Combine(outDir, "zac0001", "histZac.out")));
                TestData.Call(form, "AggregateResult");
            }
            var outExcel = new OutExcel();
            outExcel.OutXlsxZac(zacDat.OutputDir, 1);
            outExcel.OutXlsxZac(zacDat.OutputDir, 2);
            outExcel.OutXlsxAgg(zacDat.OutputDir);
            CommonFunctions.find_removed_columns_and_generate_csv(zacDat.OutputDir, zacDat.TempCsvFileName);

            // 集約: Runの出力時間 60, 120 と 30, 60 が通しの時間 60, 120, 150, 180 になる
            string[] agg = File.ReadAllLines(Path.Combine(outDir, "aggBreakthrough.out"));
            Assert.Equal(new[] { "TotalTime[min]", "Time[min]", "C[mg/ml]" }, agg[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            Assert.Equal(new[] { 60.0, 120.0, 150.0, 180.0 }, agg.Skip(1).Select(l => double.Parse(l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0])));
            Assert.Equal(5, File.ReadAllLines(Path.Combine(outDir, "aggMassBalance.out")).Length);
            foreach (string xlsx in new[] { "zac0001.xlsx", "zac0002.xlsx", "breakthrough.xlsx", "massbalance.xlsx" })
            {
                Assert.True(new FileInfo(Path.Combine(outDir, xlsx)).Length > 0, xlsx);
            }
            // Row 1 of the report names run 1, its end time and KA-3, the column that run 2 no
            // longer links.
            Assert.Equal("1," + zacDat.ZacVarData[0].ZacExVarData.DateTimeRunEnd + ",KA-3",
                File.ReadAllLines(Path.Combine(outDir, "RemovedColumns.csv"))[1]);
        }

        [Fact]
        public void A_column_at_index_0_new_to_the_run_starts_from_zero()
        {
            string dir = TestData.NewDir();
            SaveTwoRuns(dir);

            // 前のRunの最後の状態: KA-2 は 2.0、KA-3 は 3.0（21点、粒子内4節点）
            string run1 = Path.Combine(dir, "out", "zac0001");
            Directory.CreateDirectory(run1);
            string nodes = string.Join(" ", Enumerable.Repeat("0.0", 4));
            var state = new System.Text.StringBuilder("2\n");
            foreach (string name in new[] { "KA-2", "KA-3" })
            {
                // Each header reads collocation points 3 and 2, 5 elements and length 50. That
                // gives 5*(3+1)+1 = 21 axial points and 2+2 = 4 particle nodes, so each state row
                // below holds one C, four pore and four adsorbed values, nine in all.
                state.Append(name + " 3 2 5 50\n21\n" + string.Join(" ", Enumerable.Repeat("1.0", 21)) + "\n4\n" + nodes + "\n");
            }
            foreach (string name in new[] { "KA-2", "KA-3" })
            {
                string v = name == "KA-2" ? "2.0" : "3.0";
                state.Append(name + "\n");
                state.Append(string.Concat(Enumerable.Repeat(string.Join(" ", Enumerable.Repeat(v, 9)) + "\n", 21)));
            }
            // This is the name the solver gives the state at the end of the 120-minute run 1.
            File.WriteAllText(Path.Combine(run1, "zac000000120.000.out"), state.ToString());

            using (var form = new RunForm(2))
            {
                // Run 2 links KA-1 then KA-2; KA-1 was not in run 1, so it has no state to take
                // over.
                TestData.Call(form, "MakeZacInput", 2);
            }

            string[] hist = File.ReadAllLines(Path.Combine(run1, "histZac.out"));
            int ka1 = Array.IndexOf(hist, "KA-1"), ka2 = Array.IndexOf(hist, "KA-2");
            // KA-1 comes after the header lines and before KA-2, in the order in which run 2 links
            // them.
            Assert.True(ka1 > 0 && ka2 > ka1);
            // Every value in the 21 KA-1 rows is zero, while the KA-2 rows carry the 2.0 written
            // for KA-2 in run 1, so the 3.0 of KA-3 appears in neither section.
            Assert.All(hist.Skip(ka1 + 1).Take(21), l => Assert.All(l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), x => Assert.Equal("0.0", x)));
            Assert.All(hist.Skip(ka2 + 1).Take(21), l => Assert.All(l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), x => Assert.Equal("2.0", x)));
        }
    }
}
