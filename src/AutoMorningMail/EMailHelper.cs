/*
 * Sends one plain-text mail over SMTP with MailKit, attaching in-memory images. Send connects to
 * the static Host and Port with SSL from the start, logs in, builds a MimeMessage addressed to
 * every receiver, sends it and then disposes the attachment streams it was given. Host and Port
 * are shared static settings, so changing them affects every later Send.
 */
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using System.IO;
using System;
using System.Collections.Generic;

namespace AutoMorningMail {
    /// <summary>
    /// メール送信のヘルパー
    /// </summary>
    public static class EMailHelper {
        /// <summary>
        /// 送信サーバーのホスト名
        /// </summary>
        public static string Host { get; set; } = "smtp.mail.yahoo.com";
        /// <summary>
        /// 送信サーバーのポート番号
        /// </summary>
        public static int Port { get; set; } = 465;

        /// <summary>
        /// メールを送信する
        /// </summary>
        /// <param name="senderMail">送信者メールアドレス</param>
        /// <param name="receiverMailList">送信先メールアドレスのリスト</param>
        /// <param name="subject">件名</param>
        /// <param name="body">本文</param>
        /// <param name="attachedMemoryStreams">添付するファイルのMemoryStreamのリスト</param>
        /// <param name="username">メールアカウント(送信者メールアドレスと異なる場合は指定する)</param>
        /// <param name="password">送信用パスワード</param>
        public static void Send(string senderMail, List<string> receiverMailList, string subject, string body,
            List<MemoryStream> attachedMemoryStreams, string username, string password) {

            using (SmtpClient client = new SmtpClient()) {
                client.Connect(Host, Port, true);
                // When username is null or empty, the sender address doubles as the login name.
                client.Authenticate(string.IsNullOrEmpty(username) ? senderMail : username, password);

                // 平文テキストメールの作成
                MimeMessage mail = new MimeMessage();
                mail.To.AddRange(receiverMailList.ConvertAll(x => new MailboxAddress("", x)));
                mail.From.Add(new MailboxAddress("", senderMail));
                mail.Subject = subject;

                var bodyBuilder = new BodyBuilder();
                bodyBuilder.TextBody = body;
                // The null-conditional check makes a null or empty list mean no attachments rather
                // than an error.
                if (attachedMemoryStreams?.Count > 0) {
                    //添付ファイルの数だけ繰り返し
                    foreach (var memoryStream in attachedMemoryStreams) {
                        // 添付に追加
                        bodyBuilder.Attachments.Add(Guid.NewGuid().ToString() + ".jpg", memoryStream);
                    }
                }
                // By this point every attachment has a new GUID name ending in .jpg, whatever the
                // stream actually holds.
                mail.Body = bodyBuilder.ToMessageBody();
                //送信
                client.Send(mail);

                if (attachedMemoryStreams?.Count > 0) {
                    //添付ファイルの数だけ繰り返し
                    foreach (var memoryStream in attachedMemoryStreams) {
                        // Send takes ownership of the streams, so streams from the AttachedHelper
                        // loaders must not be used by the caller after it returns.
                        memoryStream.Dispose();
                    }
                }
            }
        }
    }
}
