/*
 * Part of the ControlBox form. It holds the form's mode flags, saved settings, serial and worker
 * objects and controls, and fills the result ListView either from twelve built-in sample rows or
 * from a text file chosen by an instruction string. DrawingList picks the column layout and file
 * path, reads each line, and decodes fixed-position hexadecimal fields into moisture and
 * temperature in tenths or into parameter address/value pairs. It marks readings outside their
 * ranges with H or L. Parameter, mode and EEPROM rows get their names from ConvertParaName. The
 * chosen file name and the last instruction stay in ListFileNameMemory and ListInstructionMemory,
 * so a later "Redraw" call repeats the previous view of the same file.
 */
using MDRX1_ControlBox.Properties;
using Microsoft.Win32;
using System;
using System.IO.Ports;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.ComponentModel;

namespace ControlBox
{
    public partial class ControlBox : Form
    {
        #region 定数宣言ブロック

        // 温度下限
        private const int TempMinimum = -10;
        // 温度上限
        private const int TempMaximum = 90;

        #endregion 定数宣言ブロック

        #region 外部関数宣言ブロック

        // フォームの画面を取得するAPI
        [DllImport("User32.dll")]
        private static extern bool PrintWindow(IntPtr hwnd, IntPtr hDC, uint nFlags);

        #endregion 外部関数宣言ブロック

        #region 変数宣言ブロック

        // フォームの基本フラグ
        // (1-0)デバッグモード
        private bool DebugMode;
        // (1-1)マスターモード
        private bool MasterMode;
        // (1-2)英語表記モード
        private bool EnglishMode;
        // (1-3)コマンド送信にログを記録するモード
        private bool LogMode;
        // (1-4)色が灰色になるように印刷するモード
        private bool GrayPrintMode;
        // (1-5)受信データの表示モード
        private bool PerrMode;

        // 設定モードフラグ
        // (2-0)設定値初期化モードの処理
        private bool SettingInitialize;
        // (2-1)色付けの有無
        private bool ColorMode;
        // (2-2)ラベルの有無
        private bool LabelMode;
        // (2-3)位置・サイズ保存モード
        private bool SizeKeepMode;
        // (2-4)結果を自動保存するモード
        private bool AutoSaveMode;
        // (2-5)センサ種類による自動上書きをするモード
        private bool OverWriteMode;

        // 設定値名前
        // (3-0)設定値-com名
        private string SelectComPort;
        // (3-1)設定値-接続モード名
        private string SelectConMode;
        // (3-2)設定値-シナリオ名
        private string SelectScenario;
        // (3-3)位置・サイズ保存モードの値
        // フォームのサイズ
        private Size FormSize;
        // フォームの位置
        private Point FormLocation;

        // 通信特有フラグ
        // (4-0)初期処理を管理するフラグ
        private bool Initialing;
        // (4-1)キャリブレーション処理を管理するフラグ
        private bool Calibrating;
        // (4-2)シナリオ処理を管理するフラグ
        private bool ScenarioProcessing;
        // (4-3)接続モードがUSB:TRUE BT:FALSE
        private bool UsbMode;
        
        // コントロールを更新しないフラグ(通信が優先して表示更新)
        private bool GraphNotUpdate;

        // 画面キャプチャのためのメモリ
        private Bitmap memoryImage;

        // 近似式係数
        private double[] CalibX;
        private double[] CalibY;
        // 回帰分析の係数、定数值、決定係数
        private double RegressionCoefficient;
        private double RegressionConstant;
        private double RegressionDetermin;

