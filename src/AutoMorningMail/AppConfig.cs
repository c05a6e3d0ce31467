using System;
using System.Collections.Generic;

namespace AutoMorningMail {
    /// <summary>
    /// アプリケーション設定を保持するクラス
    /// </summary>
    [Serializable]
    public class AppConfig {
        /// <summary>
        /// 最終実行時間
        /// </summary>
        public DateTime LastRunTime { get; set; } = DateTime.Now;
        /// <summary>
        /// 送信者メールアドレス
        /// </summary>
        public string SenderMail { get; set; } = "";
        /// <summary>
        /// 受信者メールアドレスリスト
        /// </summary>
        public List<string> ReceiverMails { get; set; } = new List<string>();
        /// <summary>
        /// PCを起動してから何分後に実行するか
        /// </summary>
        public int ExecMinutes { get; set; } = 60;
        /// <summary>
        /// 起動時の最小化設定
        /// </summary>
        public bool Minimize { get; set; } = true;
        /// <summary>
        /// スリープからの復帰を要求するか
        /// </summary>
        public bool WakeToRun { get; set; } = true;
        /// <summary>
        /// 添付の設定タイプ
        /// </summary>
        public AttachedType AttachedType { get; set; } = AttachedType.None;
        /// <summary>
        /// ピクチャの添付をランダムにするか
        /// </summary>
        public bool AttachedPictureRandom { get; set; } = true;
        /// <summary>
        /// ピクチャの固定のファイルパス
        /// </summary>
        public string AttachedPicturePath { get; set; } = "";
        /// <summary>
        /// ピクチャ添付時のディレクトリパス
        /// </summary>
        public string AttachedDirectoryPath { get; set; } = "";
    }
}
