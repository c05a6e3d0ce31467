/*
 * Holds every string the forms, messages and INI code use, as constants and as small static
 * methods. The designer and Form4 take the constants for control names and text. The settings code
 * and the tests use the methods for section and key names, for marker values, and for charset
 * names. Form1 compares the resolved INI path with A() to decide whether to exit. The tests
 * compare sent mail and exception messages against these same members, so changing a value here
 * changes what they expect.
 */
using System;
using System.IO;

namespace AutoMorningMail {
    /// <summary>
    /// 画面・メッセージ・INIの文字列をまとめたクラス
    /// 各メンバーは自身の名前をトークンとして返す。コードの使い方が値を決めるもの
    /// (空文字、区切り文字、拡張子、フォルダ、改行、文字コード名、日付書式)だけが実際の値を持つ。
    /// INIのセクション名・キー名は大文字小文字を区別しないため、大文字小文字だけが違う名前
    /// (bL/bl、bM/bm、bO/bo)のトークンは末尾を変えて区別する。
    /// </summary>
    public static class IniLiterals {
        // 未入力(空文字)
        public const string NoEntry = "";
        // 日付書式
        public const string Mail_Date = "yyyy/MM/dd";

        // Form1
        public const string Form1_Title = nameof(Form1_Title);
        /// <summary>
        /// Form1's designer assigns the Name_* constants to Control.Name for the form and its
        /// button.
        /// </summary>
        public const string Name_Form1 = nameof(Name_Form1);
        public const string Btn_Mail = nameof(Btn_Mail);
        public const string Name_btnMail = nameof(Name_btnMail);

        // Form4
        public const string Form4_Title = nameof(Form4_Title);
        /// <summary>
        /// Form1's designer passes this as the font family name for both the form and its button.
        /// </summary>
        public const string Font_Default = nameof(Font_Default);
        public const string Font_Input = nameof(Font_Input);
        public const string Btn_Cancel = nameof(Btn_Cancel);
        public const string Btn_Send = nameof(Btn_Send);
        public const string Chk_Cc = nameof(Chk_Cc);
        public const string Chk_Cond1 = nameof(Chk_Cond1);
        public const string Chk_Cond2 = nameof(Chk_Cond2);
        public const string Chk_Cond3 = nameof(Chk_Cond3);
        public const string Chk_Cond4 = nameof(Chk_Cond4);
        public const string Grp_Conditions = nameof(Grp_Conditions);
        public const string Lbl_Body = nameof(Lbl_Body);
        public const string Lbl_Memo = nameof(Lbl_Memo);
        public const string Lbl_Subject = nameof(Lbl_Subject);
        public const string Lbl_To = nameof(Lbl_To);
        public const string Txt_Body = nameof(Txt_Body);
        public const string Txt_Subject = nameof(Txt_Subject);
        /// <summary>
        /// In copy mode the tests pass this as the subject suffix and expect the sent subject to be
        /// the typed subject with this appended.
        /// </summary>
        public const string Subject_CcSuffix = nameof(Subject_CcSuffix);
        public const string Name_Form4 = nameof(Name_Form4);
        public const string Name_btnCancel = nameof(Name_btnCancel);
        public const string Name_SendButton = nameof(Name_SendButton);
        public const string Name_chkCc = nameof(Name_chkCc);
        public const string Name_Cond1 = nameof(Name_Cond1);
        public const string Name_Cond2 = nameof(Name_Cond2);
        public const string Name_Cond3 = nameof(Name_Cond3);
        public const string Name_Cond4 = nameof(Name_Cond4);
        public const string Name_groupBox1 = nameof(Name_groupBox1);
        public const string Name_label1 = nameof(Name_label1);
        public const string Name_label2 = nameof(Name_label2);
        public const string Name_label3 = nameof(Name_label3);
        public const string Name_label4 = nameof(Name_label4);
        public const string Name_linkLabel1 = nameof(Name_linkLabel1);
        public const string Name_txtMailBody = nameof(Name_txtMailBody);
        public const string Name_txtMailSubject = nameof(Name_txtMailSubject);
        public const string Name_txtMemo = nameof(Name_txtMemo);