        // デザイナー生成コンテナ
        private IContainer components;
        // 送受信ポート
        private SerialPort serialPort;
        // シナリオ処理に使用するバックグラウンドワーカー
        private BackgroundWorker bgwScenarioProcess;
        // シナリオ選択グループ
        private GroupBox grpSnroSel;
        // シナリオ選択ボタン
        private Button btnRun;
        // シナリオ選択ラベル
        private Label lblSnroSel1;
        // シナリオ一覧
        private ComboBox cmbSelectScenario;
        // シナリオ送信プログレスバー
        private ProgressBar pbScenarioSend;
        // 終了グループ
        private GroupBox grpExit;
        // 終了ラベル
        private Label lblExit1;
        // 終了ボタン
        private Button btnExit;
        // 結果表示グループ
        private GroupBox grpRsltDisp;
        // 結果印刷ボタン
        private Button btnPrint;
        // 結果表示ラベル
        private Label lblRsltDisp1;
        // 結果一覧
        private ComboBox cmbSelectResult;
        // USB接続グループ
        private GroupBox grpUsbCon;
        // USB接続ボタン
        private Button btnConnect;
        // USB接続ラベル
        private Label lblUsbCon1;
        // USBポート選択
        private ComboBox cmbSelectComPort;
        // (フォーム表示)テーブルレイアウト
        private TableLayoutPanel tableLayoutPanel1;
        // デバッググループ
        private GroupBox grpDebug;
        // 送信モニターラベル
        private Label label3;
        // 通信モニターチェックボックス
        private CheckBox cbDebugMode;
        // 送信モニターテキスト
        private TextBox tbSndMonitor;
        // 受信モニターラベル
        private Label label12;
        // 受信モニターテキスト
        private TextBox tbRcvMonitor;
        // 受信表示チェックボックス
        private CheckBox cbPerrMode;
        // 送信テキスト
        private TextBox tbSndText;
        // 受信ラベル
        private Label label1;
        // クリアボタン
        private Button btnClear;
        // 受信エラーメッセージラベル
        private Label label2;
        // 結果グループ
        private GroupBox grpResult;
        // 結果テーブルレイアウト
        private TableLayoutPanel tableLayoutPanel2;
        // グラフグループ
        private GroupBox grpGraph;
        // 温度偏差ラベル
        private Label lblTempAve2;
        // 水分偏差ラベル
        private Label lblMoisAve2;
        // 温度平均ラベル
        private Label lblTempAve1;
        // 水分平均ラベル
        private Label lblMoisAve1;
        // グラフチャート
        private Chart chart1;
        // リストグループ
        private GroupBox grpList;
        // リストビュー
        private ListView lvResultList;
        // リストビューNo.
        private ColumnHeader columnNum;
        // リストビュー水分
        private ColumnHeader columnMois;
        // リストビュー温度
        private ColumnHeader columnTemp;
        // リストビュー時刻
        private ColumnHeader columnTime;
        // 平均値グループ
        private GroupBox GrpAve;
        // 動作モードグループ
        private GroupBox grpMode;
        // ラベル表示モードチェックボックス
        private CheckBox cbLabelMode;
        // カラー表示モードチェックボックス
        private CheckBox cbColorMode;
        // USBポートラベル
        private Label lblUsbCon2;
        // 接続モードコンボボックス
        private ComboBox cmbSelectConMode;
        // フォームサイズ・位置保存モードチェックボックス
        private CheckBox cbSizeKeepMode;
        // マスターモードチェックボックス
        private CheckBox cbMasterMode;
        // ファイル整理ボタン
        private Button btnOrganize;
        // ファイル保存ボタン
        private Button btnSave;
        // 自動保存チェックボックス
        private CheckBox cbAutoSaveMode;
        // 自動上書きチェックボックス
        private CheckBox cbOverWriteMode;
        // 近似式取得ボタン
        private Button btnCalibration;
        // 英語表記チェックボックス
        private CheckBox cbEnglishMode;
        // 灰色印刷チェックボックス
        private CheckBox cbGrayPrintMode;
        // キャリブレーションデータビューグリッド
        private DataGridView dgvCalibration;
        // 設定値初期化モードチェックボックス
        private CheckBox cbSettingInitialize;
        // 編集ボタン
        private Button btnEdit;
        // ログ記録モードチェックボックス
        private CheckBox cbLogMode;
        // ツールヒント
        private ToolTip toolTip1;
        // 決定係数ラベル
        private Label lblDetermin1;
        // 決定係数値ラベル
        private Label lblDetermin2;
        // シナリオラベル
        private Label lblScenario;

        #endregion 変数宣言ブロック

        #region リスト表示ブロック

