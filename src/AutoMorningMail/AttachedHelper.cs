/*
 * Loads an attachment image into memory, either from one fixed file (GetImage) or from a file
 * picked at random under a folder tree (GetRandomImage, which relies on the recursive
 * GetAllFiles). Both copy the whole file into a MemoryStream, rewind it to position 0 and close
 * the file before returning, so the caller gets a stream that no longer holds the file open.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace AutoMorningMail {
    /// <summary>
    /// 添付ファイルの取得方法を指定する
    /// </summary>
    public enum AttachedType {
        None,
        Camera,
        Picture
    }

    /// <summary>
    /// 添付ファイルの取得ヘルパー
    /// </summary>
    public static class AttachedHelper {
        /// <summary>
        /// 指定されたフォルダのファイルのうち1つをランダムで返す
        /// </summary>
        public static MemoryStream GetRandomImage(string path) {
            // Every file in the tree counts, whatever its extension, so a non-image file can be
            // picked as well.
            var files = GetAllFiles(path);
            if (files.Count == 0) {
                throw new ArgumentException("指定されたフォルダ内にファイルが見つかりませんでした。");
            }
            Random random = new Random();
            // The upper bound is exclusive, so with 3 files the index is 0, 1 or 2.
            int index = random.Next(0, files.Count);
            using (var fs = new FileStream(files[index], FileMode.Open, FileAccess.Read, FileShare.Read)) {
                // Capacity is preset to the file length, so the copy fills the buffer without
                // regrowing it.
                var memoryStream = new MemoryStream((int)fs.Length);
                fs.CopyTo(memoryStream);
                // Seek to the beginning of the memory stream.
                memoryStream.Seek(0, SeekOrigin.Begin);
                return memoryStream;
            }
        }

        /// <summary>
        /// ファイルパスを指定して返す
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        public static MemoryStream GetImage(string path) {
            // パスが指定されていない場合は例外
            if (string.IsNullOrEmpty(path)) {
                // Both null and empty paths land here, while a missing path or a directory fails
                // the next check instead.
                throw new ArgumentException("パスが指定されていません。");
            }
            // パスがファイルでない場合は例外
            if (!File.Exists(path)) {
                throw new ArgumentException("指定されたパスがファイルではありません。" + path);
            }
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                MemoryStream memoryStream = new MemoryStream((int)fs.Length);
                fs.CopyTo(memoryStream);
                // Seek to the beginning of the memory stream.
                memoryStream.Seek(0, SeekOrigin.Begin);
                return memoryStream;
            }
        }

        /// <summary>
        /// フォルダからサブフォルダを含めて再帰的にファイルを取得し、リストで返す
        /// </summary>
        public static List<string> GetAllFiles(string directoryPath) {
            if (!directoryPath.EndsWith("\\")) { directoryPath += @"\"; }
            // フルパスで格納されている
            List<string> files = new List<string>();
            // 親フォルダのファイル
            files.AddRange(Directory.GetFiles(directoryPath));
            // The order is depth-first: this folder's own files come first, then each subfolder's
            // files in the order GetDirectories returns them.
            var directories = Directory.GetDirectories(directoryPath);
            // 子フォルダ分繰り返す
            foreach (var directory in directories) {
                // 再帰的に子フォルダを探索する
                files.AddRange(GetAllFiles(directory));
            }
            return files;
        }
    }
}
