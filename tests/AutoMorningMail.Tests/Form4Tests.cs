using System;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MimeKit;
using Xunit;

namespace AutoMorningMail.Tests
{
    // Form4からのメール送信: 宛先はSMTPスタンドイン(SMTP_PORT、ユーザーとパスワードはSMTP_USER、SMTP_PASS)
    public class Form4Tests
    {
        /// <summary>
        /// The settings are set before the form is created, since the shown form reads them, for
        /// example the To address in linkLabel1. Emptying the mailbox makes later Single and Empty
        /// checks count only this form's sends.
        /// </summary>
        private static Form4 Open(string id, string pass, int port)
        {
            Form1.StrHost = "127.0.0.1";
            Form1.NPort = port;
            Form1.StrUsrId = id;
            Form1.StrUsrPass = pass;
            Form1.StrUsrAddr = "taro@example.org";
            Form1.StrToAddr = "boss@example.org";
            Form1.MailEncoding = Encoding.GetEncoding(IniLiterals.O());
            Mailbox.Take("SMTP");
            var form = new Form4();
            form.Show();
            return form;
        }

        private static T Control<T>(Form4 form, string name)
        {
            // Fields are looked up by name. A renamed field makes GetField return null, and this
            // line then throws.
            return (T)typeof(Form4).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // 送信ボタンと同じく SendMail(Form1.MailEncoding, 件名の後ろ) を呼ぶ
        private static void Send(Form4 form, string subjectSuffix)
        {
            // Showing a form installs the WinForms synchronization context. Clearing it keeps
            // SendMail's awaits from posting back to a thread that GetResult is blocking, which
            // would deadlock.
            SynchronizationContext.SetSynchronizationContext(null);
            var task = (Task)typeof(Form4).GetMethod("SendMail", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { Form1.MailEncoding, subjectSuffix });
            // GetResult rethrows SendMail's own exception rather than wrapping it, so the tests
            // can read its Message directly.
            task.GetAwaiter().GetResult();
        }

        [Fact]
        public void SendsTheReportWithTheTickedConditionsAndMemo()
        {
            // The test expects delivery to succeed with an empty account name and password.
            var form = Open(IniLiterals.NoEntry, IniLiterals.NoEntry, Mailbox.Port("SMTP"));
            Assert.Equal(Form1.StrToAddr, Control<Label>(form, "linkLabel1").Text);
            Control<TextBox>(form, "txtMailSubject").Text = "朝の報告";
            Control<TextBox>(form, "txtMailBody").Text = "おはようございます";
            Control<CheckBox>(form, "Cond2").Checked = true;
            Control<CheckBox>(form, "Cond4").Checked = true;
            Control<TextBox>(form, "txtMemo").Text = "本日は在宅です";
            Send(form, IniLiterals.NoEntry);
            form.Close();

            MimeMessage mail = Assert.Single(Mailbox.Take("SMTP"));
            Assert.Equal("boss@example.org", Assert.Single(mail.To.Mailboxes).Address);
            Assert.Equal("taro@example.org", Assert.Single(mail.From.Mailboxes).Address);
            Assert.Equal("朝の報告", mail.Subject);
            var body = (TextPart)mail.Body;
            Assert.Equal(IniLiterals.O(), body.ContentType.Charset, ignoreCase: true);
            // The expected body is the date line, a blank line, the body text, the text of each
            // ticked condition in order, and the memo. Unticked Cond1 and Cond3 leave no line.
            string expected = DateTime.Now.ToString(IniLiterals.Mail_Date) + "\n\nおはようございます\n"
                + IniLiterals.Chk_Cond2 + "\n" + IniLiterals.Chk_Cond4 + "\n本日は在宅です";
            // CRLF is normalised to LF and trailing newlines are dropped before comparing.
            Assert.Equal(expected, body.Text.Replace("\r\n", "\n").TrimEnd('\n'));
        }

        [Fact]
        public void CopyModeShowsAndSendsToTheUsersOwnAddress()
        {
            var form = Open(IniLiterals.NoEntry, IniLiterals.NoEntry, Mailbox.Port("SMTP"));
            Control<CheckBox>(form, "chkCc").Checked = true;
            // Ticking chkCc switches the shown address to the user's own address, and unticking it
            // switches back.
            Assert.Equal(Form1.StrUsrAddr, Control<Label>(form, "linkLabel1").Text);
            Control<TextBox>(form, "txtMailSubject").Text = "朝の報告";
            Send(form, IniLiterals.Subject_CcSuffix);
            Control<CheckBox>(form, "chkCc").Checked = false;
            Assert.Equal(Form1.StrToAddr, Control<Label>(form, "linkLabel1").Text);
            form.Close();

            MimeMessage mail = Assert.Single(Mailbox.Take("SMTP"));
            // In copy mode the mail goes only to the user's address, not to StrToAddr.
            Assert.Equal("taro@example.org", Assert.Single(mail.To.Mailboxes).Address);
            Assert.Equal("朝の報告" + IniLiterals.Subject_CcSuffix, mail.Subject);
        }

        [Fact]
        public void AuthenticatesWithTheRightPairAndStopsAtAWrongPassword()
        {
            string user = Environment.GetEnvironmentVariable("SMTP_USER");
            var form = Open(user, Environment.GetEnvironmentVariable("SMTP_PASS"), Mailbox.Port("SMTP"));
            Send(form, IniLiterals.NoEntry);
            form.Close();
            Assert.Single(Mailbox.Take("SMTP"));

            form = Open(user, "wrong", Mailbox.Port("SMTP"));
            var ex = Assert.ThrowsAny<Exception>(() => Send(form, IniLiterals.NoEntry));
            form.Close();
            // A wrong password must fail at login with this message prefix and deliver nothing.
            Assert.StartsWith(IniLiterals.Msg_AuthenticationFailure + Environment.NewLine, ex.Message);
            Assert.Empty(Mailbox.Take("SMTP"));
        }

        [Fact]
        public void APortWithNoServerFailsAtTheConnectStage()
        {
            // ポート1では何も待ち受けていない
            var form = Open(IniLiterals.NoEntry, IniLiterals.NoEntry, 1);
            var ex = Assert.ThrowsAny<Exception>(() => Send(form, IniLiterals.NoEntry));
            form.Close();
            // A refused connection must fail with the connect message rather than the
            // authentication one.
            Assert.StartsWith(IniLiterals.Msg_ConnectFailure + Environment.NewLine, ex.Message);
        }
    }
}