        /// <summary>
        /// Rebuilds lvResultList from scratch on every call, so rows from an earlier drawing never
        /// mix with new ones. The code recognises Initial, Moisture, Temperature, RealtimeM,
        /// RealtimeT, TerminalM, Parameter, Mode, Eeprom and Redraw. Any other string reads from
        /// the ParaRead folder but is parsed as a temperature-only line. Read and parse failures
        /// inside the main try are shown in a message box rather than thrown, and rows added before
        /// the failure stay in the list.
        /// </summary>
        private void DrawingList(string instruction)
            /*【リストモニターグループボックス貸出関数】
             * 計測結果や測定条件をリストビューで表示する(PCへの取り込みファイルによる)*/
        {
            // Counts the lines read, or the sample rows. It doubles as the displayed row number
            // (value + 1) and as the bound of the colouring loop, so it must end equal to the
            // number of items added.
            int DrawingTargetNumber = 0;
            // Decoded readings; each file line overwrites them before they are compared or shown.
            double Mois = 0;
            double Temp = 0;
            // 監視
            Console.WriteLine("[CB-List][DrawList]" + CmInf + "Started-DrawList");
            // 誤っての計測開始を無効とする
            if (instruction == "RealtimeM" || instruction == "RealtimeT")
            {
                // The start button stays disabled while a real-time file is drawn and is enabled
                // again near the end. The catch below does not rethrow, so a read error inside the
                // try still reaches that step.
                btnRun.Enabled = false;
                Console.WriteLine("[CB-List][DrawList]" + CmInf + "Disabled-btnRun");
            }
            // 再描画以外なら指定ファイル名を取得
            if (instruction != "Redraw")
            {
                // SelectedItem is read for every instruction except Redraw, Initial included, so a
                // result entry must be selected. With none selected, SelectedItem is null and
                // ToString throws before the try, so the exception goes to the caller.
                ListFileNameMemory = cmbSelectResult.SelectedItem.ToString();
                Console.WriteLine("[CB-List][DrawList]" + CmInf + "Set-ListFileNameMemory(NotReDraw)");
            }
            // "Redraw"が入った場合は、前回描画を表示する
            if (instruction == "Redraw")
            {
                // Redraw reuses the instruction stored at the end of the previous call. The
                // file-name update above is skipped, so the same file is read again and the
                // colours follow the current ColorMode.
                instruction = ListInstructionMemory;
                Console.WriteLine("[CB-List][DrawList]" + CmInf + "Set-PreInstruction(ReDraw)");
            }

            // プロパティ設定
            lvResultList.View = View.Details; //アイテム毎に列を指定して表示する
            // Both items and columns are cleared because the column set differs between
            // measurement views and parameter views.
            lvResultList.Items.Clear();
            lvResultList.Columns.Clear(); //列をクリア

            // 表示用タイトル等設定
            ColumnHeader CH_Num = new ColumnHeader();
            // Three columns: row number, then either moisture and temperature or parameter name
            // and value.
            ColumnHeader CH_firstString = new ColumnHeader();
            ColumnHeader CH_secondString = new ColumnHeader();
            CH_Num.Text = "No.";
            CH_Num.Width = 40;

            // Parameter-type views set the list's table column to 271 with columns 40 + 140 + 61 =
            // 241 wide. Measurement views use 210 with 40 + 64 + 74 = 178. Index 1 is replaced
            // directly, so tableLayoutPanel2 needs at least two column styles.
            if (instruction == "Parameter" || instruction == "Mode" || instruction == "Eeprom")
            {
                var styleC1 = new ColumnStyle(SizeType.Absolute, 271F);
                tableLayoutPanel2.ColumnStyles[1] = styleC1;
                CH_firstString.Width = 140;
                CH_secondString.Width = 61;
                CH_firstString.Text = Resources.listTitle3; //[パラメーター][モード]
                CH_secondString.Text = Resources.listTitle4; //[EEPROM] 
            }
            else
            {
                var styleC1 = new ColumnStyle(SizeType.Absolute, 210F);
                tableLayoutPanel2.ColumnStyles[1] = styleC1;
                CH_firstString.Width = 64;
                CH_secondString.Width = 74;
                CH_firstString.Text = Resources.listTitle1; //[水分]
                CH_secondString.Text = Resources.listTitle2; //[温度]
            }
            // The add order matters: later code addresses sub-items by index, 1 for the first
            // value column and 2 for the second.
            lvResultList.Columns.Add(CH_Num);
            lvResultList.Columns.Add(CH_firstString);
            lvResultList.Columns.Add(CH_secondString);
            // 描画データ準備
            StreamReader fileReader = null;
            // Opening, reading and parsing all run inside this try. A missing file, a line too
            // short for its Substring, or non-hex digits all land in the catch below.
            try
            {
                // Initial touches no file. DrawingTargetNumber is set to 12 by hand so the
                // colouring loop covers exactly these rows.
                if (instruction == "Initial")
                {
                    // 初回処理
                    Console.WriteLine("[CB-List][DrawList]" + CmInf + "Detected-DrawInitial");
                    // Sample values are added as ready-made strings, so no range check or H/L
                    // marking applies to them.
                    ListViewItem listFirstValue = lvResultList.Items.Add("1");
                    listFirstValue.SubItems.Add("34.1");
                    listFirstValue.SubItems.Add("8.1");
                    listFirstValue = lvResultList.Items.Add("2");
                    listFirstValue.SubItems.Add("32.2");
                    listFirstValue.SubItems.Add("10.2");
                    listFirstValue = lvResultList.Items.Add("3");
                    listFirstValue.SubItems.Add("30.3");
                    listFirstValue.SubItems.Add("16.3");
                    listFirstValue = lvResultList.Items.Add("4");
                    listFirstValue.SubItems.Add("28.6");
                    listFirstValue.SubItems.Add("20.6");
                    listFirstValue = lvResultList.Items.Add("5");
                    listFirstValue.SubItems.Add("26.9");
                    listFirstValue.SubItems.Add("21.9");
                    listFirstValue = lvResultList.Items.Add("6");
                    listFirstValue.SubItems.Add("28.4");
                    listFirstValue.SubItems.Add("26.4");
                    listFirstValue = lvResultList.Items.Add("7");
                    listFirstValue.SubItems.Add("28.8");
                    listFirstValue.SubItems.Add("28.8");
                    listFirstValue = lvResultList.Items.Add("8");
                    listFirstValue.SubItems.Add("26.6");
                    listFirstValue.SubItems.Add("34.6");
                    listFirstValue = lvResultList.Items.Add("9");
                    listFirstValue.SubItems.Add("24.5");
                    listFirstValue.SubItems.Add("29.5");
                    listFirstValue = lvResultList.Items.Add("10");
                    listFirstValue.SubItems.Add("18.8");
                    listFirstValue.SubItems.Add("24.8");
                    listFirstValue = lvResultList.Items.Add("11");
                    listFirstValue.SubItems.Add("16.1");
                    listFirstValue.SubItems.Add("18.1");
                    listFirstValue = lvResultList.Items.Add("12");
                    listFirstValue.SubItems.Add("14.0");
                    listFirstValue.SubItems.Add("11.0");
                    // ループ回数値
                    DrawingTargetNumber = 12;
                }
                else
                {
                    // ファイルパス
                    if (instruction == "Moisture" || instruction == "Temperature")
                    {
                        // 計測結果ファイル
                        Console.WriteLine("[CB-List][DrawList]" + CmInf + "Detected-DrawMoisTemp");
                        // Measurement results come from the Measure folder under the selected
                        // name. AppPath is joined to "Measure" by plain concatenation, so it must
                        // end in a directory separator for the path to land inside that folder.
                        ListFilePathMemory = Path.Combine(AppPath + "Measure", ListFileNameMemory);
                    }
                    else if (instruction == "RealtimeM")
                    {
                        // リアルタイム計測ファイル
                        Console.WriteLine("[CB-List][DrawList]" + CmInf + "Detected-DrawRealtimeM");
                        // Real-time and terminal views ignore the selected name and always read a
                        // fixed file in the Measure folder, although the selection was still
                        // stored above.
                        ListFilePathMemory = AppPath + "Measure" + @"\" + "Moisture.txt";
                    }
                    else if (instruction == "RealtimeT")
                    {
                        Console.WriteLine("[CB-List][DrawList]" + CmInf + "Detected-DrawRealtimeT");
                        ListFilePathMemory = AppPath + "Measure" + @"\" + "Temperature.txt";
                    }
                    else if (instruction == "TerminalM")
                    {
                        Console.WriteLine("[CB-List][DrawList]" + CmInf + "Detected-DrawTerminalM");
                        // TerminalM reads Terminal.txt but parses it with the same two-field
                        // layout as a moisture file.
                        ListFilePathMemory = AppPath + "Measure" + @"\" + "Terminal.txt";
                    }
                    else
                    {
                        Console.WriteLine("[CB-List][DrawList]" + CmInf + "Detected-DrawParameter");
                        // Parameter, Mode, Eeprom and any unrecognised instruction read the
                        // selected file from the ParaRead folder.
                        ListFilePathMemory = Path.Combine(AppPath + "ParaRead", ListFileNameMemory);
                    }

                    // Encoding.Default is the system ANSI code page, so files written under
                    // another code page may read differently. An exception before Close leaves the
                    // reader to the catch, which closes it.
                    fileReader = new StreamReader(ListFilePathMemory, Encoding.Default);
                    Console.WriteLine("[CB-List][DrawList]" + CmInf + "Opened-ResultFile");
                    // Runs until Peek reports end of stream. The increment also runs after each
                    // continue, so the count always equals the lines read, and every line adds
                    // exactly one row. An empty file adds no rows and leaves the count at zero.
                    for (; fileReader.Peek() >= 0; DrawingTargetNumber++)
                    {
                        // ReadLine cannot return null here because Peek has just confirmed another
                        // character.
                        string DataToList = fileReader.ReadLine();
                        // 計測結果とそれ以外を判定
                        if (instruction == "RealtimeM" || instruction == "TerminalM" || instruction == "Moisture")
                        {
                            // Moisture lines carry moisture as four hex digits at offset 20 and
                            // temperature at offset 25, both in tenths; a line shorter than 29
                            // characters throws. Base-16 ToInt16 reads the digits as a signed
                            // 16-bit value, so 0155 gives 341 → 34.1 and FF9C gives -100 → -10.0.
                            Mois = Convert.ToInt16(DataToList.Substring(20, 4), 16) / 10.0;
                            Temp = Convert.ToInt16(DataToList.Substring(25, 4), 16) / 10.0;
                            // リストに追加		
                            // 両方とも範囲内の場合
                            if ( Mois <= 100 && Mois >= 0 && Temp <= TempMaximum && Temp >= TempMinimum )
                            {
                                // Both readings are in range: moisture 0 to 100, temperature
                                // TempMinimum to TempMaximum (-10 to 90), bounds included. Each is
                                // shown with one decimal, e.g. 34.1.
                                ListViewItem listFinalValue = lvResultList.Items.Add((DrawingTargetNumber + 1).ToString());
                                listFinalValue.SubItems.Add(Mois.ToString("F1"));
                                listFinalValue.SubItems.Add(Temp.ToString("F1"));
                                continue;
                            }
                            // 水分のみ範囲内の場合
                            else if (Mois <= 100 && Mois >= 0 && !(Temp <= TempMaximum && Temp >= TempMinimum))
                            {
                                // Moisture in range, temperature out: the temperature cell shows
                                // "- H -" above 90 and "- L -" otherwise, which here means below
                                // -10.
                                ListViewItem listFinalValue = lvResultList.Items.Add((DrawingTargetNumber + 1).ToString());
                                listFinalValue.SubItems.Add(Mois.ToString("F1"));
                                if (Temp > TempMaximum) {
                                    listFinalValue.SubItems.Add("- H -");
                                    continue;
                                }
                                listFinalValue.SubItems.Add("- L -");
                                continue;
                            }
                            // 温度のみ範囲内の場合
                            else if (!(Mois <= 100 && Mois >= 0) && Temp <= TempMaximum && Temp >= TempMinimum)
                            {
                                // Temperature in range, moisture out: the moisture cell shows "- H
                                // -" above 100 and "- L -" for negatives, e.g. FFF6 decodes to
                                // -1.0 and shows L.
                                ListViewItem listFinalValue = lvResultList.Items.Add((DrawingTargetNumber + 1).ToString());
                                if (Mois > 100) {
                                    listFinalValue.SubItems.Add("- H -");
                                }
                                else {
                                    listFinalValue.SubItems.Add("- L -");
                                }
                                listFinalValue.SubItems.Add(Temp.ToString("F1"));
                                continue;
                            }

                            // 両方とも範囲外の場合
                            ListViewItem listFinalValue2 = lvResultList.Items.Add((DrawingTargetNumber + 1).ToString());

                            // Reached only when neither reading is in range. Each cell is judged
                            // on its own: H above its upper bound, L otherwise. For example,
                            // moisture 120.0 with temperature -15.0 gives "- H -" and "- L -".
                            if (Mois > 100) {
                                listFinalValue2.SubItems.Add("- H -");
                            }
                            else {
                                listFinalValue2.SubItems.Add("- L -");
                            }

                            if (Temp > TempMaximum) {
                                listFinalValue2.SubItems.Add("- H -");
                            }
                            else {
                                listFinalValue2.SubItems.Add("- L -");
                            }
                        }
                        else if (instruction == "Parameter" || instruction == "Mode" || instruction == "Eeprom")
                        {
                            // Parameter-type lines hold a four-character address at offset 0 and
                            // the value from offset 5. A line of 7 or 8 characters makes
                            // Substring(5, 4) throw, and the fallback takes a two-character value
                            // instead. Shorter lines throw again and end the drawing through the
                            // outer catch.
                            string pAdd = DataToList.Substring(0, 4);
                            string pVal;
                            try
                            {
                                pVal = DataToList.Substring(5, 4);
                            }
                            catch
                            {
                                pVal = DataToList.Substring(5, 2);
                            }
                            // リストに追加		
                            string pParaName = ConvertParaName(instruction, pAdd);
                            // The name comes from ConvertParaName, which returns the raw address
                            // when it has no entry. The value text comes from ConvertParaValue,
                            // given the same instruction and address.
                            string pParaValue = ConvertParaValue(instruction, pAdd, pVal);
                            ListViewItem listFinalValue = lvResultList.Items.Add((DrawingTargetNumber + 1).ToString());
                            listFinalValue.SubItems.Add(pParaName);
                            listFinalValue.SubItems.Add(pParaValue);
                        }
                        else
                        {
                            // Handles Temperature, RealtimeT and any unrecognised instruction.
                            // Only one field is read, the temperature at offset 20 rather than 25.
                            // The moisture column shows "-", and out-of-range temperatures show H
                            // above 90 and L otherwise.
                            Temp = Convert.ToInt16(DataToList.Substring(20, 4), 16) / 10.0;
                            // リストに追加
                            if (Temp <= TempMaximum && Temp >= TempMinimum)
                            {
                                ListViewItem listFinalValue = lvResultList.Items.Add((DrawingTargetNumber + 1).ToString());
                                listFinalValue.SubItems.Add("-");
                                listFinalValue.SubItems.Add(Temp.ToString("F1"));
                            }
                            else
                            {
                                ListViewItem listFinalValue = lvResultList.Items.Add((DrawingTargetNumber + 1).ToString());
                                listFinalValue.SubItems.Add("-");
                                if (Temp > TempMaximum) {
                                    listFinalValue.SubItems.Add("- H -");
                                }
                                else {
                                    listFinalValue.SubItems.Add("- L -");
                                }
                            }
                        }
                    }
                    // ストリームを閉じる
                    fileReader.Close();
                    Console.WriteLine("[CB-List][DrawList]" + CmInf + "Colosed-ResultFile");
                }
                // 表示カラー設定
                if (ColorMode == true)
                {
                    // Colouring applies to Initial, file views and parameter views alike.
                    // UseItemStyleForSubItems must be false for a sub-item ForeColor to show.
                    // ColorMode on gives the lighter SkyBlue/LightCoral pair; off gives the darker
                    // RoyalBlue/IndianRed pair.
                    Color ColMois = Color.SkyBlue;
                    Color ColTemp = Color.LightCoral;
                    // Indexes 0 to DrawingTargetNumber - 1 line up with the items because each
                    // line or sample row added exactly one item.
                    for (int i = 0; i < DrawingTargetNumber; i++)
                    {
                        lvResultList.Items[i].UseItemStyleForSubItems = false;
                        lvResultList.Items[i].SubItems[1].ForeColor = ColMois;
                        lvResultList.Items[i].SubItems[2].ForeColor = ColTemp;
                    }
                }
                else
                {
                    Color ColMois = Color.RoyalBlue;
                    Color ColTemp = Color.IndianRed;
                    for (int i = 0; i < DrawingTargetNumber; i++)
                    {
                        lvResultList.Items[i].UseItemStyleForSubItems = false;
                        lvResultList.Items[i].SubItems[1].ForeColor = ColMois;
                        lvResultList.Items[i].SubItems[2].ForeColor = ColTemp;
                    }
                }
            }


            catch
            {
                // On failure, rows already added stay in the list and colouring is skipped. The
                // reader is closed if it was opened, and the user is told through UserMsgBoxShow.
                // The method then continues and still stores the instruction.
                Console.WriteLine("[CB-List][DrawList]" + CmErr + "Detected-ErrorCanNotDrawList");
                if (fileReader != null) { fileReader.Close(); }
                UserMsgBoxShow("ErrorCanNotDrawList");
            }

            // 次回処理用メモリに登録
            if (instruction != "Redraw")
            {
                // 前回実行したlistのモードを覚えておく
                ListInstructionMemory = instruction;
                // Any Redraw has already been swapped for the stored instruction, so this keeps
                // the view just drawn, even after an error, and the next Redraw repeats it.
                Console.WriteLine("[CB-List][DrawList]" + CmInf + "Updated-ListInstructionMemory");
            }

            // リアルタイム計測・測定完了後にリアルタイムへ移行した場合、スタートボタン使用可とする
            if (instruction == "RealtimeM" || instruction == "RealtimeT")
            {
                // Re-enables the start button after a real-time view, including when the file
                // could not be read inside the try.
                Console.WriteLine("[CB-List][DrawList]" + CmInf + "Enabled-btnRun");
                btnRun.Enabled = true;
            }
            Console.WriteLine("[CB-List][DrawList]" + CmInf + "Ended-DrawList");
        }

