using System;
using System.Collections.Generic;
using System.IO;
using MimeKit;

namespace AutoMorningMail.Tests
{
    // SMTPスタンドイン(stubs/smtp)が受け取ったメールを読む。ポートとフォルダはテストコマンドが環境変数で渡す
    internal static class Mailbox
    {
        /// <summary>
        /// int.Parse throws if the test command did not set the variable.
        /// </summary>
        public static int Port(string name) => int.Parse(Environment.GetEnvironmentVariable(name + "_PORT"));

        // 受信したメールを読み出して消す
        public static List<MimeMessage> Take(string name)
        {
            var messages = new List<MimeMessage>();
            string folder = Path.Combine(Environment.GetEnvironmentVariable(name + "_MAILDIR"), "new");
            foreach (string file in Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0])
            {
                messages.Add(MimeMessage.Load(file));
                // Deleting each file means the next Take sees only mail that arrives later.
                File.Delete(file);
            }
            return messages;
        }
    }
}
