namespace Alveria.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラス。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Alveria.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべてについて、現在のスレッドの CurrentUICulture プロパティをオーバーライドします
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
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap BackTile {
            get {
                object obj = ResourceManager.GetObject("BackTile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Button {
            get {
                object obj = ResourceManager.GetObject("Button", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Category {
            get {
                object obj = ResourceManager.GetObject("Category", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CheckBox {
            get {
                object obj = ResourceManager.GetObject("CheckBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CheckedListBox {
            get {
                object obj = ResourceManager.GetObject("CheckedListBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ColorDialog {
            get {
                object obj = ResourceManager.GetObject("ColorDialog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ComboBox {
            get {
                object obj = ResourceManager.GetObject("ComboBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ContextMenuStrip {
            get {
                object obj = ResourceManager.GetObject("ContextMenuStrip", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Copy {
            get {
                object obj = ResourceManager.GetObject("Copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Cross {
            get {
                object obj = ResourceManager.GetObject("Cross", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap CrossArrow {
            get {
                object obj = ResourceManager.GetObject("CrossArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Cut {
            get {
                object obj = ResourceManager.GetObject("Cut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DateTimePicker {
            get {
                object obj = ResourceManager.GetObject("DateTimePicker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Delete {
            get {
                object obj = ResourceManager.GetObject("Delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DomainUpDown {
            get {
                object obj = ResourceManager.GetObject("DomainUpDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Dot {
            get {
                object obj = ResourceManager.GetObject("Dot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap DownArrow {
            get {
                object obj = ResourceManager.GetObject("DownArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FolderBrowserDialog {
            get {
                object obj = ResourceManager.GetObject("FolderBrowserDialog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FontDialog {
            get {
                object obj = ResourceManager.GetObject("FontDialog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Form {
            get {
                object obj = ResourceManager.GetObject("Form", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap GroupBox {
            get {
                object obj = ResourceManager.GetObject("GroupBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ImageList {
            get {
                object obj = ResourceManager.GetObject("ImageList", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Label {
            get {
                object obj = ResourceManager.GetObject("Label", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LeftArrow {
            get {
                object obj = ResourceManager.GetObject("LeftArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap LinkLabel {
            get {
                object obj = ResourceManager.GetObject("LinkLabel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ListBox {
            get {
                object obj = ResourceManager.GetObject("ListBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ListView {
            get {
                object obj = ResourceManager.GetObject("ListView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MainIcon {
            get {
                object obj = ResourceManager.GetObject("MainIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MainIcon_128_128 {
            get {
                object obj = ResourceManager.GetObject("MainIcon_128_128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MaskedTextBox {
            get {
                object obj = ResourceManager.GetObject("MaskedTextBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MenuStrip {
            get {
                object obj = ResourceManager.GetObject("MenuStrip", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MessageBox {
            get {
                object obj = ResourceManager.GetObject("MessageBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MonthCalendar {
            get {
                object obj = ResourceManager.GetObject("MonthCalendar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NewProject {
            get {
                object obj = ResourceManager.GetObject("NewProject", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NewWindow {
            get {
                object obj = ResourceManager.GetObject("NewWindow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NotifyIcon {
            get {
                object obj = ResourceManager.GetObject("NotifyIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap NumericUpDown {
            get {
                object obj = ResourceManager.GetObject("NumericUpDown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Open {
            get {
                object obj = ResourceManager.GetObject("Open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap OpenFileDialog {
            get {
                object obj = ResourceManager.GetObject("OpenFileDialog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Overwrite {
            get {
                object obj = ResourceManager.GetObject("Overwrite", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap PageSetupDialog {
            get {
                object obj = ResourceManager.GetObject("PageSetupDialog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Panel {
            get {
                object obj = ResourceManager.GetObject("Panel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Paste {
            get {
                object obj = ResourceManager.GetObject("Paste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap PictureBox {
            get {
                object obj = ResourceManager.GetObject("PictureBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Preview {
            get {
                object obj = ResourceManager.GetObject("Preview", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap PrintDialog {
            get {
                object obj = ResourceManager.GetObject("PrintDialog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ProgressBar {
            get {
                object obj = ResourceManager.GetObject("ProgressBar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap RadioButton {
            get {
                object obj = ResourceManager.GetObject("RadioButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap RedoArrow {
            get {
                object obj = ResourceManager.GetObject("RedoArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap RichTextBox {
            get {
                object obj = ResourceManager.GetObject("RichTextBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap RightArrow {
            get {
                object obj = ResourceManager.GetObject("RightArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap SaveFileDialog {
            get {
                object obj = ResourceManager.GetObject("SaveFileDialog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap StatusStrip {
            get {
                object obj = ResourceManager.GetObject("StatusStrip", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TabControl {
            get {
                object obj = ResourceManager.GetObject("TabControl", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TabOrder {
            get {
                object obj = ResourceManager.GetObject("TabOrder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TabPage {
            get {
                object obj = ResourceManager.GetObject("TabPage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TextBox {
            get {
                object obj = ResourceManager.GetObject("TextBox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolStrip {
            get {
                object obj = ResourceManager.GetObject("ToolStrip", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolStripDropDownButton {
            get {
                object obj = ResourceManager.GetObject("ToolStripDropDownButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolStripSeparator {
            get {
                object obj = ResourceManager.GetObject("ToolStripSeparator", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolStripSplitButton {
            get {
                object obj = ResourceManager.GetObject("ToolStripSplitButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap ToolTip {
            get {
                object obj = ResourceManager.GetObject("ToolTip", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TrackBar {
            get {
                object obj = ResourceManager.GetObject("TrackBar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap TreeView {
            get {
                object obj = ResourceManager.GetObject("TreeView", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap UndoArrow {
            get {
                object obj = ResourceManager.GetObject("UndoArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap UpArrow {
            get {
                object obj = ResourceManager.GetObject("UpArrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap の型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap WebBrowser {
            get {
                object obj = ResourceManager.GetObject("WebBrowser", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
