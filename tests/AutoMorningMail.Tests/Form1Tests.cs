/*
 * Round-trips Form1's static settings through MailIniSettings and the INI file beside the exe. The
 * first test drives the real Form1 Load and FormClosing handlers. The other tests call
 * LoadSettings and SaveSettings directly. Every test deletes or writes the file before relying on
 * it, and each one sets fields to values different from the expected ones so that an assertion can
 * only pass if loading set them.
 */
using System;
using System.IO;
using System.Text;
using MailConfig;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoMorningMail.Tests
{
    // 起動と設定値の保持: INIはexeの隣にある
    public class Form1Tests
    {
        /// <summary>
        /// This is the same path Form1_Load resolves. If it were empty, Form1_Load would call
        /// Environment.Exit and end the test run.
        /// </summary>
        private static readonly string IniPath = MailIniSettings.ResolveIniPath();

        [Fact]
        public void StartLoadsTheIniAndClosingWritesEverySettingBack()
        {
            // Assert.Same later shows that loading maps the saved name back to this same Encoding
            // instance.
            Encoding sjis = Encoding.GetEncoding(IniLiterals.O());
            // 255文字を超える本文も切り詰めずに読み戻す
            string message = "一行目" + IniLiterals.bQ() + new string('二', 300) + "末尾";
            Form1.TodayString = "水曜日";
            Form1.AttachedFile = AttachedType.Picture;
            Form1.CameraNo = 2;
            Form1.StrHost = "mail.example.org";
            Form1.NPort = 587;
            Form1.StrUsrId = "taro";
            Form1.StrUsrPass = "secret";
            Form1.StrUsrAddr = "taro@example.org";
            Form1.StrToAddr = "boss@example.org";
            Form1.StrSubject = "朝の報告";
            Form1.StrSubjectKeep = "保持した件名";
            Form1.StrMessage = message;
            Form1.StrMessageKeep = "保持" + IniLiterals.bQ() + "本文";
            Form1.IsDayTime = true;
            Form1.MailEncoding = sjis;
            MailIniSettings.SaveSettings(IniPath);
            // パスワードは平文でINIに残らない
            Assert.DoesNotContain("secret", File.ReadAllText(IniPath));

            // Form1の表示(Load)で読み込まれる
            Form1.StrHost = Form1.StrMessage = null;
            Form1.AttachedFile = AttachedType.None;
            Form1.MailEncoding = Encoding.UTF8;
            Form1.IsDayTime = false;
            var form = new Form1();
            // Show raises Load, which runs LoadSettings and overwrites the nulls set just above.
            form.Show();
            Assert.Equal("mail.example.org", Form1.StrHost);
            Assert.Equal(message, Form1.StrMessage);
            Assert.Equal(AttachedType.Picture, Form1.AttachedFile);
            Assert.Same(sjis, Form1.MailEncoding);
            Assert.True(Form1.IsDayTime);

            // 閉じるとINIに書き戻される
            File.Delete(IniPath);
            // Close raises FormClosing, whose SaveSettings recreates the deleted file. That proves
            // closing writes the settings.
            form.Close();
            // Every field is cleared to a value different from the saved one, so each assertion
            // below proves that LoadSettings set it.
            Form1.TodayString = Form1.StrHost = Form1.StrUsrId = Form1.StrUsrPass = Form1.StrUsrAddr = null;
            Form1.StrToAddr = Form1.StrSubject = Form1.StrSubjectKeep = Form1.StrMessage = Form1.StrMessageKeep = null;
            Form1.CameraNo = Form1.NPort = 0;
            Form1.AttachedFile = AttachedType.None;
            Form1.MailEncoding = Encoding.UTF8;
            Form1.IsDayTime = false;
            MailIniSettings.LoadSettings(IniPath);
            Assert.Equal("水曜日", Form1.TodayString);
            Assert.Equal(AttachedType.Picture, Form1.AttachedFile);
            Assert.Equal(2, Form1.CameraNo);
            Assert.Equal("mail.example.org", Form1.StrHost);
            Assert.Equal(587, Form1.NPort);
            Assert.Equal("taro", Form1.StrUsrId);
            // The password comes back as entered even though the file does not hold it in plain
            // text.
            Assert.Equal("secret", Form1.StrUsrPass);
            Assert.Equal("taro@example.org", Form1.StrUsrAddr);
            Assert.Equal("boss@example.org", Form1.StrToAddr);
            Assert.Equal("朝の報告", Form1.StrSubject);
            Assert.Equal("保持した件名", Form1.StrSubjectKeep);
            Assert.Equal(message, Form1.StrMessage);
            Assert.Equal("保持" + IniLiterals.bQ() + "本文", Form1.StrMessageKeep);
            Assert.True(Form1.IsDayTime);
            Assert.Same(sjis, Form1.MailEncoding);

            // INIに手で書いた平文のパスワードはそのまま読む
            MailIniSettings.WritePrivateProfileString(IniLiterals.bK(), IniLiterals.bM(), "手で書いた", IniPath);
            // A value that was never encoded is also accepted as the password.
            MailIniSettings.LoadSettings(IniPath);
            Assert.Equal("手で書いた", Form1.StrUsrPass);
        }

        [Fact]
        public void EachAttachmentTypeAndEncodingComesBack()
        {
            var cases = new[]
            {
                Tuple.Create(AttachedType.None, Encoding.UTF8),
                Tuple.Create(AttachedType.Camera, Encoding.GetEncoding(IniLiterals.o())),
                Tuple.Create(AttachedType.Picture, Encoding.GetEncoding(IniLiterals.P())),
            };
            // Deleting and then loading starts the loop from the default settings.
            File.Delete(IniPath);
            MailIniSettings.LoadSettings(IniPath);
            foreach (var c in cases)
            {
                Form1.AttachedFile = c.Item1;
                Form1.MailEncoding = c.Item2;
                Form1.IsDayTime = false;
                MailIniSettings.SaveSettings(IniPath);
                // Each field is switched to a value unlike the saved case, for example Picture
                // becomes None and anything else becomes Picture, so a leftover value cannot pass
                // the assertions.
                Form1.AttachedFile = AttachedType.Picture == c.Item1 ? AttachedType.None : AttachedType.Picture;
                Form1.MailEncoding = Encoding.GetEncoding(IniLiterals.O());
                Form1.IsDayTime = true;
                MailIniSettings.LoadSettings(IniPath);
                Assert.Equal(c.Item1, Form1.AttachedFile);
                Assert.Same(c.Item2, Form1.MailEncoding);
                // The saved value false must come back after the field was set to true.
                Assert.False(Form1.IsDayTime);
            }
        }

        [Fact]
        public void MissingIniGivesTheDefaults()
        {
            File.Delete(IniPath);
            // Non-default values are set first, so each assertion shows that the missing file
            // reset the field: port 25, camera 0, UTF-8, None, empty strings, false.
            Form1.NPort = Form1.CameraNo = 9;
            Form1.StrHost = Form1.StrUsrId = Form1.StrToAddr = Form1.StrMessage = "x";
            Form1.AttachedFile = AttachedType.Camera;
            Form1.MailEncoding = Encoding.GetEncoding(IniLiterals.o());
            Form1.IsDayTime = true;
            MailIniSettings.LoadSettings(IniPath);
            Assert.Equal(25, Form1.NPort);
            Assert.Equal(0, Form1.CameraNo);
            Assert.Same(Encoding.UTF8, Form1.MailEncoding);
            Assert.Equal(AttachedType.None, Form1.AttachedFile);
            Assert.Equal(IniLiterals.A(), Form1.StrHost);
            Assert.Equal(IniLiterals.A(), Form1.StrUsrId);
            Assert.Equal(IniLiterals.A(), Form1.StrToAddr);
            Assert.Equal(IniLiterals.A(), Form1.StrMessage);
            Assert.False(Form1.IsDayTime);
        }
    }
}
