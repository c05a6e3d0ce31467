/*
 * Builds and sends one plain-text mail over SMTP with MailKit, using addresses, host, port,
 * credentials and encoding read from static members of Form1. Form4_Load shows the recipient, and
 * chkCc switches both the shown and the actual recipient to the From address and adds a subject
 * suffix. SendButton_Click awaits SendMail, which builds the message, then connects, optionally
 * authenticates, sends and disconnects. A failing stage disposes the message and throws a
 * stage-specific message that the click handler shows, leaving the form open; on success a
 * confirmation is shown and the form closes.
 */
using System;
using System.Windows.Forms;
using MimeKit;
using MimeKit.Text;
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;
namespace AutoMorningMail
{
    public partial class Form4 :Form
    {
        public Form4()
        {
            InitializeComponent();
        }

        // [1]-7: Form4の初期化
        private void Form4_Load(object sender, EventArgs e)
        {
            // Matches the recipient SendMail picks while chkCc is unchecked; chkCc_CheckedChanged
            // keeps it in step afterwards.
            this.linkLabel1.Text = Form1.StrToAddr;
            // Puts the caret at the start of the body field so typing begins there.
            txtMailBody.SelectionStart = 0;
            txtMailBody.Focus();
        }

        // [1]-9: キャンセル
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // [1]-8: 送信
        private async void SendButton_Click(object sender, EventArgs e)
        {
            string subjectSuffix;
            // Only the subject suffix is chosen here; SendMail reads the same checkbox again to
            // choose the recipient.
            if (this.chkCc.Checked == true)
            {
                subjectSuffix = IniLiterals.Subject_CcSuffix;
            }
            else
            {
                subjectSuffix = IniLiterals.NoEntry;
            }

            try
            {
                await SendMail(Form1.MailEncoding, subjectSuffix);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, IniLiterals.Btn_Send, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning before Close keeps the typed subject, body and conditions so the user
                // can correct the settings and press Send again.
                return; // 送信が中断した場合、終了しない
            }
            MessageBox.Show(IniLiterals.Msg_Sended, IniLiterals.Form4_Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }

        // [1]-8-1: 送信メール編集
        private async System.Threading.Tasks.Task SendMail(System.Text.Encoding encoding, string subjectSuffix)
        {
            var mail = new MimeMessage();
            mail.From.Add(new MailboxAddress(IniLiterals.NoEntry, Form1.StrUsrAddr));
            string addr;
            if (this.chkCc.Checked == true)
            {
                addr = Form1.StrUsrAddr;
            }
            else
            {
                addr = Form1.StrToAddr;
            }
            // Same choice as the displayed label: the From address when chkCc is checked,
            // otherwise Form1.StrToAddr.
            mail.To.Add(new MailboxAddress(encoding, IniLiterals.NoEntry, addr));
            mail.Subject = txtMailSubject.Text + subjectSuffix;

            // Body order is the date line, a blank line, the body text, each checked condition
            // label in order Cond1 to Cond4, then the memo. With Cond2 and Cond4 checked, the
            // lines are date, blank, body, Cond2 label, Cond4 label, and then the memo.
            string txtbody = DateTime.Now.ToString(IniLiterals.Mail_Date) + Environment.NewLine;
            txtbody = txtbody + Environment.NewLine + txtMailBody.Text;
            if (Cond1.Checked == true)
            {
                txtbody = txtbody + Environment.NewLine + Cond1.Text;
            }
            if (Cond2.Checked == true)
            {
                txtbody = txtbody + Environment.NewLine + Cond2.Text;
            }
            if (Cond3.Checked == true)
            {
                txtbody = txtbody + Environment.NewLine + Cond3.Text;
            }
            if (Cond4.Checked == true)
            {
                txtbody = txtbody + Environment.NewLine + Cond4.Text;
            }
            // The memo is appended only when its text differs from IniLiterals.NoEntry.
            if (txtMemo.Text != IniLiterals.NoEntry)
            {
                txtbody = txtbody + Environment.NewLine + txtMemo.Text;
            }

            TextPart bodyPart = new TextPart(TextFormat.Text);
            bodyPart.SetText(encoding, txtbody);
            mail.Body = bodyPart;

            var client = new SmtpClient();
            // The outer finally disposes the client on every path, including the rethrows from the
            // inner catches.
            try
            {
                try
                {
                    await client.ConnectAsync(Form1.StrHost, Form1.NPort, SecureSocketOptions.Auto);
                }
                catch (Exception ex)
                {
                    // The message is disposed before throwing, because the outer finally disposes
                    // only the client.
                    DisposeMail(bodyPart, mail);
                    throw new Exception(IniLiterals.Msg_ConnectFailure + Environment.NewLine
                        + IniLiterals.Msg_ConnectDetail + Environment.NewLine + ex.Message);
                }
                // Authentication runs only when both the ID and the password differ from NoEntry;
                // otherwise the mail is sent unauthenticated.
                if ((Form1.StrUsrId != IniLiterals.NoEntry) && (Form1.StrUsrPass != IniLiterals.NoEntry))
                {
                    try
                    {
                        await client.AuthenticateAsync(Form1.StrUsrId, Form1.StrUsrPass);
                    }
                    catch (Exception ex)
                    {
                        DisposeMail(bodyPart, mail);
                        throw new Exception(IniLiterals.Msg_AuthenticationFailure + Environment.NewLine
                            + IniLiterals.Msg_AuthenticationDetail + Environment.NewLine + ex.Message);
                    }
                }

                try
                {
                    await client.SendAsync(mail);
                }
                catch (Exception ex)
                {
                    DisposeMail(bodyPart, mail);
                    throw new Exception(IniLiterals.Msg_Invalid_Parameter + Environment.NewLine
                        + IniLiterals.Msg_InvalidParameterDetail + Environment.NewLine + ex.Message);
                }
                try
                {
                    // Passing true sends QUIT before closing. A failure here comes after the mail
                    // was sent, so it is not reported as an error.
                    await client.DisconnectAsync(true);
                }
                catch (Exception)
                {
                    // 送信済みのため、再送信(二重送信)にならないよう成功として扱う
                }
                finally
                {
                    // The message is disposed here on the success path. Each failure path disposes
                    // it in its own catch, so every path disposes it once.
                    DisposeMail(bodyPart, mail);
                }
            }
            finally
            {
                client.Dispose();
            }
        }

        // [1]-8-2: 送信メールの破棄
        private void DisposeMail(TextPart bodyPart, MimeMessage mail)
        {
            // Null checks let this run even if either object was never created.
            if (bodyPart != null) bodyPart.Dispose();
            if (mail != null) mail.Dispose();
        }

        // [1]-8-3: Ccの操作
        private void chkCc_CheckedChanged(object sender, EventArgs e)
        {
            // 送信先の表示を切り替える(送信時の宛先と同じ)
            if (this.chkCc.Checked == true)
            {
                // Keeps the displayed recipient equal to the address SendMail will use.
                this.linkLabel1.Text = Form1.StrUsrAddr;
            }
            else
            {
                this.linkLabel1.Text = Form1.StrToAddr;
            }
        }
    }
}