        // メッセージ
        public const string Msg_Sended = nameof(Msg_Sended);
        /// <summary>
        /// The tests expect a send to a port with no server to throw a message that begins with
        /// this token followed by Environment.NewLine. Msg_AuthenticationFailure plays the same
        /// role for a rejected password.
        /// </summary>
        public const string Msg_ConnectFailure = nameof(Msg_ConnectFailure);
        public const string Msg_ConnectDetail = nameof(Msg_ConnectDetail);
        public const string Msg_AuthenticationFailure = nameof(Msg_AuthenticationFailure);
        public const string Msg_AuthenticationDetail = nameof(Msg_AuthenticationDetail);
        public const string Msg_Invalid_Parameter = nameof(Msg_Invalid_Parameter);
        public const string Msg_InvalidParameterDetail = nameof(Msg_InvalidParameterDetail);

        // 空文字
        public static string A() { return NoEntry; }
        // フォルダの区切り文字
        public static string B() { return Path.DirectorySeparatorChar.ToString(); }
        // INIファイルの拡張子
        public static string bD() { return "." + nameof(bD); }
        // スタートアップフォルダ
        public static string bd() { return Environment.GetFolderPath(Environment.SpecialFolder.Startup); }
        // スタートアップフォルダからの起動メッセージ
        public static string bE() { return nameof(bE); }
        public static string be() { return nameof(be); }
        public static string bF() { return nameof(bF); }

        // セクション名
        public static string bf() { return nameof(bf); }
        public static string bH() { return nameof(bH); }
        public static string bK() { return nameof(bK); }
        public static string bN() { return nameof(bN); }

        // キー名
        public static string bG() { return nameof(bG); }
        public static string bh() { return nameof(bh); }
        public static string bj() { return nameof(bj); }
        public static string bk() { return nameof(bk); }
        public static string bL() { return nameof(bL); }
        /// <summary>
        /// bL gives "bL" and bl gives "bl_". The two names therefore stay different even when
        /// compared without case.
        /// </summary>
        public static string bl() { return nameof(bl) + "_"; }
        /// <summary>
        /// Form1Tests write a plain-text value under key bM in section bK and expect LoadSettings
        /// to return it as StrUsrPass.
        /// </summary>
        public static string bM() { return nameof(bM); }
        public static string bm() { return nameof(bm) + "_"; }
        public static string bn() { return nameof(bn); }
        public static string bO() { return nameof(bO); }
        public static string bo() { return nameof(bo) + "_"; }
        public static string bP() { return nameof(bP); }
        public static string bq() { return nameof(bq); }
        public static string bR() { return nameof(bR); }
        public static string bS() { return nameof(bS); }

        // 未設定の目印
        public static string bg() { return nameof(bg); }
        // 添付ファイルの種類(なし、カメラ、ピクチャ)
        public static string bI() { return nameof(bI); }
        public static string bi() { return nameof(bi); }
        public static string bJ() { return nameof(bJ); }
        // 改行とINIでのエスケープ
        public static string bQ() { return Environment.NewLine; }
        /// <summary>
        /// bQ is Environment.NewLine, which is "\r\n" on Windows. The tests put it inside message
        /// bodies to check that multi-line text survives a save and load.
        /// </summary>
        public static string bp() { return nameof(bp); }
        // 時間帯(昼、昼以外)
        public static string bU() { return nameof(bU); }
        public static string br() { return nameof(br); }
        // 文字コードの設定値
        public static string bs() { return nameof(bs); }
        public static string ak() { return nameof(ak); }
        public static string bT() { return nameof(bT); }
        public static string bt() { return nameof(bt); }
        // 文字コード名
        public static string O() { return "shift_jis"; }
        /// <summary>
        /// The tests pass these names to Encoding.GetEncoding. They expect Form4's mail to carry
        /// O() as its charset when MailEncoding is that encoding.
        /// </summary>
        public static string o() { return "euc-jp"; }
        public static string P() { return "iso-2022-jp"; }
    }
}
