/*
 * Keeps the mail settings in public static fields that MailIniSettings fills from the INI file and
 * writes back, so Form4 and the tests read the same values without passing them around. Form1_Load
 * resolves the INI path and loads it, and Form1_FormClosing saves the fields to that same stored
 * path. Load therefore has to run before closing, or iniPath is still null when SaveSettings gets
 * it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using MailConfig;
namespace AutoMorningMail
{
    public partial class Form1 :Form
    {
        // 設定値(INIファイルと同じ内容を保持する)
        public static string TodayString;                       // 今日は何曜日
        public static AttachedType AttachedFile;                // 添付ファイルの種類
        public static int CameraNo;                             // カメラ番号
        public static string StrHost;                           // SMTPホスト名
        public static int NPort;                                // SMTPポート番号
        public static string StrUsrId;                          // ユーザーID
        public static string StrUsrPass;                        // ユーザーパスワード
        public static string StrUsrAddr;                        // ユーザーメールアドレス
        public static string StrToAddr;                         // 宛先メールアドレス
        public static string StrSubject;                        // 件名
        public static string StrSubjectKeep;                    // 件名保持
        public static string StrMessage;                        // 本文
        public static string StrMessageKeep;                    // 本文保持
        public static bool IsDayTime;                           // 時間帯
        /// <summary>
        /// UTF-8 is only the starting value; LoadSettings replaces it and sets UTF-8 again when the
        /// INI file is missing.
        /// </summary>
        public static Encoding MailEncoding = Encoding.UTF8;    // 文字コード

        // INIファイルのパス
        private string iniPath;

        public Form1()
        {
            InitializeComponent();
        }

        // [1]-1: Form1の初期化(設定値の読み込み)
        private void Form1_Load(object sender, EventArgs e)
        {
            // The path is kept in a field because Form1_FormClosing saves to this same path.
            iniPath = MailIniSettings.ResolveIniPath();
            // スタートアップフォルダからの起動は終了する
            if (iniPath == IniLiterals.A())
            {
                // An empty path ends the whole process with exit code 0 before any settings are
                // loaded.
                Environment.Exit(0);
            }
            MailIniSettings.LoadSettings(iniPath);
        }

        // [1]-2: メール作成画面を開く
        private void btnMail_Click(object sender, EventArgs e)
        {
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // disposes it after the dialog returns.
            using (Form4 form4 = new Form4())
            {
                // This blocks until Form4 closes, with Form1 as its owner.
                form4.ShowDialog(this);
            }
        }

        // [1]-3: 終了時に設定値を保持
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            MailIniSettings.SaveSettings(iniPath);
        }
    }
}
