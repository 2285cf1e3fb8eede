using System;
using System.Security.Cryptography;
using System.Text;

namespace BRITEVIA
{
	/// <summary>
	/// The data file's cipher. Every name and value is stored as encryptA gives it: AES with a
	/// fixed key and IV, written as Base64 so it is safe inside XML text and attributes. The same
	/// plain text always gives the same cipher text, so a stored name is found by encrypting the
	/// name that is looked for.
	/// </summary>
	public class Encrypt
	{
		private static readonly byte[] key = new SHA256Managed().ComputeHash(Encoding.UTF8.GetBytes("BRITEVIA"));
		private static readonly byte[] iv = new MD5CryptoServiceProvider().ComputeHash(key);

		public string encryptA(string plain)
		{
			return Convert.ToBase64String(run(aes().CreateEncryptor(), Encoding.UTF8.GetBytes(plain)));
		}

		public string decryptA(string cipher)
		{
			return Encoding.UTF8.GetString(run(aes().CreateDecryptor(), Convert.FromBase64String(cipher)));
		}

		/// <summary>
		/// Turns a code from 32 to 253 into one printable character, '!' to '~', of a generated
		/// password.
		/// </summary>
		public char crypto(int code)
		{
			return (char)('!' + code % 94);
		}

		private static Aes aes()
		{
			Aes a = Aes.Create();
			a.Key = key;
			a.IV = iv;
			return a;
		}

		private static byte[] run(ICryptoTransform transform, byte[] data)
		{
			using (transform)
			{
				return transform.TransformFinalBlock(data, 0, data.Length);
			}
		}
	}
}
