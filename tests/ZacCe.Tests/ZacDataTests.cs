/*
 * Tests ZacData through four cases: reading the example input that TestData.Load writes into a
 * fresh directory, rejecting a file that is not an input, an XML Save/Load round trip, and
 * ElapsedTime splitting. Each test gets its own directory from TestData.NewDir, so files written
 * by one test do not affect another.
 */
using System;
using System.IO;
using Xunit;

namespace ZacCe.Tests
{
    public class ZacDataTests
    {
        [Fact]
        public void SetZacData_reads_the_example_input()
        {
            string dir = TestData.NewDir();
            ZacData zacDat = TestData.Load(dir);

            Assert.Equal(new[] { "KA-1", "KA-2", "KA-3", "KB-1" }, zacDat.ColumnName);
            // OutputDir is expected to be the "out" subdirectory of the test directory, ending
            // with a directory separator.
            Assert.Equal(Path.Combine(dir, "out") + Path.DirectorySeparatorChar, zacDat.OutputDir);
            Assert.Equal(1.0E-10, zacDat.AbsToleranceDae);
            // Index 3 is KB-1, the fourth entry in ColumnName.
            ZacFix kb1 = zacDat.ZacFixData[3];
            Assert.Equal(4, kb1.NumberElementsCol);
            Assert.Equal(40.0, kb1.LengthCol);
            Assert.Equal(0.5, kb1.PorosityCol);
            Assert.Equal(0.04, kb1.RadiusPar);
            Assert.Equal(2000.0, kb1.HybridA);
            // 既定のRunは１つ: 最初の４カラム、出力数は入力ファイルの出力時間のデータ数
            ZacVar run = Assert.Single(zacDat.ZacVarData);
            Assert.Equal(zacDat.ColumnName, run.NameLinkedColumn);
            Assert.Equal(6, run.ZacExVarData.OutputTimeStep);
            // 出力時間と出力フラグは入力ファイルのもの、Runの長さは最後の出力時間
            Assert.Equal(new[] { 240.0, 480.0, 720.0, 960.0, 1200.0, 1440.0 }, run.ZacExVarData.ElapsedTime);
            Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, run.ZacExVarData.FlagOut);
            Assert.All(run.ZacExVarData.ChkElapsedTime, Assert.True);
            // The run length is found by parsing the start and end strings and subtracting them.
            // It must equal the last output time, 1440 minutes.
            Assert.Equal(1440.0, (DateTime.Parse(run.ZacExVarData.DateTimeRunEnd) - DateTime.Parse(run.ZacExVarData.DateTimeRunStart)).TotalMinutes);
            Assert.Equal(0.001, run.ZacExVarData.ConcInlet);
            Assert.Equal(50.0, run.ZacExVarData.FlowVelocity);
        }

        [Fact]
        public void SetZacData_throws_on_a_file_that_is_not_a_zac_input()
        {
            string file = Path.Combine(TestData.NewDir(), "wrong.inp");
            // A comment line followed by a non-numeric line. Any exception type passes the test.
            File.WriteAllText(file, "* comment\nnot a number\n");
            Assert.ThrowsAny<Exception>(() => new ZacData().SetZacData(file));
        }

        [Fact]
        public void Save_and_Load_keep_the_conditions_and_Load_refuses_an_old_file()
        {
            string dir = TestData.NewDir();
            ZacData zacDat = TestData.Load(dir);
            zacDat.TempCsvFileName = Path.Combine(dir, "RunData.csv");
            string xml = Path.Combine(dir, "saved", "ZacData.xml");
            zacDat.Save(xml);

            var loaded = new ZacData();
            loaded.Load(xml);
            Assert.Equal(zacDat.ColumnName, loaded.ColumnName);
            Assert.Equal(zacDat.TempCsvFileName, loaded.TempCsvFileName);
            Assert.Equal(zacDat.ZacVarData[0].ZacExVarData.DateTimeRunEnd, loaded.ZacVarData[0].ZacExVarData.DateTimeRunEnd);

            // With TempCsvFileName null, the saved XML is treated by Load as an old-version file,
            // and the exception message must contain the old-version text.
            zacDat.TempCsvFileName = null;
            zacDat.Save(xml);
            Exception ex = Assert.ThrowsAny<Exception>(() => new ZacData().Load(xml));
            Assert.Contains("古いバージョン", ex.Message);
        }

        [Fact]
        public void ElapsedTime_adds_the_rest_of_the_run_as_a_last_time()
        {
            var zacDat = new ZacData();
            // For 100 minutes at step 40, the times are 40 and 80, and the remaining 100 is
            // appended. Step 50 divides 100 exactly, so nothing is added. Step 60 exceeds 30, so
            // only 30 remains.
            Assert.Equal(new[] { 40.0, 80.0, 100.0 }, zacDat.ElapsedTime(TimeSpan.FromMinutes(100), 40));
            Assert.Equal(new[] { 50.0, 100.0 }, zacDat.ElapsedTime(TimeSpan.FromMinutes(100), 50));
            Assert.Equal(new[] { 30.0 }, zacDat.ElapsedTime(TimeSpan.FromMinutes(30), 60));
        }
    }
}
