/*
 * Checks the CSV helpers in CommonFunctions against the example exchange file and against files
 * the tests write themselves. One test reads a file with comment lines and blank lines. Another
 * writes the run conditions with create_csv_for_zac_objects and reads them back through
 * SelectForm.Import and load_csv_and_check_for_wrong_columns. The last builds a run list by hand
 * and checks which columns find_removed_columns_and_generate_csv reports as taken out. Every test
 * works in its own fresh temporary folder from TestData.NewDir.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace ZacCe.Tests
{
    public class CommonFunctionsTests
    {
        [Fact]
        public void Column_exchange_file_is_read_without_comments()
        {
            string dir = TestData.NewDir();
            var rows = CommonFunctions.read_csv_file_without_comments(TestData.Example(dir, "zacExchange.dat"));

            // The example file gives three data rows. The second row shows that each field arrives
            // as a separate trimmed string, dates and numbers alike, followed by the linked column
            // names.
            Assert.Equal(3, rows.Count);
            Assert.Equal(new[] { "2026/04/02 00:00:00", "2026/04/03 00:00:00", "20.0", "1.2", "100.0", "KA-2", "KA-3", "KB-1" }, rows[1]);

            string file = Path.Combine(dir, "blank.dat");
            // Traced through the reader: the comment line and the empty line are dropped, and the
            // spaces around a and b are trimmed. The two empty fields are removed, and the line
            // holding only commas and spaces leaves nothing, so exactly one row of two fields
            // remains.
            File.WriteAllText(file, "* comment\n\n a , b ,,\n ,, \n");
            Assert.Equal(new[] { "a", "b" }, CommonFunctions.read_csv_file_without_comments(file).Single());
        }

        [Fact]
        public void Csv_written_for_the_conditions_is_read_back_by_Import()
        {
            string dir = TestData.NewDir();
            ZacData zacDat = TestData.Load(dir);
            ZacVar run1 = TestData.Run(zacDat, 120, "KA-1", "KB-1");
            // These values differ from the defaults, including a negative Kd_A and a film flag of
            // 1, so the round trip shows each field is written and parsed back rather than left at
            // its default.
            run1.ZacExVarData.FlowVelocity = 20.5;
            run1.ZacExVarData.ConcInlet = 0.0012;
            run1.ZacExVarData.ConcCl = 120;
            run1.ZacInVarData[1].FlagFilm = 1;
            run1.ZacInVarData[1].FilmTransferPar = 0.35;
            run1.ZacInVarData[1].FlagAdsorption = 1;
            run1.ZacInVarData[1].Kd_A = -0.5;
            ZacVar run2 = TestData.Run(zacDat, 90, "KA-2", "KA-3");
            run2.ZacExVarData.DateTimeRunStart = "2026/04/02 00:00:00";
            run2.ZacExVarData.DateTimeRunEnd = "2026/04/02 01:30:00";
            zacDat.ZacVarData = new[] { run1, run2 }.ToList();
            // The second comment holds a line break, and the loader below returns it as two
            // separate comment lines.
            zacDat.CommentFromTheUser = new[] { "作成者：test", "line 1\nline 2" }.ToList();
            zacDat.TempCsvFileName = Path.Combine(dir, "RunData.csv");

            CommonFunctions.create_csv_for_zac_objects(zacDat);
            // The reader gets only the column names and the CSV path, so every value compared
            // below has to come from the file.
            var read = new ZacData { ColumnName = zacDat.ColumnName, TempCsvFileName = zacDat.TempCsvFileName };
            SelectForm.Import(read);

            Assert.Equal(2, read.ZacVarData.Count);
            for (int i = 0; i < 2; i++)
            {
                ZacVar expected = zacDat.ZacVarData[i], actual = read.ZacVarData[i];
                Assert.Equal(expected.ZacExVarData.DateTimeRunStart, actual.ZacExVarData.DateTimeRunStart);
                Assert.Equal(expected.ZacExVarData.DateTimeRunEnd, actual.ZacExVarData.DateTimeRunEnd);
                Assert.Equal(expected.ZacExVarData.OutputTimeStep, actual.ZacExVarData.OutputTimeStep);
                Assert.Equal(expected.ZacExVarData.ElapsedTime, actual.ZacExVarData.ElapsedTime);
                Assert.Equal(expected.ZacExVarData.FlowVelocity, actual.ZacExVarData.FlowVelocity);
                // Inlet concentration here and the film transfer coefficient below are compared to
                // 12 decimal places, not exactly.
                Assert.Equal(expected.ZacExVarData.ConcInlet, actual.ZacExVarData.ConcInlet, 12);
                Assert.Equal(expected.ZacExVarData.ConcCl, actual.ZacExVarData.ConcCl);
                Assert.Equal(expected.NameLinkedColumn, actual.NameLinkedColumn);
                Assert.Equal(expected.IndexLinkedColumn, actual.IndexLinkedColumn);
                for (int j = 0; j < 2; j++)
                {
                    ZacInVar e = expected.ZacInVarData[j], a = actual.ZacInVarData[j];
                    Assert.Equal(
                        new[] { e.DiffusivityCol, e.DiffusivityPar, e.FlagFilm, e.FilmA, e.FilmB, e.FlagAdsorption, e.HybridA, e.HybridB, e.HybridMa, e.HybridMb, e.HybridBeta, e.Kd_A, e.Kd_B },
                        new[] { a.DiffusivityCol, a.DiffusivityPar, a.FlagFilm, a.FilmA, a.FilmB, a.FlagAdsorption, a.HybridA, a.HybridB, a.HybridMa, a.HybridMb, a.HybridBeta, a.Kd_A, a.Kd_B });
                    Assert.Equal(e.FilmTransferPar, a.FilmTransferPar, 12);
                }
            }

            // 時間依存ファイルの読込: コメントは*を除いた行、ヘッダーは除く
            var loaded = CommonFunctions.load_csv_and_check_for_wrong_columns(zacDat.TempCsvFileName, zacDat);
            // Item1 is true for this file, Item2[1] is the second run with its linked columns, and
            // Item3 holds the comment lines.
            Assert.True(loaded.Item1);
            Assert.Equal(new[] { "KA-2", "KA-3" }, loaded.Item2[1].NameLinkedColumn);
            Assert.Equal(new[] { "作成者：test", "line 1", "line 2" }, loaded.Item3);
        }

        [Fact]
        public void Removed_columns_are_those_the_next_run_no_longer_holds()
        {
            string dir = TestData.NewDir();
            string csv = Path.Combine(dir, "RunData.csv");
            File.WriteAllLines(csv, new[]
            {
                "*comment",
                "1,2026/04/01 00:00:00,2026/04/02 00:00:00,6,20,1,100,2,KA-1,KA-2,0.5,6E-05",
                "2,2026/04/02 00:00:00,2026/04/03 00:00:00,6,20,1,100,2,KA-2,KB-1,0.5,6E-05",
                "3,2026/04/03 00:00:00,2026/04/04 00:00:00,6,20,1,100,2,KA-2,KB-1,0.5,6E-05",
            });

            // Run 1 links KA-1 and KA-2 and run 2 links KA-2 and KB-1, so KA-1 is the only column
            // dropped. Runs 2 and 3 link the same pair and add no row. The row names the run that
            // last held the column, that run's end time and the column.
            CommonFunctions.find_removed_columns_and_generate_csv(dir + Path.DirectorySeparatorChar, csv);

            string[] lines = File.ReadAllLines(Path.Combine(dir, "RemovedColumns.csv"));
            // The report opens with a comment line starting with an asterisk, and only the single
            // data row follows it.
            Assert.StartsWith("*", lines[0]);
            Assert.Equal(new[] { "1,2026/04/02 00:00:00,KA-1" }, lines.Skip(1));
        }
    }
}
