/*
 * Moves the settings held in static Form1 fields to and from an INI file through the Win32
 * private-profile functions. ResolveIniPath builds the file path from the running assembly's
 * directory and name. That path is then passed to LoadSettings, which fills the Form1 fields, or
 * to SaveSettings, which writes them back under the same sections and keys. A missing key is
 * detected by asking for the default IniLiterals.bg() and comparing against it, and the field then
 * gets a fallback. The password is the one value stored encrypted, with DPAPI for the current
 * Windows user, and the two message texts are escaped on the way out and unescaped on the way in.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using AutoMorningMail;

namespace MailConfig
{
    /// <summary>
    /// Holds only static helpers and keeps no state of its own, so the loaded values live in
    /// Form1's static fields between LoadSettings and SaveSettings.
    /// </summary>
    class MailIniSettings
    {
        /// <summary>
        /// Declared without a CharSet, so strings are marshalled as ANSI. The call copies the
        /// value, or defaultValue when the key or section is absent, into returnedString, writing
        /// at most size characters including the terminator. Every caller here ignores the returned
        /// count and reads the buffer instead.
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        public static extern uint GetPrivateProfileString(string section,
                                                        string key,
                                                        string defaultValue,
                                                        [Out] StringBuilder returnedString,
                                                        uint size,
                                                        string fileName);
        /// <summary>
        /// Returns the key's value parsed as an integer, or defaultValue when the key is absent;
        /// the callers cast the uint result straight to int.
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        public static extern uint GetPrivateProfileInt(string section,
                                     string key,
                                     int defaultValue,
                                     string fileName);
        /// <summary>
        /// Creates the file, section or key as needed and replaces any existing value. A null value
        /// deletes the key, which LoadSettings later treats as missing.
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        public static extern uint WritePrivateProfileString(string section,
                                     string key,
                                     string value,
                                     string fileName);

        /// <summary>
        /// Builds the path from the executing assembly's location. For an assembly at
        /// C:\Apps\Mailer.exe, the directory is C:\Apps and the result is C:\Apps + IniLiterals.B()
        /// + Mailer + IniLiterals.bD(). When the directory equals IniLiterals.bd(), compared
        /// without regard to case, the method shows a message and returns IniLiterals.A() instead
        /// of a path.
        /// </summary>
        public static string ResolveIniPath()
        {
            // フルパス名
            string fullPath = Assembly.GetExecutingAssembly().Location;

            // 拡張子を除いたファイル名
            string fileName = Path.GetFileNameWithoutExtension(fullPath) + IniLiterals.bD();

            // このアプリケーションのディレクトリ名
            string directory = Path.GetDirectoryName(fullPath);

            // スタートアップディレクトリなら例外処理終了
            if (string.Compare(directory, IniLiterals.bd(), true) == 0)
            {
                // The message box is modal, so the method returns only after the user clicks OK.
                MessageBox.Show(IniLiterals.bE() + Environment.NewLine + IniLiterals.be(),IniLiterals.bF(), MessageBoxButtons.OK);
                return IniLiterals.A();
            }

            // パス名＋ファイル名
            return directory + IniLiterals.B() + fileName;
        }

        /// <summary>
        /// Reads each key in turn into Form1's static fields. For string keys, a returned value
        /// equal to the default IniLiterals.bg() means the key is absent, or holds exactly that
        /// text, and the field gets IniLiterals.A(). The integer keys fall back to fixed numbers
        /// instead. A missing file makes every read return its default, so the method still runs to
        /// the end.
        /// </summary>
        public static void LoadSettings(string iniPath)
        {
            // One buffer is reused for every string read, and each call overwrites its content, so
            // each field must be taken from buf before the next call.
            StringBuilder buf = new StringBuilder();
            // The capacity is passed as the size limit, so the API cuts any stored value to at
            // most 32767 characters plus the terminator. A long body is read whole.
            buf.Capacity = 32768;

            GetPrivateProfileString(IniLiterals.bf(),              // 設定値取得(今日は何曜日)
                             IniLiterals.bG(),
                             IniLiterals.bg(),
                             buf,
                             (uint)buf.Capacity,
                             iniPath);
            if (buf.ToString() == IniLiterals.bg())
            {
                Form1.TodayString = IniLiterals.A();
            }
            else
            {
                Form1.TodayString = buf.ToString();
            }

            GetPrivateProfileString(IniLiterals.bH(),              // 設定値取得(添付ファイルの種類)
                             IniLiterals.bh(),
                             IniLiterals.bg(),
                             buf,
                             (uint)buf.Capacity,
                             iniPath);
            // Both the default and IniLiterals.bI(), the text SaveSettings writes for None, select
            // None. Text that matches none of the three branches leaves Form1.AttachedFile at its
            // current value.
            if ((buf.ToString() == IniLiterals.bg()) || (buf.ToString() == IniLiterals.bI()))
            {
                Form1.AttachedFile = AttachedType.None;
            }
            else if (buf.ToString() == IniLiterals.bi())
            {
                Form1.AttachedFile = AttachedType.Camera;
            }
            else if (buf.ToString() == IniLiterals.bJ())
            {
                Form1.AttachedFile = AttachedType.Picture;
            }

            // An absent key yields camera 0. This key sits in section IniLiterals.bH(), next to
            // the attachment type.
            Form1.CameraNo =(int)GetPrivateProfileInt(IniLiterals.bH(),              // 設定値取得(カメラ番号)
                             IniLiterals.bj(),
                             0,
                             iniPath);

            // The SMTP server keys from here through the user address share section
            // IniLiterals.bK().
            GetPrivateProfileString(IniLiterals.bK(),              // 設定値取得(SMTPホスト名)
                             IniLiterals.bk(),
                             IniLiterals.bg(),
                             buf,
                             (uint)buf.Capacity,
                             iniPath);
            if (buf.ToString() == IniLiterals.bg())
            {
                Form1.StrHost = IniLiterals.A();
            }
            else
            {
                Form1.StrHost = buf.ToString();
            }
            
            // An absent key yields port 25, the standard SMTP port.
            Form1.NPort =(int)GetPrivateProfileInt(IniLiterals.bK(),              // 設定値取得(SMTPポート番号)
                             IniLiterals.bL(),
                             25,
                             iniPath);
            
            // The ID, password and address follow the same rule: the marker becomes
            // IniLiterals.A(), and anything else is kept verbatim (the password once decrypted).
            GetPrivateProfileString(IniLiterals.bK(),              // 設定値取得(ユーザーID)
                             IniLiterals.bl(),
                             IniLiterals.bg(),
                             buf,
                             (uint)buf.Capacity,
                             iniPath);
            if (buf.ToString() == IniLiterals.bg())
            {
                Form1.StrUsrId = IniLiterals.A();
            }
            else
            {
                Form1.StrUsrId = buf.ToString();
            }
            
            GetPrivateProfileString(IniLiterals.bK(),              // 設定値取得(ユーザーパスワード）
                             IniLiterals.bM(),
                             IniLiterals.bg(),
                             buf,
                             (uint)buf.Capacity,
                             iniPath);
            if (buf.ToString() == IniLiterals.bg())
            {
                Form1.StrUsrPass = IniLiterals.A();
            }
            else
            {
                // SaveSettingsでDPAPI(現在のユーザー)により暗号化したパスワードを復号する
                // 復号できない値(INIに手で書いた平文)はそのまま使う
                try
                {
                    // The INI text is Base64-decoded, DPAPI-decrypted for the current Windows
                    // account and read as UTF-8. These are the steps SaveSettings applies, in
                    // reverse order.
                    Form1.StrUsrPass = Encoding.UTF8.GetString(ProtectedData.Unprotect(
                        Convert.FromBase64String(buf.ToString()), null, DataProtectionScope.CurrentUser));
                }
                catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
                {
                    // Reached when the text is not Base64 (FormatException) or does not decrypt
                    // for this account (CryptographicException). One case is a value written by
                    // SaveSettings under another Windows user; its Base64 text is then used as the
                    // password.
                    Form1.StrUsrPass = buf.ToString();
                }
            }

            GetPrivateProfileString(IniLiterals.bK(),              // 設定値取得(ユーザーメールアドレス）
                             IniLiterals.bm(),
                             IniLiterals.bg(),
                             buf,
                             (uint)buf.Capacity,
                             iniPath);
            if (buf.ToString() == IniLiterals.bg())
            {
                Form1.StrUsrAddr = IniLiterals.A();
            }
            else
            {
                Form1.StrUsrAddr = buf.ToString();
            }
            
            // The keys from here to the end of the method are read from section IniLiterals.bN(),
            // not from the server section above.
            GetPrivateProfileString(IniLiterals.bN(),              // 設定値取得(宛先メールアドレス）
                             IniLiterals.bn(),
                             IniLiterals.bg(),
                             buf,
                             (uint)buf.Capacity,
                             iniPath);
            if (buf.ToString() == IniLiterals.bg())
            {
                Form1.StrToAddr = IniLiterals.A();
            }
            else
            {
                Form1.StrToAddr = buf.ToString();
            }

            GetPrivateProfileString(IniLiterals.bN(),              // 設定値取得(件名）
                             IniLiterals.bO(),
                             IniLiterals.bg(),
                             buf,
                             (uint)buf.Capacity,
                             iniPath);
            if (buf.ToString() == IniLiterals.bg())
            {
                Form1.StrSubject = IniLiterals.A();
            }
            else
            {
                Form1.StrSubject = buf.ToString();
            }
            
            GetPrivateProfileString(IniLiterals.bN(),              // 設定値取得(件名保持）
                             IniLiterals.bo(),
                             IniLiterals.bg(),
                             buf,
                             (uint)buf.Capacity,
                             iniPath);
            if (buf.ToString() == IniLiterals.bg())
            {
                Form1.StrSubjectKeep = IniLiterals.A();
            }
            else
            {
                Form1.StrSubjectKeep = buf.ToString();
            }
            
            GetPrivateProfileString(IniLiterals.bN(),              // 設定値取得(本文）
                             IniLiterals.bP(),
                             IniLiterals.bg(),
                             buf,
                             (uint)buf.Capacity,
                             iniPath);
            if (buf.ToString() == IniLiterals.bg())
            {
                Form1.StrMessage = IniLiterals.A();
            }
            else
            {
                // Each IniLiterals.bp() is turned back into IniLiterals.bQ(), undoing the escape
                // SaveSettings applies. A message that already contained bp() before saving
                // therefore comes back with bQ() in its place.
                Form1.StrMessage = buf.ToString().Replace(IniLiterals.bp(),IniLiterals.bQ());
            }
            
            GetPrivateProfileString(IniLiterals.bN(),              // 設定値取得(本文保持）
                             IniLiterals.bq(),
                             IniLiterals.bg(),
                             buf,
                             (uint)buf.Capacity,
                             iniPath);
            if (buf.ToString() == IniLiterals.bg())
            {
                Form1.StrMessageKeep = IniLiterals.A();
            }
            else
            {
                // The kept copy of the body is unescaped the same way as the body above.
                Form1.StrMessageKeep = buf.ToString().Replace(IniLiterals.bp(), IniLiterals.bQ());
            }
            
            GetPrivateProfileString(IniLiterals.bN(),              // 設定値取得(時間帯）
                             IniLiterals.bR(),
                             IniLiterals.bg(),
                             buf,
                             (uint)buf.Capacity,
                             iniPath);
            // Only the default or IniLiterals.br() gives false. Any other text gives true, not
            // just the IniLiterals.bU() that SaveSettings writes.
            if ((buf.ToString() == IniLiterals.bg()) || (buf.ToString() == IniLiterals.br()))
            {
                Form1.IsDayTime = false;
            }
            else
            {
                Form1.IsDayTime = true;
            }
            
            GetPrivateProfileString(IniLiterals.bN(),              // 設定値取得(文字コード）
                             IniLiterals.bS(),
                             IniLiterals.bg(),
                             buf,
                             (uint)buf.Capacity,
                             iniPath);
            // A missing key or IniLiterals.bs() selects UTF-8. The other three keys map to code
            // pages looked up by name. Unrecognised text leaves MailEncoding unchanged.
            if ((buf.ToString() == IniLiterals.bg()) || (buf.ToString() == IniLiterals.bs()))
            {
                Form1.MailEncoding = Encoding.UTF8;
            }
            else if (buf.ToString() == IniLiterals.ak())
            {
                // GetEncoding throws when the runtime does not know the name, and the fields read
                // earlier in this method stay set.
                Form1.MailEncoding = Encoding.GetEncoding(IniLiterals.O());
            }
            else if (buf.ToString() == IniLiterals.bT())
            {
                Form1.MailEncoding = Encoding.GetEncoding(IniLiterals.o());
            }
            else if (buf.ToString() == IniLiterals.bt())
            {
                Form1.MailEncoding = Encoding.GetEncoding(IniLiterals.P());
            }
        }
        
        /// <summary>
        /// Writes each field that LoadSettings fills back under the same section and key, turning
        /// the enum, bool and Encoding values into the texts LoadSettings recognises. Each
        /// WritePrivateProfileString call updates the file on its own, so an exception part way
        /// through leaves the earlier keys written. Form1.StrUsrPass, StrMessage and StrMessageKeep
        /// must not be null, because they are encoded or have Replace called on them.
        /// </summary>
        public static void SaveSettings(string iniPath)
        {
            WritePrivateProfileString(IniLiterals.bf(),              // 設定値保持(今日は何曜日)
                             IniLiterals.bG(),
                             Form1.TodayString,
                             iniPath);
 
            // Each branch writes the text LoadSettings maps back to the same AttachedType. Any
            // other AttachedType value writes nothing, and the file keeps its previous entry.
            if (Form1.AttachedFile == AttachedType.Camera)
            {
                WritePrivateProfileString(IniLiterals.bH(),
                             IniLiterals.bh(),
                             IniLiterals.bi(),
                             iniPath);
            }
            else if (Form1.AttachedFile == AttachedType.Picture)
            {
                WritePrivateProfileString(IniLiterals.bH(),
                             IniLiterals.bh(), 
                             IniLiterals.bJ(),
                             iniPath); 
            }
            else if (Form1.AttachedFile == AttachedType.None)
            {
                WritePrivateProfileString(IniLiterals.bH(),
                             IniLiterals.bh(),
                             IniLiterals.bI(),
                             iniPath);
            }
     
            // Numbers are stored as decimal text, which GetPrivateProfileInt parses back when
            // loading.
            WritePrivateProfileString(IniLiterals.bH(),              // 設定値保持(カメラ番号)
                             IniLiterals.bj(),
                             Form1.CameraNo.ToString(),
                             iniPath);

            // A null Form1 string passed as the value deletes the key. LoadSettings then reads it
            // as absent and maps it to IniLiterals.A().
            WritePrivateProfileString(IniLiterals.bK(),              // 設定値保持(SMTPホスト名)
                             IniLiterals.bk(),
                             Form1.StrHost,
                             iniPath);

            WritePrivateProfileString(IniLiterals.bK(),              // 設定値保持(SMTPポート番号)
                             IniLiterals.bL(),
                             Form1.NPort.ToString(),
                             iniPath);

            WritePrivateProfileString(IniLiterals.bK(),              // 設定値保持(ユーザーID)
                             IniLiterals.bl(),
                             Form1.StrUsrId,
                             iniPath);

            // パスワードは平文で残さず、DPAPI(現在のユーザー)で暗号化してBase64で書く
            WritePrivateProfileString(IniLiterals.bK(),              // 設定値保持(ユーザーパスワード）
                             IniLiterals.bM(),
                             Convert.ToBase64String(ProtectedData.Protect(
                                 Encoding.UTF8.GetBytes(Form1.StrUsrPass), null, DataProtectionScope.CurrentUser)),
                             iniPath);

            WritePrivateProfileString(IniLiterals.bK(),              // 設定値保持(ユーザーメールアドレス）
                             IniLiterals.bm(),
                             Form1.StrUsrAddr,
                             iniPath);

            WritePrivateProfileString(IniLiterals.bN(),              // 設定値保持(宛先メールアドレス）
                             IniLiterals.bn(),
                             Form1.StrToAddr,
                             iniPath);
            
            WritePrivateProfileString(IniLiterals.bN(),              // 設定値保持(件名）
                             IniLiterals.bO(),
                             Form1.StrSubject,
                             iniPath);

            WritePrivateProfileString(IniLiterals.bN(),              // 設定値保持(件名保持）
                             IniLiterals.bo(),
                             Form1.StrSubjectKeep,
                             iniPath);
            
            // Each IniLiterals.bQ() becomes IniLiterals.bp() before writing, and LoadSettings
            // reverses the replacement after reading.
            string escaped 
                = Form1.StrMessage.Replace(IniLiterals.bQ(), IniLiterals.bp());
            WritePrivateProfileString(IniLiterals.bN(),              // 設定値保持(本文）
                             IniLiterals.bP(),
                             escaped,
                             iniPath);

            // The kept copy of the body gets the same escape, reusing the local variable.
            escaped 
                = Form1.StrMessageKeep.Replace(IniLiterals.bQ(), IniLiterals.bp());
            WritePrivateProfileString(IniLiterals.bN(),              // 設定値保持(本文保持)
                             IniLiterals.bq(),
                             escaped,
                             iniPath);

            // True is written as IniLiterals.bU() and false as br(). LoadSettings reads br() as
            // false and any other text as true, so both values round-trip.
            if (Form1.IsDayTime)
            {
                WritePrivateProfileString(IniLiterals.bN(),              // 設定値保持(時間帯）
                                 IniLiterals.bR(),
                                 IniLiterals.bU(),
                                 iniPath);
            }
            else
            {
                WritePrivateProfileString(IniLiterals.bN(),              // 設定値保持(時間帯）
                                 IniLiterals.bR(),
                                 IniLiterals.br(),
                                 iniPath);
            }

            // The four branches mirror those in LoadSettings. Encoding defines no == operator, so
            // these compare references against Encoding.UTF8 and the instances GetEncoding
            // returns. When no branch matches, nothing is written and the file keeps its previous
            // entry.
            if (Form1.MailEncoding == Encoding.UTF8)
            {
                WritePrivateProfileString(IniLiterals.bN(),              // 設定値保持(文字コード）
                                 IniLiterals.bS(),
                                 IniLiterals.bs(),
                                 iniPath);
            }
            else if (Form1.MailEncoding == Encoding.GetEncoding(IniLiterals.O()))
            {
                WritePrivateProfileString(IniLiterals.bN(),              // 設定値保持(文字コード）
                                 IniLiterals.bS(),
                                 IniLiterals.ak(),
                                 iniPath);
            }
            else if (Form1.MailEncoding == Encoding.GetEncoding(IniLiterals.o()))
            {
                WritePrivateProfileString(IniLiterals.bN(),              // 設定値保持(文字コード）
                                 IniLiterals.bS(),
                                 IniLiterals.bT(),
                                 iniPath);
            }
            else if (Form1.MailEncoding == Encoding.GetEncoding(IniLiterals.P()))
            {
                WritePrivateProfileString(IniLiterals.bN(),              // 設定値保持(文字コード）
                                 IniLiterals.bS(),
                                 IniLiterals.bt(),
                                 iniPath);
            }
        }
    }
}
