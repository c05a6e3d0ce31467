using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using MimeKit;
using Xunit;

namespace AutoMorningMail.Tests
{
    // 画像を添付したメールの送信: 宛先は暗黙のTLSのSMTPスタンドイン(SMTPS_PORT)
    public class AttachmentTests
    {
        /// <summary>
        /// Each call gets a fresh folder under the temp path with a GUID name, so tests never see
        /// each other's files.
        /// </summary>
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void SendsPicturesToSeveralRecipientsOverTls()
        {
            string folder = NewFolder();
            string fixedFile = Path.Combine(folder, "fixed.jpg");
            File.WriteAllBytes(fixedFile, new byte[] { 1, 2, 3 });
            string pictures = Path.Combine(folder, "pictures");
            Directory.CreateDirectory(Path.Combine(pictures, "sub"));
            File.WriteAllBytes(Path.Combine(pictures, "a.jpg"), new byte[] { 4, 5 });
            File.WriteAllBytes(Path.Combine(pictures, "sub", "b.jpg"), new byte[] { 6, 7, 8, 9 });
            // GetRandomImage may pick a.jpg or sub/b.jpg, so the check further down accepts either
            // set of bytes.
            var attached = new List<MemoryStream> { AttachedHelper.GetImage(fixedFile), AttachedHelper.GetRandomImage(pictures) };

            // スタンドインの自己署名証明書を受け入れる
            ServicePointManager.ServerCertificateValidationCallback = (s, c, ch, e) => true;
            EMailHelper.Host = "127.0.0.1";
            EMailHelper.Port = Mailbox.Port("SMTPS");
            // Emptying the mailbox first means the later Assert.Single counts only this send.
            Mailbox.Take("SMTPS");
            // アカウント名を省くと送信者アドレス(SMTP_USER)で認証する
            EMailHelper.Send(Environment.GetEnvironmentVariable("SMTP_USER"), new List<string> { "boss@example.org", "team@example.org" },
                "朝の写真", "本日の写真です", attached, null, Environment.GetEnvironmentVariable("SMTP_PASS"));

            MimeMessage mail = Assert.Single(Mailbox.Take("SMTPS"));
            Assert.Equal(new[] { "boss@example.org", "team@example.org" }, mail.To.Mailboxes.Select(m => m.Address));
            // The sender passed was SMTP_USER, so this assertion holds only when the environment
            // sets SMTP_USER to this address.
            Assert.Equal("taro@example.org", Assert.Single(mail.From.Mailboxes).Address);
            Assert.Equal("朝の写真", mail.Subject);
            // TrimEnd drops any line break added after the body text.
            Assert.Equal("本日の写真です", mail.TextBody.TrimEnd());
            var parts = mail.Attachments.Cast<MimePart>().ToList();
            Assert.Equal(2, parts.Count);
            Assert.All(parts, p => Assert.EndsWith(".jpg", p.FileName));
            // DecodeTo undoes the part's transfer encoding, giving back the raw bytes that were
            // written.
            var bytes = parts.Select(p => { var m = new MemoryStream(); p.Content.DecodeTo(m); return m.ToArray(); }).ToList();
            // Attachments keep the order of the list, so the fixed file comes first.
            Assert.Equal(new byte[] { 1, 2, 3 }, bytes[0]);
            Assert.Contains(bytes[1], new[] { new byte[] { 4, 5 }, new byte[] { 6, 7, 8, 9 } });
        }

        [Fact]
        public void PictureErrorsAndFolderOrder()
        {
            string folder = NewFolder();
            // GetImage rejects an empty path and a folder path. GetRandomImage rejects a folder
            // that has no files.
            Assert.Throws<ArgumentException>(() => AttachedHelper.GetImage(""));
            Assert.Throws<ArgumentException>(() => AttachedHelper.GetImage(folder));
            Assert.Throws<ArgumentException>(() => AttachedHelper.GetRandomImage(folder));

            Directory.CreateDirectory(Path.Combine(folder, "a"));
            File.WriteAllBytes(Path.Combine(folder, "a", "sub.jpg"), new byte[] { 1 });
            File.WriteAllBytes(Path.Combine(folder, "z.jpg"), new byte[] { 2 });
            List<string> files = AttachedHelper.GetAllFiles(folder);
            Assert.Equal(2, files.Count);
            // Files directly in the folder come first, so z.jpg precedes a/sub.jpg even though "a"
            // sorts before "z".
            Assert.EndsWith("z.jpg", files[0]);
            Assert.EndsWith("sub.jpg", files[1]);
        }
    }
}
