/*
 * Builds Excel workbooks with EPPlus from result files whose values are separated by spaces.
 * OutXlsxZac handles one numbered run. It reads every col*.out file in the run's folder through
 * GetZacConcColumns and lays their tables side by side on a ColTable sheet, each with a derived
 * formula column. It then draws charts on a ColChart sheet from cell positions recorded during
 * that layout pass, and finally adds a MassBalance sheet read through GetZacTable. OutXlsxAgg
 * writes two separate workbooks from aggregated files, each with one formatted table and one
 * chart. Any existing target workbook is deleted first, and the user is prompted until the
 * deletion succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Chart;

namespace ZacCe
{
    /// <summary>
    /// Holds no state: each public method opens, fills and saves its own package, so the methods
    /// can be called in any order. Target directory paths must end with a separator because file
    /// and folder names are appended to them directly.
    /// </summary>
    public class OutExcel
    {
        /// <summary>
        /// エクセルの出力
        /// </summary>
        /// <param name="targetDir">出力先のパス，最後は\</param>
        /// <param name="iRun">0から数え上げるかな</param>
        public void OutXlsxZac(string targetDir, int iRun)
        {
            // The run number is zero-padded to four digits, so iRun 7 gives the folder zac0007,
            // which is read from, and the workbook zac0007.xlsx, which is written beside it in
            // targetDir.
            string strCalcName = "zac" + iRun.ToString("D4");
            string fileName = strCalcName + ".xlsx";
            System.IO.FileInfo newFile = new System.IO.FileInfo(targetDir + fileName);
            // Loops until no file is left. If Delete throws, the message asks the user to close
            // the file and deletion is retried after OK. A new FileInfo is made after a successful
            // delete because FileInfo caches its Exists state.
            while (newFile.Exists)
            {
                try
                {
                    newFile.Delete();
                    newFile = new System.IO.FileInfo(targetDir + fileName);
                }
                catch
                {
                    String strMessage = fileName + "を閉じてください。";
                    String strCaption = "エクセル作成のエラー";
                    System.Windows.Forms.MessageBox.Show(strMessage, strCaption
                    , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            // EPPlus builds the whole workbook in memory and nothing is written until Save at the
            // end, so an exception before that point leaves no new workbook on disk.
            using (ExcelPackage ep = new ExcelPackage(newFile))
            {
                // out file, acc filePath の読み込み
                string[] colFiles = Directory.GetFiles(targetDir + strCalcName, "col*.out");
                // The default string sort orders the files as text, so col10.out comes before
                // col2.out. This order fixes both the left-to-right block order on ColTable and
                // the order of chart rows on ColChart.
                Array.Sort(colFiles);
                // Rows 1 to 4 of columns A and B hold the labeled constants that every generated
                // formula reads at the fixed addresses B1 to B4, so these cells must not move.
                // Data blocks start at column 3 to stay clear of them.
                ExcelWorksheet h_sheet = ep.Workbook.Worksheets.Add("ColTable");
                h_sheet.Cells[1, 1, 1, 1].Value = "ゼオライト含水率[-]";
                h_sheet.Cells[1, 2, 1, 2].Value = 0.16;
                h_sheet.Cells[2, 1, 2, 1].Value = "ゼオライト充填密度[g/ml]";
                h_sheet.Cells[2, 2, 2, 2].Value = 0.726;
                h_sheet.Cells[3, 1, 3, 1].Value = "吸着粒子空隙率[-]";
                h_sheet.Cells[3, 2, 3, 2].Value = 0.39324;
                h_sheet.Cells[4, 1, 4, 1].Value = "ゼオライト真密度[g/ml]";
                h_sheet.Cells[4, 2, 4, 2].Value = 2.659;
                h_sheet.Column(1).AutoFit();
                //columns
                 
                int i = 1; //start column
                // i is the current row and j the first column of the current file's block; each
                // file gets its own vertical band of columns starting on row 1.
                int j = 3; //start row

                // Parallel lists with one entry per col file in sorted order. They record the
                // time, the table names, the first data row and data row count of each table, and
                // the block's first data column, so the chart pass can build ranges without
                // re-reading the files.
                List<double> Times = new List<double>();
                List<string[]> namesCol = new List<string[]>();
                List<int[]> startRows = new List<int[]>();
                List<int[]> LenRows = new List<int[]>();
                List<int> locColums = new List<int>();
                
                foreach (string strFile in colFiles)
                {
                    double columnTime;
                    string[] nameColumns;
                    DataTable[] concColumns;
                    this.GetZacConcColumns(strFile, out columnTime, out nameColumns, out concColumns);
                    Times.Add(columnTime);
                    namesCol.Add( nameColumns);
                    // Row 1 of the block carries the file's time at column j. Each table's name
                    // then sits at column j on its header row, and the table itself starts one
                    // column to the right.
                    h_sheet.Cells[i, j, i, j].Value = columnTime;
                    int[] iRows = new int[nameColumns.Length];
                    int[] iRowAll = new int[nameColumns.Length];
                    for (int k = 0; k < nameColumns.Length; k++)
                    {
                        //シート作成
                        i++;
                        // Because i is incremented before this write, each header row sits
                        // directly below the previous table's last data row, with no blank row
                        // between tables.
                        h_sheet.Cells[i, j, i, j].Value = nameColumns[k];
                        string addDataT = h_sheet.Cells[i, (j + 1), i, (j + 1)].Address;
                        // LoadFromDataTable with headers set to true writes the column names on
                        // row i and the data on rows i+1 onward.
                        h_sheet.Cells[addDataT].LoadFromDataTable(concColumns[k], true);
                        // jj is the first column after the loaded table, which spans columns j+1
                        // to j+Columns.Count. For example, with j at 3 and a four-column table,
                        // the table fills columns 4 to 7 and jj is 8.
                        int jj = j + concColumns[k].Columns.Count + 1;
                        h_sheet.Cells[i, jj, i, jj].Value = "Cs濃度[mg-Cs/ml-充填層]";
                        for (int n = 1; n <= concColumns[k].Rows.Count; n++)
                        {
                            addDataT = h_sheet.Cells[i + n, jj - 1, i + n, jj - 1].Address;
                            // Each data row gets a live formula that scales the table's last
                            // column by the constants in B1 to B4. In the example above, the cell
                            // at row 3, column 8 holds G3*(1-B1)*B2/((1-B3)*B4).
                            h_sheet.Cells[i + n, jj, i + n, jj].Formula = addDataT + "*(1-B1)*B2/((1-B3)*B4)";
                        }
                        // Scientific format is applied from the table's second column through the
                        // formula column, leaving the first table column as loaded.
                        using (ExcelRange rng = h_sheet.Cells[i + 1, j + 2, i + 1 + concColumns[k].Rows.Count, jj])
                        {
                            rng.Style.Numberformat.Format = "0.00E+###";
                        }
                        // iRows keeps the first data row, one below the header. The chart pass
                        // uses it for data ranges and, minus one, to read series names and axis
                        // titles from the header row.
                        iRows[k] = i + 1;
                        iRowAll[k] = concColumns[k].Rows.Count;
                        // Skipping the data rows leaves i on the last data row, so the next
                        // increment lands on the row just after it.
                        i += concColumns[k].Rows.Count;
                    }
                    // firstY is the sheet column of the table's first column, which the charts use
                    // as X values.
                    int firstY = j + 1;
                    i = 1;
                    // The next block starts in the column right after this block's formula column;
                    // with j at 3 and four table columns, the next j is 9. The width is taken from
                    // the first table only, so every table in a file is expected to have the same
                    // column count, and a file declaring zero tables makes this index throw.
                    j += concColumns[0].Columns.Count + 2; //２つ書いてあるのは，次の行が空白ライン用の意味
                    startRows.Add(iRows);
                    LenRows.Add(iRowAll);
                    locColums.Add(firstY);


                }
                //CreateChart
                ExcelWorksheet h_chart = ep.Workbook.Worksheets.Add("ColChart");
                i = 1; //start row
                j = 3; 
                for (int n = 0; n < colFiles.Length; n++)
                {
                    // The file's time is written at the left of its first chart band; the recorded
                    // lists are indexed by the same n as colFiles.
                    h_chart.Cells[i, j, i, j].Value = Times[n];
                    string[] names = namesCol[n];
                    int[] startRow = startRows[n];
                    int[] lenRows = LenRows[n];
                    int firstY = locColums[n];
                    int shiftChart = 0;
                    for (int k = 0; k < names.Length; k++)
                    {
                        //Create the chart
                        ExcelScatterChart chart = h_chart.Drawings.AddChart("Column" + n.ToString() + "_" + k.ToString(), eChartType.XYScatterLines) as ExcelScatterChart;
                        // FullAddressAbsolute includes the sheet name, which is needed because the
                        // data lives on ColTable while the chart sits on ColChart.
                        string addressX = h_sheet.Cells[startRow[k], firstY, startRow[k] + lenRows[k]-1, firstY].FullAddressAbsolute;

                        
                        // Plots the second, third and fourth table columns against the first, so
                        // each table needs at least four columns. Each series takes its legend
                        // name from the header row and a distinct marker.
                        for (int m = 1; m<=3; m++)
                        {
                            string addressY = h_sheet.Cells[startRow[k], firstY + m, startRow[k] + lenRows[k] - 1, firstY + m].FullAddressAbsolute;
                            ExcelScatterChartSerie series = chart.Series.Add(addressY, addressX) as ExcelScatterChartSerie;

                            // The cast relies on the header cell holding the column name string
                            // written by LoadFromDataTable.
                            series.Header = (string)h_sheet.Cells[startRow[k] - 1, firstY + m, startRow[k] - 1, firstY + m].Value;



                            if (m == 1) { series.Marker = eMarkerStyle.Square; }
                            if (m == 2) { series.Marker = eMarkerStyle.Triangle; }
                            if (m == 3) { series.Marker = eMarkerStyle.X; }
                        }
                        
                        // SetPosition takes a zero-based row and column plus pixel offsets; each
                        // further chart in the band moves 7 columns to the right.
                        chart.SetPosition(i, 0, j + shiftChart, 0);
                        chart.SetSize(400, 310);
                        chart.Title.Text = names[k] + ", " + Times[n] + "[min]";
                        chart.Title.Font.Size = 11f;
                        chart.Legend.Position = OfficeOpenXml.Drawing.Chart.eLegendPosition.Top;
                        chart.XAxis.Title.Text = (string)h_sheet.Cells[startRow[k] - 1, firstY, startRow[k] - 1, firstY].Value;
                        chart.XAxis.Title.Font.Size = 11f;
                        chart.XAxis.MinorTickMark = eAxisTickMark.None;
                        chart.XAxis.Crosses = OfficeOpenXml.Drawing.Chart.eCrosses.Min;
                        chart.YAxis.Title.Text = "Concentration";
                        chart.YAxis.Title.Font.Size = 11f;
                        chart.YAxis.MinorTickMark = eAxisTickMark.None;
                        chart.YAxis.Format = "0.0E+###";
                        chart.YAxis.MinValue = 0;
                        shiftChart += 7;
                    }
                 

                    //Sorption wave
                    i += 17;
                    j = 3;
                    int shiftChart2 = 0;
                    for (int k = 0; k < names.Length; k++)
                    {
                        //Create the chart
                        ExcelScatterChart chart = h_chart.Drawings.AddChart("Sorption" + n.ToString() + "_" + k.ToString(), eChartType.XYScatterLines)
                            as ExcelScatterChart;
                        string addressX = h_sheet.Cells[startRow[k], firstY, startRow[k] + lenRows[k] - 1, firstY].FullAddressAbsolute;
                        // Column firstY+4 is one past the fourth table column. When a table has
                        // exactly four columns this is the computed formula column, whose header
                        // is the label written beside the table.
                        string addressYs = h_sheet.Cells[startRow[k], firstY + 4, startRow[k] + lenRows[k] - 1, firstY + 4].FullAddressAbsolute;
                        ExcelScatterChartSerie series = chart.Series.Add(addressYs, addressX) as ExcelScatterChartSerie;
                        series.Header = (string)h_sheet.Cells[startRow[k] - 1, firstY + 4, startRow[k] - 1, firstY + 4].Value;
                        

                        chart.SetPosition(i, 0, j + shiftChart2, 0);
                        chart.SetSize(400, 310);
                        chart.Title.Text = names[k] + ", " + Times[n] + "[min]";
                        chart.Title.Font.Size = 11f;
                        chart.Legend.Position = OfficeOpenXml.Drawing.Chart.eLegendPosition.Top;
                        chart.XAxis.Title.Text = (string)h_sheet.Cells[startRow[k] - 1, firstY, startRow[k] - 1, firstY].Value;
                        chart.XAxis.Title.Font.Size = 11f;
                        chart.XAxis.MinorTickMark = eAxisTickMark.None;
                        chart.XAxis.Crosses = OfficeOpenXml.Drawing.Chart.eCrosses.Min;
                        chart.YAxis.Title.Text = "Sorption";
                        chart.YAxis.Title.Font.Size = 11f;
                        chart.YAxis.MinorTickMark = eAxisTickMark.None;
                        chart.YAxis.Format = "0.0E+###";
                        chart.YAxis.MinValue = 0;
                        shiftChart2 += 7;
                    }

                    //update chart start line;
                    i += 17;
                    j = 3;
                    
                }
                

                //MassBalanceの導入
                System.Data.DataTable massBalance = this.GetZacTable(targetDir + strCalcName + Path.DirectorySeparatorChar + "MassBalance.out");
                ExcelWorksheet h_mb = ep.Workbook.Worksheets.Add("MassBalance");
                h_mb.Cells["A1"].LoadFromDataTable(massBalance, true);
                // Dimension is the used range after loading. Columns 2 to the second-last get
                // scientific format and the last column a fixed five-decimal format, while the
                // first column keeps the default format.
                h_mb.Cells[1, 2, h_mb.Dimension.End.Row, h_mb.Dimension.End.Column-1].Style.Numberformat.Format = "0.00000E+###";
                h_mb.Cells[1, h_mb.Dimension.End.Column, h_mb.Dimension.End.Row, h_mb.Dimension.End.Column].Style.Numberformat.Format = "0.00000";
                using (ExcelRange rng = h_mb.Cells[1, 1, h_mb.Dimension.End.Row, h_mb.Dimension.End.Column])
                {
                    rng.AutoFitColumns();
                    rng.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                    // Thin borders on all four sides of every cell in the used range draw a full
                    // grid around the table.
                    rng.Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    rng.Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    rng.Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    rng.Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                }
                // Writes the package to the FileInfo passed to the constructor.
                ep.Save();

            }
        }
        /// <summary>
        /// Columnの出力.
        /// </summary>
        /// <param name="colFile"></param>
        /// <param name="time"></param>
        /// <param name="nameColumns"></param>
        /// <param name="concColumns"></param>
        private void GetZacConcColumns(string colFile, 
                                        out double time, 
                                        out string[] nameColumns,
                                        out DataTable[] concColumns)
        {
            using (System.IO.StreamReader infile = new System.IO.StreamReader(colFile, Encoding.Default))
            {
                string[] line = (infile.ReadLine()).Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                //カラムの時刻を読む

                time = double.Parse(line[0]);
                //カラムの個数を読む
                line = (infile.ReadLine()).Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                int concColumnsLength = int.Parse(line[0]);
                nameColumns = new string[concColumnsLength];
                concColumns = new DataTable[concColumnsLength];
                //カラムの個数分だけ音直・距離などの点を読む
                for (int i = 0; i < concColumnsLength; i++)
                {
                    line = (infile.ReadLine()).Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    nameColumns[i] = line[0];
                    int numberRow = int.Parse(line[1]);
                    line = (infile.ReadLine()).Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    DataTable col = new DataTable();
                    foreach (string str in line)
                    {
                        // Every column is typed double, and a repeated name on the header line
                        // makes Columns.Add throw.
                        col.Columns.Add(str, System.Type.GetType("System.Double"));
                    }

                    for (int j = 0; j < numberRow; j++)
                    {
                        line = (infile.ReadLine()).Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        System.Data.DataRow dRow = col.NewRow();
                        for (int k = 0; k < line.Length; k++)
                        {
                            // Values fill columns by position: a row with fewer values than
                            // headers leaves the remaining cells empty, and one with more values
                            // makes the index throw.
                            dRow[k] = double.Parse(line[k]);
                        }
                        col.Rows.Add(dRow);
                    }
                    concColumns[i] = col;
                }
            }
        }

        /// <summary>
        /// 解析結果の一行の出力
        /// </summary>
        /// <param name="tableFile"></param>
        /// <returns></returns>
        private DataTable GetZacTable(string tableFile)
        {
            // Reads a table with a header line. The first line names the columns, and every
            // following line up to end of file becomes a row of doubles. A blank line yields a row
            // whose cells are all empty.
            System.Data.DataTable table = new System.Data.DataTable();
            using (System.IO.StreamReader infile = new System.IO.StreamReader(tableFile, Encoding.Default))
            {
                string line = infile.ReadLine();
                string[] colNames = line.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in colNames)
                {
                    table.Columns.Add(str, System.Type.GetType("System.Double"));
                }
                while ((line = infile.ReadLine()) != null)
                {
                    string[] items = line.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    System.Data.DataRow dRow = table.NewRow();
                    for (int i = 0; i < items.Length; i++)
                    {
                        dRow[i] = double.Parse(items[i]);
                    }
                    table.Rows.Add(dRow);
                }
            }
            return table;
        }


        /// <summary>
        /// OutPutXSLXのヘッダーファイルは上にあるやつ。これは，まとめて出力を行うやつ
        /// </summary>
        /// <param name="targetDir">出力先のパス，最後は\</param>
        public void OutXlsxAgg(string targetDir)
        {
            //まずはBTC
            string fileName = "breakthrough.xlsx";
            // Uses the same delete-and-prompt loop as OutXlsxZac, here for breakthrough.xlsx.
            System.IO.FileInfo newFile = new System.IO.FileInfo(targetDir + fileName);
            while (newFile.Exists)
            {
                try
                {
                    newFile.Delete();
                    newFile = new System.IO.FileInfo(targetDir + fileName);
                }
                catch
                {
                    String strMessage = fileName + "を閉じてください。";
                    String strCaption = "エクセル作成のエラー";
                    System.Windows.Forms.MessageBox.Show(strMessage, strCaption
                    , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            using (ExcelPackage ep = new ExcelPackage(newFile))
            {
                // out file, acc filePath の読み込み
                
                System.Data.DataTable aggBreakthrough = this.GetZacTable(targetDir + "aggBreakthrough.out");
                ExcelWorksheet h_btch = ep.Workbook.Worksheets.Add("Breakthrough");
                h_btch.Cells["A1"].LoadFromDataTable(aggBreakthrough, true);
                // Formats columns 3 to the last in scientific notation, leaving the first two as
                // loaded.
                h_btch.Cells[1, 3, h_btch.Dimension.End.Row, h_btch.Dimension.End.Column].Style.Numberformat.Format = "0.00000E+###";
                using (ExcelRange rng = h_btch.Cells[1, 1, h_btch.Dimension.End.Row, h_btch.Dimension.End.Column])
                {
                    rng.AutoFitColumns();
                    rng.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                    rng.Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    rng.Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    rng.Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    rng.Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                }
                
                //Create the chart
                int lastRowAgg = h_btch.Dimension.End.Row;
                ExcelScatterChart chartAgg = h_btch.Drawings.AddChart("Breakthrough", eChartType.XYScatterLines) 
                    as ExcelScatterChart;
                // A plain Address without the sheet name is enough because this chart sits on the
                // same sheet as its data. X is column 1 and Y is column 3, from row 2 below the
                // header down to the last used row.
                string addressX = h_btch.Cells[2, 1, lastRowAgg, 1].Address;
                string addressY = h_btch.Cells[2, 3, lastRowAgg, 3].Address;
                ExcelScatterChartSerie seriesAgg = chartAgg.Series.Add(addressY, addressX) as ExcelScatterChartSerie;
                seriesAgg.Header = (string)h_btch.Cells[1, 3, 1, 3].Value;
                // Places the chart on the top row at zero-based column 4, which is column E.
                chartAgg.SetPosition(0, 0, 4, 0);
                chartAgg.SetSize(400, 300);
                chartAgg.Legend.Position = OfficeOpenXml.Drawing.Chart.eLegendPosition.Top;

                chartAgg.XAxis.Title.Text = (string)h_btch.Cells[1, 1, 1, 1].Value;
                chartAgg.XAxis.Title.Font.Size = 11f;
                chartAgg.XAxis.MinorTickMark = eAxisTickMark.None;
                chartAgg.XAxis.Crosses = OfficeOpenXml.Drawing.Chart.eCrosses.Min;
                chartAgg.YAxis.Title.Text = "Concentration";
                chartAgg.YAxis.Title.Font.Size = 11f;
                chartAgg.YAxis.Format = "0.0E+###";
                chartAgg.YAxis.MinorTickMark = eAxisTickMark.None;
                chartAgg.YAxis.MinValue = 0;
                ep.Save();

            }


            //つぎはMB
            fileName = "massbalance.xlsx";
            // Reuses newFile for the second workbook, massbalance.xlsx, with the same
            // delete-and-prompt loop.
            newFile = new System.IO.FileInfo(targetDir + fileName);
            while (newFile.Exists)
            {
                try
                {
                    newFile.Delete();
                    newFile = new System.IO.FileInfo(targetDir + fileName);
                }
                catch
                {
                    String strMessage = fileName + "を閉じてください。";
                    String strCaption = "エクセル作成のエラー";
                    System.Windows.Forms.MessageBox.Show(strMessage, strCaption
                    , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            using (ExcelPackage ep = new ExcelPackage(newFile))
            {
                // out file, acc filePath の読み込み
                System.Data.DataTable aggMassBalance = this.GetZacTable(targetDir + "aggMassBalance.out");
                ExcelWorksheet h_mb = ep.Workbook.Worksheets.Add("MassBalance");
                h_mb.Cells["A1"].LoadFromDataTable(aggMassBalance, true);
                h_mb.Cells[1, 3, h_mb.Dimension.End.Row, h_mb.Dimension.End.Column-1].Style.Numberformat.Format = "0.00000E+###";
                // The #.00000 format drops the leading zero for values below one, so 0.5 shows as
                // .50000.
                h_mb.Cells[1, h_mb.Dimension.End.Column, h_mb.Dimension.End.Row, h_mb.Dimension.End.Column].Style.Numberformat.Format = "#.00000";
                using (ExcelRange rng = h_mb.Cells[1, 1, h_mb.Dimension.End.Row, h_mb.Dimension.End.Column])
                {
                    rng.AutoFitColumns();
                    rng.Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                    rng.Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    rng.Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    rng.Style.Border.Right.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    rng.Style.Border.Left.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                }
                //Create the chart
                int lastRow = h_mb.Dimension.End.Row;
                ExcelScatterChart chartAgg = h_mb.Drawings.AddChart("MassBalance", eChartType.XYScatterLines) as ExcelScatterChart;
                string addressX = h_mb.Cells[2, 1, lastRow, 1].Address;
                // Series come from columns 6, 7 and 8 (5 plus k), so aggMassBalance.out needs at
                // least eight columns. Each series takes its header as legend name and a distinct
                // marker.
                for(int k=1; k<=3; k++)
                {
                    string addressNewY = h_mb.Cells[2, 5 + k, lastRow, 5 +k].Address;
                    ExcelScatterChartSerie seriesAgg = chartAgg.Series.Add(addressNewY, addressX) as ExcelScatterChartSerie;
                    seriesAgg.Header = (string)h_mb.Cells[1, 5 + k, 1, 5 + k].Value;

                    if (k == 1) { seriesAgg.Marker = eMarkerStyle.Square; }
                    if (k == 2) { seriesAgg.Marker = eMarkerStyle.Triangle; }
                    if (k == 3) { seriesAgg.Marker = eMarkerStyle.X; }
                }
                // Zero-based column 12 puts the chart's left edge at column M.
                chartAgg.SetPosition(0, 0, 12, 0);
                chartAgg.SetSize(400, 300);
                chartAgg.Legend.Position = OfficeOpenXml.Drawing.Chart.eLegendPosition.Top;

                chartAgg.XAxis.Title.Text = (string)h_mb.Cells[1, 1, 1, 1].Value;
                chartAgg.XAxis.Title.Font.Size = 11f;
                chartAgg.XAxis.MinorTickMark = eAxisTickMark.None;
                chartAgg.XAxis.Crosses = OfficeOpenXml.Drawing.Chart.eCrosses.Min;
                chartAgg.YAxis.Title.Text = "Mass in total column";
                chartAgg.YAxis.Title.Font.Size = 11f;
                chartAgg.YAxis.Format = "0.0E+###";
                chartAgg.YAxis.MinorTickMark = eAxisTickMark.None;
                chartAgg.YAxis.MinValue = 0;
                ep.Save();

            }

        }

    }
}
