/*
 * Encrypts and decrypts strings with Rijndael under a key and IV derived on every call from a
 * fixed password and salt via Rfc2898DeriveBytes with 1000 iterations. EncryptString turns UTF-8
 * bytes into Base64 ciphertext and DecryptString reverses it; identical derivation on both sides
 * lets the two round-trip. AlveriaProject.Load uses DecryptString for files that do not parse as
 * plain JSON.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Alveria
{
    public class Encrypt
    {
        /// <summary>
        /// パスワード
        /// </summary>
        private static readonly string Password = "PLACEHOLDER_PASSWORD";

        /// <summary>
        /// ソルト
        /// </summary>
        private static readonly string Salt = "PLACEHOLDER_SALT";

        //暗号化
        public static string EncryptString(string sourceString)
        {
            // RijndaelManaged defaults to a 256-bit key, 128-bit block, CBC mode and PKCS7
            // padding, so the derivation below yields 32 key bytes and 16 IV bytes.
            var rij = new RijndaelManaged();
            byte[] key;
            byte[] iv;
            GenerateKeyFromPassword(rij.KeySize, out key, rij.BlockSize, out iv);
            rij.Key = key;
            rij.IV = iv;

            //文字列をバイト型配列に変換する
            byte[] strBytes = Encoding.UTF8.GetBytes(sourceString);

            //対象バイト型配列を暗号化する
            System.Security.Cryptography.ICryptoTransform encryptor = rij.CreateEncryptor();
            byte[] encBytes = encryptor.TransformFinalBlock(strBytes, 0, strBytes.Length);
            encryptor.Dispose();

            //暗号化したバイト型配列を文字列に変換して返す
            return Convert.ToBase64String(encBytes);

        }

        //復号化
        public static string DecryptString(string sourceString)
        {
            // Same derivation as encryption, so only text produced by EncryptString decrypts
            // correctly.
            var rij = new RijndaelManaged();
            byte[] key;
            byte[] iv;
            GenerateKeyFromPassword(rij.KeySize, out key, rij.BlockSize, out iv);
            rij.Key = key;
            rij.IV = iv;

            //文字列をバイト型配列に戻す
            byte[] strBytes = Convert.FromBase64String(sourceString);

            //対象バイト型配列を復号化する
            System.Security.Cryptography.ICryptoTransform encryptor = rij.CreateDecryptor();

            try
            {
                byte[] encBytes = encryptor.TransformFinalBlock(strBytes, 0, strBytes.Length);

                //復号化したバイト型配列を文字列に変換して返す
                return Encoding.UTF8.GetString(encBytes);
            }
            catch
            {
                // A wrong key, bad padding or corrupt data gives an empty string instead of an
                // exception.
                return "";
            }
            finally
            {
                encryptor.Dispose();
            }
        }

        /// <summary>
        /// Saltを使用してパスワードから共有キーと初期化ベクタを生成
        /// </summary>
        /// <param name="keySize">共有キーのサイズ（ビット）</param>
        /// <param name="key">共有キー</param>
        /// <param name="blockSize">初期化ベクタのサイズ（ビット）</param>
        /// <param name="iv">初期化ベクタ</param>
        private static void GenerateKeyFromPassword(int keySize, out byte[] key,
            int blockSize, out byte[] iv)
        {
            //パスワードから共有キーと初期化ベクタを作成
            //saltを使用
            byte[] salt = System.Text.Encoding.UTF8.GetBytes(Salt);
            // The same password, salt and iteration count always produce the same byte stream.
            var deriveBytes = new Rfc2898DeriveBytes(Password, salt);
            //反復処理回数を指定する既定値は1000
            deriveBytes.IterationCount = 1000;

            //共有キーと初期化ベクタを生成する
            key = deriveBytes.GetBytes(keySize / 8);
            // The IV is the bytes that follow the key in the stream, so swapping these two calls
            // would change both values.
            iv = deriveBytes.GetBytes(blockSize / 8);
        }

    }
}
