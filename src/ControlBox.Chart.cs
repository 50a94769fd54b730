/*
 * Draws the chart in chart1 from a source chosen by an instruction string: built-in sample curves,
 * the regression calibration arrays, or a result text file in the Measure folder read one line at
 * a time. DrawingChart builds a new chart area, two series and a title, and fills them. Only then
 * does it swap them into chart1, and it also writes averages or regression figures into the labels
 * beside the chart. The method shares state with the rest of the form through GraphFileNameMemory,
 * GraphFilePathMemory and GraphInstructionMemory. A Redraw call replays the instruction stored by
 * an earlier call. ToHalfAdjust and ToRoundDown are the rounding helpers used for the label
 * values.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MDRX1_ControlBox.Properties;

namespace ControlBox
{
    /// <summary>
    /// グラフ出力関連メソッド（ControlBox.Chart.cs）
    /// </summary>
    public partial class ControlBox : Form
    {
        /// ------------------------------------------------------------
        /// グラフ・チャート出力
        /// ------------------------------------------------------------
        #region グラフ・チャート出力
        // -----------------------------------------------
        // ▼グラフ・チャート出力メソッド(DrawingChart)
        // -----------------------------------------------
        private void DrawingChart(string instruction)
        {
            // The draw happens in one pass: settle which instruction applies, style a fresh
            // ChartArea, two Series and a Title, fill the series according to the instruction,
            // then replace chart1's contents. index counts every file line read, clamped or not.
            // It also gives the position of the point just added, because each line adds exactly
            // one point to each series it uses. count and countT count only in-range values, so
            // the averages leave out clamped ones.
            int index = 0;              // グラフの描画件数用カウンター
            int count = 0;              // 水分のカウント用
            int countT = 0;             // 温度のカウント用
            string GraphTitle;          // グラフタイトル代入用
            double SumHumidity = 0;     // 水分値 計算用
            double SumTemperature = 0;  // 温度値 計算用
            double Hum;                 // 水分の一時格納用
            double Temp;                // 温度の一時格納用
            double DecAve;              // 平均値の小数点表示用
            // Each flag becomes true on the first in-range value of its kind. The flags decide
            // whether an average or Resources.listOver is shown, and they guarantee that count or
            // countT is non-zero before the division.
            bool HumidityFlg = false;
            bool TemperatureFlg = false;

            Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Started-DrawList");

            // リアルタイム測定時は「測定実行」ボタンをロック
            if (instruction == "RealtimeM" || instruction == "RealtimeT")
            {
                Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Disabled-btnRun");
                // The run button stays disabled while a realtime draw runs and is re-enabled at
                // the end of the method. The catch block below does not rethrow, so that re-enable
                // is still reached when a file fails to parse.
                btnRun.Enabled = false;
            }

            // 結果データ出力時に再描画指示であれば、GraphFileNameMemoryを読み込まない
            // 結果データ出力時に出力データの切替指示であれば、GraphFileNameMemoryを読み込む
            if (instruction != "Redraw")
            {
                Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Set-GraphFileNameMemory(NotReDraw)");
                // Any instruction other than Redraw takes the file name from the selected result
                // item, which the Moisture and Temperature branches later turn into a path. Redraw
                // keeps the name stored by the previous call, so the same file is shown again.
                GraphFileNameMemory = cmbSelectResult.SelectedItem.ToString();
            }

            // 再描画指示の場合はInstructionを上書き
            if (instruction == "Redraw")
            {
                Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Set-PreInstruction(ReDraw)");
                // From here on, a Redraw behaves exactly like the previous call's instruction,
                // including the file reading and the combo box updates of the realtime branches.
                instruction = GraphInstructionMemory;
            }

            // Chart表示エリアの設定
            ChartArea chartArea = new ChartArea();
            // Both series refer to the area by this name, so it must match the ChartArea value
            // given to series1 and series2 below.
            chartArea.Name = "ChartArea1";
            chartArea.AxisX.TitleFont = new Font("メイリオ", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
            chartArea.AxisY.TitleFont = new Font("メイリオ", 9, FontStyle.Bold, GraphicsUnit.Point, 128);
            chartArea.AxisY2.TitleFont = new Font("メイリオ", 9, FontStyle.Bold, GraphicsUnit.Point, 128);
            chartArea.AxisX.LabelStyle.Font = new Font("メイリオ", 8.25f);
            chartArea.AxisY.LabelStyle.Font = new Font("メイリオ", 8.25f);
            chartArea.AxisY2.LabelStyle.Font = new Font("メイリオ", 8.25f);

            chartArea.AxisX.LineWidth = 2;
            chartArea.AxisY.LineWidth = 2;
            chartArea.AxisY2.LineWidth = 2;

            chartArea.AxisX.MajorGrid.Interval = 0;
            chartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisX.MajorTickMark.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisX.MinorGrid.LineDashStyle = ChartDashStyle.Dot;

            chartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisY.MajorTickMark.LineDashStyle = ChartDashStyle.Dot;
            chartArea.AxisY.MinorGrid.LineDashStyle = ChartDashStyle.Dot;

            chartArea.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.NotSet;
            chartArea.AxisY2.MajorTickMark.LineDashStyle = ChartDashStyle.Dot;

            chartArea.AxisY.MinorGrid.Enabled = true;
            // The primary axis is fixed at 0 to 100, with labels every 10 and a minor grid every
            // 5. Out-of-range values in the first series are clamped to these edges further down;
            // the axis is never widened.
            chartArea.AxisY.MinorGrid.Interval = 5d;
            chartArea.AxisY.Interval = 10d;
            chartArea.AxisY2.Interval = 10d;
            chartArea.AxisY.Maximum = 100d;
            chartArea.AxisY.Minimum = 0d;

            // Auto-fit is turned off so the 8.25 pt label font set above keeps its size instead of
            // being resized to fit.
            chartArea.AxisY.IsLabelAutoFit = false;
            chartArea.AxisY2.IsLabelAutoFit = false;

            // Seriesの設定
            Series series1 = new Series();
            Series series2 = new Series();
            series1.Name = "sMois";
            series2.Name = "sTemp";
            series1.ChartArea = "ChartArea1";
            series2.ChartArea = "ChartArea1";
            series1.BorderWidth = 2;
            series2.BorderWidth = 2;
            series1.IsVisibleInLegend = false;
            series2.IsVisibleInLegend = false;
            series2.ChartType = SeriesChartType.Line;
            series1.YValueType = ChartValueType.Double;
            series2.YValueType = ChartValueType.Double;
            series1.MarkerStyle = MarkerStyle.Square;
            series2.MarkerStyle = MarkerStyle.Circle;
            // The second series is plotted against AxisY2, whose range is set per instruction
            // below, so both series share one plot area with separate scales.
            series2.YAxisType = AxisType.Secondary;

            // タイトル表示のルールを記憶(現状は左寄せで固定)
            Title title = new Title();
            // One Title object is built here and reused. Every branch clears chart1.Titles before
            // adding it, so the chart carries only this title.
            title.Alignment = ContentAlignment.MiddleLeft;
            title.Font = new Font("メイリオ", 9, FontStyle.Bold, GraphicsUnit.Point, 0);

            // リグレッション校正実行ボタンは独自にグラフ描画ルールを指定する
            if (instruction == "Regression")
            {
                // 各軸のタイトル表示を記憶
                chartArea.AxisX.Title = Resources.chartTitleXreg;   // 指定時は温湿度設定は読み込まず独自指定を優先
                chartArea.AxisY.Title = Resources.chartTitleYreg;
                chartArea.AxisY2.Title = Resources.chartTitleY2reg;

                // Sub軸の最大・最少を記憶
                chartArea.AxisY2.Maximum = 100d;    // 指定時は温湿度設定は読み込まず独自指定を優先
                chartArea.AxisY2.Minimum = 0d;

                // In regression mode the first series shows the measured calibration pairs as
                // unconnected points, and the second series shows the fitted straight line. Both
                // use 0 to 100 axes.
                series1.ChartType = SeriesChartType.Point;          // 指示受後に本グラフタイプを上書き
            }
            else
            {
                chartArea.AxisX.Title = Resources.chartTitleX;      // 軸のタイトル表示（xの初期設定で独自指定）
                chartArea.AxisY.Title = Resources.chartTitleY;
                chartArea.AxisY2.Title = Resources.chartTitleY2;

                // TempMaximum and TempMinimum are both the secondary axis range and the clamp
                // limits for temperature values. A clamped point therefore sits exactly on the top
                // or bottom edge of the plot.
                chartArea.AxisY2.Maximum = TempMaximum;      // 第2軸固定（温湿度グラフ）
                chartArea.AxisY2.Minimum = TempMinimum;

                series1.ChartType = SeriesChartType.Line;           // 指示受後に本グラフタイプを上書き
            }

            // ▼カラーモードの指示を記憶
            if (ColorMode)
            {
                // 背景カラー・テキストカラー
                chartArea.BackColor = Color.DimGray;
                title.ForeColor = Color.SkyBlue;
                chartArea.AxisX.TitleForeColor = Color.YellowGreen;
                chartArea.AxisX.LabelStyle.ForeColor = Color.YellowGreen;
                chartArea.AxisX.LineColor = Color.YellowGreen;
                chartArea.AxisY.TitleForeColor = Color.SkyBlue;
                chartArea.AxisY.LabelStyle.ForeColor = Color.SkyBlue;
                chartArea.AxisY.LineColor = Color.SkyBlue;
                chartArea.AxisY2.TitleForeColor = Color.LightCoral;
                chartArea.AxisY2.LabelStyle.ForeColor = Color.LightCoral;
                chartArea.AxisY2.LineColor = Color.LightCoral;

                // グラフ軸の線色
                chartArea.AxisX.MajorGrid.LineColor  = Color.Silver;
                chartArea.AxisX.MajorTickMark.LineColor  = Color.Silver;
                chartArea.AxisY.MajorGrid.LineColor  = Color.Silver;
                chartArea.AxisY.MajorTickMark.LineColor  = Color.Silver;
                chartArea.AxisY2.MajorGrid.LineColor  = Color.Empty;    // 透明にして非表示
                chartArea.AxisY2.MajorTickMark.LineColor  = Color.Silver;
                chartArea.AxisX.MinorGrid.LineColor  = Color.Silver;
                chartArea.AxisY.MinorGrid.LineColor  = Color.Silver;
                chartArea.AxisY2.MinorGrid.LineColor  = Color.Empty;    // 透明にして非表示

                // シリーズ軸の色
                series1.Color = Color.SkyBlue;
                series1.MarkerColor = Color.SkyBlue;
                series1.LabelForeColor = Color.SkyBlue;
                series1.BorderColor = Color.White;
                series2.Color = Color.LightCoral;
                series2.MarkerColor = Color.LightCoral;
                series2.LabelForeColor = Color.LightCoral;
                series2.BorderColor = Color.White;
            }
            else
            {
                // 背景カラー・テキストカラー
                chartArea.BackColor = Color.White;
                title.ForeColor = Color.RoyalBlue;
                chartArea.AxisX.TitleForeColor = Color.SeaGreen;
                chartArea.AxisX.LabelStyle.ForeColor = Color.SeaGreen;
                chartArea.AxisX.LineColor = Color.SeaGreen;
                chartArea.AxisY.TitleForeColor = Color.RoyalBlue;
                chartArea.AxisY.LabelStyle.ForeColor = Color.RoyalBlue;
                chartArea.AxisY.LineColor = Color.RoyalBlue;
                chartArea.AxisY2.TitleForeColor = Color.IndianRed;
                chartArea.AxisY2.LabelStyle.ForeColor = Color.IndianRed;
                chartArea.AxisY2.LineColor = Color.IndianRed;

                // グラフ軸の線色
                chartArea.AxisX.MajorGrid.LineColor = Color.DimGray;
                chartArea.AxisX.MajorTickMark.LineColor = Color.DimGray;
                chartArea.AxisY.MajorGrid.LineColor = Color.DimGray;
                chartArea.AxisY.MajorTickMark.LineColor = Color.DimGray;
                chartArea.AxisY2.MajorGrid.LineColor = Color.Empty;     // 透明にして非表示
                chartArea.AxisY2.MajorTickMark.LineColor = Color.DimGray;
                chartArea.AxisX.MinorGrid.LineColor = Color.Silver;
                chartArea.AxisY.MinorGrid.LineColor = Color.Silver;
                chartArea.AxisY2.MinorGrid.LineColor = Color.Empty;     // 透明にして非表示

                // シリーズ軸の色
                series1.Color = Color.RoyalBlue;
                series1.MarkerColor = Color.White;
                series1.LabelForeColor = Color.RoyalBlue;
                series1.BorderColor = Color.DarkBlue;
                series2.Color = Color.IndianRed;
                series2.MarkerColor = Color.White;
                series2.LabelForeColor = Color.IndianRed;
                series2.BorderColor = Color.Maroon;
            }

            // ▼ラベル出力の指示を記憶
            if (LabelMode)
            {
                // With labels on, every point shows its value, and the file-reading loop replaces
                // the label of a clamped point with H or L. With labels off no marker is set, and
                // a clamped point looks like a real reading at the axis limit.
                series1.IsValueShownAsLabel = true;
                series2.IsValueShownAsLabel = true;
                series1.LabelFormat = "0.0\"\"";          // 出力スタイルを小数点第1位までに指定
                series2.LabelFormat = "0.0\"\"";          //（第2位を四捨五入）
                series1.SmartLabelStyle.Enabled = false;  // 自動調整機能をオフに指定
                series2.SmartLabelStyle.Enabled = false;  // （下限値超の第1位が近接表示され過ぎて見えなくなる件対応）
            }

            // ▼グラフタイトルの折れ線グラフを出力
            StreamReader read = null;
            try
            {
                if (instruction == "Initial")
                {
                    Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Detected-DrawInitial");
                    // グラフタイトル・初期表示
                    chart1.Titles.Clear();
                    // Initial reads nothing and draws fixed sample curves. The average labels get
                    // hard-coded text that matches those curves instead of computed values.
                    title.Text = Resources.chartSample;
                    chart1.Titles.Add(title);

                    // グラフ出力・初期表示
                    series1.Points.AddXY(1, 34.1);
                    series1.Points.AddXY(2, 32.2);
                    series1.Points.AddXY(3, 30.3);
                    series1.Points.AddXY(4, 28.6);
                    series1.Points.AddXY(5, 26.9);
                    series1.Points.AddXY(6, 28.4);
                    series1.Points.AddXY(7, 28.8);
                    series1.Points.AddXY(8, 26.6);
                    series1.Points.AddXY(9, 24.5);
                    series1.Points.AddXY(10, 18.8);
                    series1.Points.AddXY(11, 16.1);
                    series1.Points.AddXY(12, 14.0);
                    series2.Points.AddXY(1, 8.1);
                    series2.Points.AddXY(2, 10.2);
                    series2.Points.AddXY(3, 16.3);
                    series2.Points.AddXY(4, 20.6);
                    series2.Points.AddXY(5, 21.9);
                    series2.Points.AddXY(6, 26.4);
                    series2.Points.AddXY(7, 28.8);
                    series2.Points.AddXY(8, 34.6);
                    series2.Points.AddXY(9, 29.5);
                    series2.Points.AddXY(10, 24.8);
                    series2.Points.AddXY(11, 18.1);
                    series2.Points.AddXY(12, 11.0);

                    // グラフ横平均値出力・初期表示
                    lblMoisAve2.Text = "25.8" + Resources.AveragePercentage;
                    lblTempAve2.Text = "20.9" + Resources.AverageDegree;

                }
                else
                {
                    if (instruction == "Regression")
                    {
                        Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Detected-DrawRegression");
                        // グラフタイトル出力
                        chart1.Titles.Clear();      // グラフタイトルを一旦全て削除
                        title.Text = Resources.chartRegression;
                        chart1.Titles.Add(title);   // グラフタイトルをリセット

                        // The number of rows in the calibration grid sets how many entries of
                        // CalibX and CalibY are plotted. Both arrays must hold at least that many
                        // values; otherwise the index error ends in the catch block.
                        int MaxSetCount = dgvCalibration.Rows.Count;         // 入力回数

                        for (int i = 0; i <= (MaxSetCount - 1); i++)
                        {
                            series1.Points.AddXY(CalibX[i], CalibY[i]);
                        }

                        for (int i = 0; i <= (MaxSetCount - 1); i++)
                        {
                            // Each fitted point is the coefficient times x plus the constant, at
                            // the same x as the measured point. For example, coefficient 0.5,
                            // constant 10 and x 40 give 30.
                            series2.Points.AddXY(CalibX[i], (CalibX[i] * RegressionCoefficient) + RegressionConstant);
                        }

                        // In regression mode the two average labels are reused to show the
                        // coefficient and the constant. Each is truncated toward zero at four
                        // decimals, so 0.98765 becomes 0.9876 and -0.98765 becomes -0.9876.
                        lblMoisAve2.Text = ToRoundDown(RegressionCoefficient,4).ToString("F4");     // 傾切捨て
                        lblTempAve2.Text = ToRoundDown(RegressionConstant,4).ToString("F4");        // 傾切捨て
                        lblDetermin2.Text = ToRoundDown(RegressionDetermin,4).ToString("F4");     // 切捨て
                    }
                    else
                    {
                        if (instruction == "Moisture" || instruction == "Temperature")
                        {
                            Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Detected-DrawMoisTemp");
                            // Moisture and Temperature read the file chosen in the combo box. The
                            // realtime branches read fixed file names in the Measure folder,
                            // refresh the combo box list and then select that name in it.
                            GraphFilePathMemory = Path.Combine(AppPath + "Measure", GraphFileNameMemory);
                            GraphTitle = GraphFileNameMemory;
                        }
                        else if (instruction == "RealtimeM")
                        {
                            Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Detected-DrawRealtimeM");
                            GraphFilePathMemory = AppPath + @"Measure\" + "Moisture.txt";
                            GraphTitle = Resources.chartTitleReal;
                            cmbResultUpdate();
                            cmbSelectResult.Text = "Moisture.txt";
                        }
                        else if (instruction == "RealtimeT")
                        {
                            Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Detected-DrawRealtimeT");
                            GraphFilePathMemory = AppPath + @"Measure\" + "Temperature.txt";
                            GraphTitle = Resources.chartTitleReal;
                            cmbResultUpdate();
                            cmbSelectResult.Text = "Temperature.txt";
                        }
                        else
                        {
                            // Any instruction not matched above reads Terminal.txt. Only the exact
                            // string TerminalM later parses its lines as two readings; any other
                            // leftover instruction is parsed as temperature only.
                            Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Detected-DrawTerminalM");
                            GraphFilePathMemory = AppPath + @"Measure\" + "Terminal.txt";
                            GraphTitle = Resources.chartTitleReal;
                            cmbResultUpdate();
                            cmbSelectResult.Text = "Terminal.txt";
                        }

                        // 結果ファイルから出力値を読み取り
                        read = new StreamReader(GraphFilePathMemory, Encoding.Default);
                        Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Opened-ResultFile");
                        while (read.Peek() >= 0)
                        {
                            // Because the title is set inside the loop, an empty file leaves the
                            // previous title in place, and both averages fall back to listOver.
                            chart1.Titles.Clear();      // グラフタイトルを一旦全て削除
                            title.Text = GraphTitle;    // グラフタイトル
                            chart1.Titles.Add(title);   // グラフタイトルをリセット

                            string s = read.ReadLine();
                            // Moisture-style lines carry two readings, other lines one. Each
                            // reading is four hex digits starting at index 20, converted as a
                            // signed 16-bit value and divided by 10, so "00FA" gives 25.0 and
                            // "FF9C" gives -10.0. A line too short for the slice, or with non-hex
                            // characters, throws and ends the whole draw.
                            if (instruction == "RealtimeM" || instruction == "TerminalM" || instruction == "Moisture")
                            {
                                Hum = Convert.ToInt16(s.Substring(20, 4), 16) / 10d;
                                // The second reading starts at index 25, so a moisture-style line
                                // must be at least 29 characters long.
                                Temp = Convert.ToInt16(s.Substring(25, 4), 16) / 10d;
                                // 値が0～100の場合のみ表示して、平均値の計算を続けて実施
                                // 値100超は最上部に「H」、値0未満は最下部に「L」を表示
                                if (Hum <= 100 && Hum >= 0)
                                {
                                    series1.Points.AddXY(index + 1, Hum);
                                    count += 1;
                                    SumHumidity = SumHumidity + Hum;
                                    HumidityFlg = true;
                                }
                                else if (Hum > 100)
                                {
                                    series1.Points.AddXY(index + 1, 100);
                                    if (LabelMode)
                                    {
                                        // Points[index] addresses the point just added, because
                                        // series1 receives exactly one point per line in this
                                        // branch and index counts lines.
                                        series1.Points[index].Label = "H";
                                    }
                                }
                                else
                                {
                                    series1.Points.AddXY(index + 1, 0);
                                    if (LabelMode)
                                    {
                                        series1.Points[index].Label = "L";
                                    }
                                }

                                // Temperature uses the TempMinimum to TempMaximum window instead
                                // of 0 to 100, with the same rule: out-of-range values are clamped
                                // and left out of the average.
                                if (Temp <= TempMaximum && Temp >= TempMinimum)
                                {
                                    series2.Points.AddXY(index + 1, Temp);
                                    countT += 1;
                                    SumTemperature = SumTemperature + Temp;
                                    TemperatureFlg = true;
                                }
                                else if (Temp > TempMaximum)
                                {
                                    series2.Points.AddXY(index + 1, TempMaximum);
                                    if (LabelMode)
                                    {
                                        series2.Points[index].Label = "H";
                                    }
                                }
                                else
                                {
                                    series2.Points.AddXY(index + 1, TempMinimum);
                                    if (LabelMode)
                                    {
                                        series2.Points[index].Label = "L";
                                    }
                                }
                            }
                            else
                            {
                                // Temperature-only lines hold their single reading at index 20.
                                // series1 gets no points in this branch, so the moisture label
                                // later shows listOver.
                                Temp = Convert.ToInt16(s.Substring(20, 4), 16) / 10d;
                                // 値が-10～90の場合のみ表示して、平均値の計算を続けて実施
                                // 値90超は最上部に「H」、値-10未満は最下部に「L」を表示
                                if (Temp <= TempMaximum && Temp >= TempMinimum)
                                {
                                    series2.Points.AddXY(index + 1, Temp);
                                    countT += 1;
                                    SumTemperature = SumTemperature + Temp;
                                    TemperatureFlg = true;
                                }
                                else if (Temp > TempMaximum)
                                {
                                    series2.Points.AddXY(index + 1, TempMaximum);
                                    if (LabelMode)
                                    {
                                        series2.Points[index].Label = "H";
                                    }
                                }
                                else
                                {
                                    series2.Points.AddXY(index + 1, TempMinimum);
                                    if (LabelMode)
                                    {
                                        series2.Points[index].Label = "L";
                                    }
                                }
                            }
                            // Runs for every line, so the X value of each point is its line number
                            // counted from 1.
                            index += 1;
                        }

                        //グラフ水分値の平均値を計算
                        if (HumidityFlg)
                        {
                            // count is non-zero whenever HumidityFlg is set. For example, in-range
                            // values 25.0, 26.1 and 26.4 sum to 77.5, divide to 25.833, and round
                            // to 25.8.
                            DecAve = SumHumidity / count;
                            DecAve = ToHalfAdjust(DecAve, 1);   // 第2位を四捨五入
                            lblMoisAve2.Text = DecAve.ToString("F1") + Resources.AveragePercentage;
                        }
                        else
                        {
                            lblMoisAve2.Text = Resources.listOver;
                        }

                        //グラフ温度値の平均値を計算
                        if (TemperatureFlg)
                        {
                            // Same calculation over the in-range temperatures only; clamped
                            // readings add to neither SumTemperature nor countT.
                            DecAve = SumTemperature / countT;
                            DecAve = ToHalfAdjust(DecAve, 1);   // 第2位を四捨五入
                            lblTempAve2.Text = DecAve.ToString("F1") + Resources.AverageDegree;
                        }
                        else
                        {
                            lblTempAve2.Text = Resources.listOver;
                        }
                        read.Close();       // ファイル閉じる
                        Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Closeed-ResultFile");
                    }
                }
                // グラフを初期化
                chart1.Series.Clear();
                chart1.ChartAreas.Clear();

                // ▼グラフ描画ページに出力情報を受渡し
                chart1.ChartAreas.Add(chartArea);
                chart1.Series.Add(series1);
                chart1.Series.Add(series2);
            }
            catch
            {
                // グラフの描画に失敗したエラー
                Console.WriteLine("[CB-Grap][DrawChar]" + CmErr + "Detected-ErrorCanNotDrawChart");
                // Any exception in the block, including a missing file, lands here and is shown to
                // the user as a drawing error. A result file left open by a bad line is closed.
                if (read != null) { read.Close(); }
                // The method does not rethrow, so after the message the instruction is still
                // stored and the run button re-enabled, as on success.
                UserMsgBoxShow("ErrorCanNotDrawChart");
            }

            // 再正常描画になった場合はInstructionを更新
            if (instruction != "Redraw")
            {
                Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Updated-GraphInstructionMemory");
                // A Redraw call reaches this point carrying the instruction it replayed, so it
                // stores that value again rather than Redraw. This step runs after the try/catch,
                // so an instruction whose draw failed is stored as well.
                GraphInstructionMemory = instruction;
            }

            // リアルタイム測定完了時は「測定実行」ボタンを解除
            if (instruction == "RealtimeM" || instruction == "RealtimeT")
            {
                Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Enabled-btnRun");
                btnRun.Enabled = true;
            }

            Console.WriteLine("[CB-Grap][DrawChar]" + CmInf + "Ended-DrawList");
        }
        #endregion
        /// ------------------------------------------------------------
        /// 数値計算
        /// ------------------------------------------------------------
        #region 四捨五入
        // -----------------------------------------------
        // ▼小数点での四捨五入点補正メソッド
        // -----------------------------------------------
        public static double ToHalfAdjust(double dValue, int iDigits)
        {
            //     iDigits は、number がまるめられる小数点以下の最大桁数で、0 ～ 15 の範囲内の数値。
            double dCoef = System.Math.Pow(10, iDigits);
            // Rounds half away from zero at iDigits decimals by scaling by 10^iDigits. At one
            // digit, 1.25 becomes 12.5, plus 0.5 is 13, floored and divided back to 1.3. -1.25
            // becomes -12.5, minus 0.5 is -13, then through Ceiling to -1.3. Zero also takes the
            // Ceiling branch.
            return dValue > 0 ? System.Math.Floor((dValue * dCoef) + 0.5) / dCoef :
           System.Math.Ceiling((dValue * dCoef) - 0.5) / dCoef;
        }
        #endregion
        #region 切り捨て
        // -----------------------------------------------
        // ▼小数点での切捨て点補正メソッド
        // -----------------------------------------------
        public static double ToRoundDown(double dValue, int iDigits)
        {
            //     iDigits は、number がまるめられる小数点以下の最大桁数で、0 ～ 15 の範囲内の数値。
            double dCoef = System.Math.Pow(10, iDigits);
            // Truncates toward zero at iDigits decimals: after scaling by 10^iDigits, positive
            // values are floored and others go through Ceiling. At four digits, 1.23459 gives
            // 1.2345 and -1.23459 gives -1.2345. DrawingChart uses this for the regression
            // figures, where digits past the fourth are dropped, not rounded.
            return dValue > 0 ? System.Math.Floor(dValue * dCoef) / dCoef : System.Math.Ceiling(dValue * dCoef) / dCoef;
        }
        #endregion
    }
}
