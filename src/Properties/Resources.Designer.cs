namespace MDRX1_ControlBox.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MDRX1_ControlBox.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   平均度 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AverageDegree {
            get {
                return ResourceManager.GetString("AverageDegree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   平均百分率 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string AveragePercentage {
            get {
                return ResourceManager.GetString("AveragePercentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Back に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string btnBack {
            get {
                return ResourceManager.GetString("btnBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   算　出 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string btnCalculation {
            get {
                return ResourceManager.GetString("btnCalculation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   校　正 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string btnCalibration {
            get {
                return ResourceManager.GetString("btnCalibration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cancel に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string btnCancel {
            get {
                return ResourceManager.GetString("btnCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   接　続 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string btnConnection {
            get {
                return ResourceManager.GetString("btnConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   切　断 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string btnDisconnection {
            get {
                return ResourceManager.GetString("btnDisconnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   データ整理 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string btnOrganize {
            get {
                return ResourceManager.GetString("btnOrganize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実　行 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string btnRun {
            get {
                return ResourceManager.GetString("btnRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   停　止 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string btnStop {
            get {
                return ResourceManager.GetString("btnStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   転送開始 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string btnTransfer {
            get {
                return ResourceManager.GetString("btnTransfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ※CO2とHUMに値を入力してください に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CalibrationHintPleaseInput {
            get {
                return ResourceManager.GetString("CalibrationHintPleaseInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CO2・HUMデータを選択 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string CalibrationHintSelectRange {
            get {
                return ResourceManager.GetString("CalibrationHintSelectRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   回帰 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string chartRegression {
            get {
                return ResourceManager.GetString("chartRegression", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サンプル に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string chartSample {
            get {
                return ResourceManager.GetString("chartSample", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実測値 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string chartTitleReal {
            get {
                return ResourceManager.GetString("chartTitleReal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実測値（X軸） に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string chartTitleX {
            get {
                return ResourceManager.GetString("chartTitleX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   回帰値（X軸） に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string chartTitleXreg {
            get {
                return ResourceManager.GetString("chartTitleXreg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実測値（Y軸） に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string chartTitleY {
            get {
                return ResourceManager.GetString("chartTitleY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実測値 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string chartTitleY2 {
            get {
                return ResourceManager.GetString("chartTitleY2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   回帰値 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string chartTitleY2reg {
            get {
                return ResourceManager.GetString("chartTitleY2reg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   回帰値（Y軸） に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string chartTitleYreg {
            get {
                return ResourceManager.GetString("chartTitleYreg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   直項無し に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string cmbConModeNon {
            get {
                return ResourceManager.GetString("cmbConModeNon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   自動検索 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string cmbConModeSearch {
            get {
                return ResourceManager.GetString("cmbConModeSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   手動選択 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string cmbConModeSel {
            get {
                return ResourceManager.GetString("cmbConModeSel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択してください に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string cmbPleaseSelect {
            get {
                return ResourceManager.GetString("cmbPleaseSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   校正を終了して、校正前の実行結果をコンボボックスで表での選択を解除して終了しますか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmationCalibrationExit {
            get {
                return ResourceManager.GetString("ConfirmationCalibrationExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   {0}　このファイルには保存されていないデータがあります。終了しますか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmationExistUnSaveFile {
            get {
                return ResourceManager.GetString("ConfirmationExistUnSaveFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定の色を反映して印刷を行いますか に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmationPrintColorA {
            get {
                return ResourceManager.GetString("ConfirmationPrintColorA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   校正の色を反映して印刷を行いますか に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmationPrintColorC {
            get {
                return ResourceManager.GetString("ConfirmationPrintColorC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bluetooth デバイス検索モードを選択して下さい。
        ///自動検索：航空機搭載メインカメラを検索する。
        ///(即実行できるようになるが、時間を要する)
        ///手動選択：航空機搭載メインカメラ「BT: n」を選択する。
        ///(直項で実行できるように高速検索できる) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmationSelectSearchMode {
            get {
                return ResourceManager.GetString("ConfirmationSelectSearchMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   一部に未入力がありますが、転送を行い回帰データの転送を開始しますか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmationStartTransfer {
            get {
                return ResourceManager.GetString("ConfirmationStartTransfer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   モード設定を変更しますか？
        ///はい：DCモードを切り替え、直項モードのシナリオをEEPROMに設定
        ///いいえ：直項モードがDCモードなら自動校正画面を開く に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ConfirmationStartupModeSelection {
            get {
                return ResourceManager.GetString("ConfirmationStartupModeSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   校正 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string dgvColumnHeaderCali {
            get {
                return ResourceManager.GetString("dgvColumnHeaderCali", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string dgvColumnHeaderMeas {
            get {
                return ResourceManager.GetString("dgvColumnHeaderMeas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   シナリオ設定中です に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string EditingScenarioSelected {
            get {
                return ResourceManager.GetString("EditingScenarioSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   何らかの理由により切断できませんでした に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ElseError {
            get {
                return ResourceManager.GetString("ElseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定列を描画中にエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorCanNotDrawCalibrationList {
            get {
                return ResourceManager.GetString("ErrorCanNotDrawCalibrationList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   グラフを描画中にエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorCanNotDrawChart {
            get {
                return ResourceManager.GetString("ErrorCanNotDrawChart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   描画列を描画中にエラーが発生しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorCanNotDrawList {
            get {
                return ResourceManager.GetString("ErrorCanNotDrawList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   EEPROMデータを記録したファイルが開けません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorCanNotOpenEepromDataFile {
            get {
                return ResourceManager.GetString("ErrorCanNotOpenEepromDataFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   直項モードを読み込めませんで代わりにDCモードを読み込んで終了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorCanNotOpenModeDataFile {
            get {
                return ResourceManager.GetString("ErrorCanNotOpenModeDataFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   結果データファイルにアクセスできませんでしたので取得できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorCanNotOpenResultFile {
            get {
                return ResourceManager.GetString("ErrorCanNotOpenResultFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ROMデータを記録したファイルが開けません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorCanNotOpenRomDataFile {
            get {
                return ResourceManager.GetString("ErrorCanNotOpenRomDataFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   指定されたシナリオファイルが存在しないか読み込めません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorCanNotOpenScenarioFile {
            get {
                return ResourceManager.GetString("ErrorCanNotOpenScenarioFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   テキストファイルを開けませんでした。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorCanNotOpenTerminalText {
            get {
                return ResourceManager.GetString("ErrorCanNotOpenTerminalText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   受信データエラー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorReceiveDataError {
            get {
                return ResourceManager.GetString("ErrorReceiveDataError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   受信データ不明 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorReceiveDataUnknown {
            get {
                return ResourceManager.GetString("ErrorReceiveDataUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   受信タイムアウト に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorReceiveTimeout {
            get {
                return ResourceManager.GetString("ErrorReceiveTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   送信データエラー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorTransmitDataError {
            get {
                return ResourceManager.GetString("ErrorTransmitDataError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   送信データ不明 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ErrorTransmitDataUnknown {
            get {
                return ResourceManager.GetString("ErrorTransmitDataUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COMポートの切断が完了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InformationComPortClose {
            get {
                return ResourceManager.GetString("InformationComPortClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   無効なポートが選択されました。COMポートが選択されたか確認してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string InformationInvalidPortSelection {
            get {
                return ResourceManager.GetString("InformationInvalidPortSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   算出範囲 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string lblCalculationRange {
            get {
                return ResourceManager.GetString("lblCalculationRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   算出結果
        /// </summary>
        internal static string lblCalculationResult {
            get {
                return ResourceManager.GetString("lblCalculationResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ※上限を超えています に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string listOver {
            get {
                return ResourceManager.GetString("listOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パラメータ１
        /// </summary>
        internal static string listTitle1 {
            get {
                return ResourceManager.GetString("listTitle1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パラメータ２
        /// </summary>
        internal static string listTitle2 {
            get {
                return ResourceManager.GetString("listTitle2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パラメータ３
        /// </summary>
        internal static string listTitle3 {
            get {
                return ResourceManager.GetString("listTitle3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パラメータ４
        /// </summary>
        internal static string listTitle4 {
            get {
                return ResourceManager.GetString("listTitle4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   回帰平均 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RegressionAverage {
            get {
                return ResourceManager.GetString("RegressionAverage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   回帰係数 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RegressionCoefficient {
            get {
                return ResourceManager.GetString("RegressionCoefficient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   回帰定数 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RegressionConstant {
            get {
                return ResourceManager.GetString("RegressionConstant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   湿度 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RegressionMoisture {
            get {
                return ResourceManager.GetString("RegressionMoisture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   回帰結果 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RegressionResult {
            get {
                return ResourceManager.GetString("RegressionResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   気温 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RegressionTemperature {
            get {
                return ResourceManager.GetString("RegressionTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   シナリオ『 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string RunningScenario {
            get {
                return ResourceManager.GetString("RunningScenario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ソフトウェアツール「SensorScenarioWriter」が見つかりませんでした。
        ///「SensorScenarioWriter」モードを有効にしたい場合は、再度インストールをしてインストール完了後にControlBoxを再起動してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ScenarioWriterNotInstall {
            get {
                return ResourceManager.GetString("ScenarioWriterNotInstall", resourceCulture);
            }
        }
        
        /// <summary>
        ///    に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ControlBoxはすでに実行中です。実行中のControlBoxを終了してから起動してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningAlreadyStarted {
            get {
                return ResourceManager.GetString("WarningAlreadyStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   校正データに計算不可能なデータが登録されているので実行できません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningCalibrationDataError {
            get {
                return ResourceManager.GetString("WarningCalibrationDataError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   校正データが異常なので算出できません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningCalibrationDataLess {
            get {
                return ResourceManager.GetString("WarningCalibrationDataLess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COMポートの切断に失敗しました。ソフトウェアを再起動したのちポートを再選択してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningCanNotOpenComPort {
            get {
                return ResourceManager.GetString("WarningCanNotOpenComPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   デバイスが見つかりませんでした。
        ///ペアリングされたことを確認してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningDeviceNotFound {
            get {
                return ResourceManager.GetString("WarningDeviceNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   検索中にデバイスからの応答がありませんでしたので、接続できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningDeviceSearchFail {
            get {
                return ResourceManager.GetString("WarningDeviceSearchFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   測定データが異常なので算出できません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningMeasurementDataError {
            get {
                return ResourceManager.GetString("WarningMeasurementDataError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ソフトウェアツール「SensorScenarioWriter」がなかったので実行できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningNoApplication {
            get {
                return ResourceManager.GetString("WarningNoApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行データがありませんので、実行できません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningNoMeasurementData {
            get {
                return ResourceManager.GetString("WarningNoMeasurementData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択範囲がないため算出できません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningNoSelectRange {
            get {
                return ResourceManager.GetString("WarningNoSelectRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読込んだデータが異常値が含まれていますのでデータを使用できません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningPasteAnomaly {
            get {
                return ResourceManager.GetString("WarningPasteAnomaly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   「下記の条件のとき、実行中のTerminalSoftwareが強制的に終了されます。
        ///①航空機が移動している
        ///②USB端子がパソコンに刺さっている
        ///「はい」を押して、実行を中止しますか。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string WarningRunningTermination {
            get {
                return ResourceManager.GetString("WarningRunningTermination", resourceCulture);
            }
        }
    }
}