        /// <summary>
        /// Maps a four-character address to a display name through one of three fixed tables:
        /// Parameter, Mode, and EEPROM for any other instruction value. Matching is exact and
        /// case-sensitive, so "000b" finds nothing. Any unmatched address, in any table, is
        /// returned unchanged and shown as is.
        /// </summary>
        private string ConvertParaName(string instruction, string Add)
            /*【パラメーター名変換関数】
             * アドレスから表示用の名称を返す(該当なしはアドレスのまま)*/
        {
            // パラメーター
            if (instruction == "Parameter")
            {
                // Addresses are uppercase hex. Some entries skip the next address (0007 to 0009,
                // 0023 to 0025), and the skipped addresses return the raw address. The named
                // groups Brown through Canola repeat one layout every 0x18 addresses: AD_A at
                // 001F, 0037, 004F and so on, four single AD entries, four two-step KB, four
                // single LO, four two-step HS.
                switch (Add)
                {
                    case "0000": return "ReferenceVoltage";
                    case "0001": return "BatteryThreshold_H";
                    case "0002": return "BatteryThreshold_L";
                    case "0003": return "TempCal_X";
                    case "0004": return "TempCal_Y0";
                    case "0005": return "TempCal_Y1";
                    case "0006": return "TempCal_Y2";
                    case "0007": return "TempCal_Z0";
                    case "0009": return "TempCal_Z1";
                    case "000B": return "TempCal_Z2";
                    case "000D": return "TempDispMode";
                    case "000E": return "Maximum_R1";
                    case "000F": return "Maximum_R2";
                    case "0010": return "Maximum_R3";
                    case "0011": return "Maximum_R4";
                    case "0012": return "Maximum_R5";
                    case "0013": return "Maximum_R6";
                    case "0014": return "Maximum_R7";
                    case "0015": return "Maximum_R8";
                    case "0016": return "OrderFlags_R1";
                    case "0017": return "OrderFlags_R2";
                    case "0018": return "OrderFlags_R3";
                    case "0019": return "OrderFlags_R4";
                    case "001A": return "OrderFlags_R5";
                    case "001B": return "OrderFlags_R6";
                    case "001C": return "OrderFlags_R7";
                    case "001D": return "OrderFlags_R8";
                    case "001E": return "OrderFlags_Max";
                    case "001F": return "Brown_AD_A";
                    case "0020": return "Brown_AD_C";
                    case "0021": return "Brown_AD_E";
                    case "0022": return "Brown_AD_G";
                    case "0023": return "Brown_KB_A";
                    case "0025": return "Brown_KB_B";
                    case "0027": return "Brown_KB_C";
                    case "0029": return "Brown_KB_D";
                    case "002B": return "Brown_LO_1";
                    case "002C": return "Brown_LO_2";
                    case "002D": return "Brown_LO_3";
                    case "002E": return "Brown_LO_4";
                    case "002F": return "Brown_HS_A";
                    case "0031": return "Brown_HS_B";
                    case "0033": return "Brown_HS_C";
                    case "0035": return "Brown_HS_D";
                    case "0037": return "Fir_AD_A";
                    case "0038": return "Fir_AD_C";
                    case "0039": return "Fir_AD_E";
                    case "003A": return "Fir_AD_G";
                    case "003B": return "Fir_KB_A";
                    case "003D": return "Fir_KB_B";
                    case "003F": return "Fir_KB_C";
                    case "0041": return "Fir_KB_D";
                    case "0043": return "Fir_LO_1";
                    case "0044": return "Fir_LO_2";
                    case "0045": return "Fir_LO_3";
                    case "0046": return "Fir_LO_4";
                    case "0047": return "Fir_HS_A";
                    case "0049": return "Fir_HS_B";
                    case "004B": return "Fir_HS_C";
                    case "004D": return "Fir_HS_D";
                    case "004F": return "Polish_AD_A";
                    case "0050": return "Polish_AD_C";
                    case "0051": return "Polish_AD_E";
                    case "0052": return "Polish_AD_G";
                    case "0053": return "Polish_KB_A";
                    case "0055": return "Polish_KB_B";
                    case "0057": return "Polish_KB_C";
                    case "0059": return "Polish_KB_D";
                    case "005B": return "Polish_LO_1";
                    case "005C": return "Polish_LO_2";
                    case "005D": return "Polish_LO_3";
                    case "005E": return "Polish_LO_4";
                    case "005F": return "Polish_HS_A";
                    case "0061": return "Polish_HS_B";
                    case "0063": return "Polish_HS_C";
                    case "0065": return "Polish_HS_D";
                    case "0067": return "Barley_AD_A";
                    case "0068": return "Barley_AD_C";
                    case "0069": return "Barley_AD_E";
                    case "006A": return "Barley_AD_G";
                    case "006B": return "Barley_KB_A";
                    case "006D": return "Barley_KB_B";
                    case "006F": return "Barley_KB_C";
                    case "0071": return "Barley_KB_D";
                    case "0073": return "Barley_LO_1";
                    case "0074": return "Barley_LO_2";
                    case "0075": return "Barley_LO_3";
                    case "0076": return "Barley_LO_4";
                    case "0077": return "Barley_HS_A";
                    case "0079": return "Barley_HS_B";
                    case "007B": return "Barley_HS_C";
                    case "007D": return "Barley_HS_D";
                    case "007F": return "Wheat_AD_A";
                    case "0080": return "Wheat_AD_C";
                    case "0081": return "Wheat_AD_E";
                    case "0082": return "Wheat_AD_G";
                    case "0083": return "Wheat_KB_A";
                    case "0085": return "Wheat_KB_B";
                    case "0087": return "Wheat_KB_C";
                    case "0089": return "Wheat_KB_D";
                    case "008B": return "Wheat_LO_1";
                    case "008C": return "Wheat_LO_2";
                    case "008D": return "Wheat_LO_3";
                    case "008E": return "Wheat_LO_4";
                    case "008F": return "Wheat_HS_A";
                    case "0091": return "Wheat_HS_B";
                    case "0093": return "Wheat_HS_C";
                    case "0095": return "Wheat_HS_D";
                    case "0097": return "Nake_AD_A";
                    case "0098": return "Nake_AD_C";
                    case "0099": return "Nake_AD_E";
                    case "009A": return "Nake_AD_G";
                    case "009B": return "Nake_KB_A";
                    case "009D": return "Nake_KB_B";
                    case "009F": return "Nake_KB_C";
                    case "00A1": return "Nake_KB_D";
                    case "00A3": return "Nake_LO_1";
                    case "00A4": return "Nake_LO_2";
                    case "00A5": return "Nake_LO_3";
                    case "00A6": return "Nake_LO_4";
                    case "00A7": return "Nake_HS_A";
                    case "00A9": return "Nake_HS_B";
                    case "00AB": return "Nake_HS_C";
                    case "00AD": return "Nake_HS_D";
                    case "00AF": return "Taiwan_AD_A";
                    case "00B0": return "Taiwan_AD_C";
                    case "00B1": return "Taiwan_AD_E";
                    case "00B2": return "Taiwan_AD_G";
                    case "00B3": return "Taiwan_KB_A";
                    case "00B5": return "Taiwan_KB_B";
                    case "00B7": return "Taiwan_KB_C";
                    case "00B9": return "Taiwan_KB_D";
                    case "00BB": return "Taiwan_LO_1";
                    case "00BC": return "Taiwan_LO_2";
                    case "00BD": return "Taiwan_LO_3";
                    case "00BE": return "Taiwan_LO_4";
                    case "00BF": return "Taiwan_HS_A";
                    case "00C1": return "Taiwan_HS_B";
                    case "00C3": return "Taiwan_HS_C";
                    case "00C5": return "Taiwan_HS_D";
                    case "00C7": return "Canola_AD_A";
                    case "00C8": return "Canola_AD_C";
                    case "00C9": return "Canola_AD_E";
                    case "00CA": return "Canola_AD_G";
                    case "00CB": return "Canola_KB_A";
                    case "00CD": return "Canola_KB_B";
                    case "00CF": return "Canola_KB_C";
                    case "00D1": return "Canola_KB_D";
                    case "00D3": return "Canola_LO_1";
                    case "00D4": return "Canola_LO_2";
                    case "00D5": return "Canola_LO_3";
                    case "00D6": return "Canola_LO_4";
                    case "00D7": return "Canola_HS_A";
                    case "00D9": return "Canola_HS_B";
                    case "00DB": return "Canola_HS_C";
                    case "00DD": return "Canola_HS_D";
                    // After the last group ends at 00DD, the table steps by two up to 00E9, then
                    // by one up to 00F0.
                    case "00DF": return "SelButtonWaitTime";
                    case "00E1": return "TempAD_H_Threshold";
                    case "00E3": return "TempAD_L_Threshold";
                    case "00E5": return "Temp_R0_Threshold";
                    case "00E7": return "Temp_R1_Threshold";
                    case "00E9": return "SwitchingMois_R1";
                    case "00EA": return "SwitchingMois_R2";
                    case "00EB": return "SwitchingMois_R3";
                    case "00EC": return "SwitchingMois_R4";
                    case "00ED": return "SwitchingMois_R5";
                    case "00EE": return "SwitchingMois_R6";
                    case "00EF": return "SwitchingMois_R7";
                    case "00F0": return "SwitchingMois_R8";
                    // Unknown Parameter addresses return the address itself; they are not looked
                    // up in the Mode or EEPROM tables.
                    default: return Add;
                }
            }
            // モード
            if (instruction == "Mode")
            {
                // Mode addresses 0000 to 000B are contiguous. Any address outside that range
                // returns the address unchanged.
                switch (Add)
                {
                    case "0000": return "MaterialSelectMode";
                    case "0001": return "MaterialSelectMode0";
                    case "0002": return "MaterialSelectMode1";
                    case "0003": return "OperationMode";
                    case "0004": return "EEPROM";
                    case "0005": return "Buzzer";
                    case "0006": return "AutoPowerOffTime";
                    case "0007": return "AutoPowerOff";
                    case "0008": return "EepromInitialization";
                    case "0009": return "CalibrationMode";
                    case "000A": return "BackLight";
                    case "000B": return "TempDisplay";
                    default: return Add;
                }
            }
            // EEPROM
            switch (Add)
            {
                // EEPROM names step by two addresses, alternating KH_ and YS_ for R1 to R8 and
                // then Temp, followed by entries at 0024 and 0026. Odd addresses have no entry and
                // come back raw.
                case "0000": return "KH_R1";
                case "0002": return "YS_R1";
                case "0004": return "KH_R2";
                case "0006": return "YS_R2";
                case "0008": return "KH_R3";
                case "000A": return "YS_R3";
                case "000C": return "KH_R4";
                case "000E": return "YS_R4";
                case "0010": return "KH_R5";
                case "0012": return "YS_R5";
                case "0014": return "KH_R6";
                case "0016": return "YS_R6";
                case "0018": return "KH_R7";
                case "001A": return "YS_R7";
                case "001C": return "KH_R8";
                case "001E": return "YS_R8";
                case "0020": return "KH_Temp";
                case "0022": return "YS_Temp";
                case "0024": return "CalibrationWeight";
                case "0026": return "MaterialSelectRange";
                default: return Add;
            }
        }

        #endregion リスト表示ブロック
    }
}
