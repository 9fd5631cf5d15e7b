/*
 * Hashing helpers: an incremental SHA-1 wrapper fed with UTF-8 strings, an 8-bit CRC over a byte
 * array, and an MD5 digest rendered as hex text.
 */
using System.Security.Cryptography;
using System.Text;

namespace DevExpress.Build.XamlResourceProcessing.XamlProcessors {
	class Sha1Adapter {
		private SHA1 hash = SHA1.Create();

		public void Update(string s) {
			// A null string is hashed as zero bytes, so Update(null) leaves the running digest
			// unchanged.
			byte[] data = s == null ? new byte[0] : Encoding.UTF8.GetBytes(s);
			hash.TransformBlock(data, 0, data.Length, null, 0);
		}

		public byte[] Finalize() {
			// The Hash property is only filled once the final block has been transformed.
			hash.TransformFinalBlock(new byte[0], 0, 0);
			return hash.Hash;
		}
	}

	static class Crc8 {
		public static byte Calc(byte[] data) {
			const int POLINOM = 0x31;
			byte result = 0xFF;
			for(int i = 0; i < data.Length; i++) {
				result ^= data[i];
				for(int b = 0; b < 8; b++) {
					// Shifts most significant bit first from a start value of 0xFF with no final
					// XOR; XamlProcessor uses it to checksum its four color-index bytes.
					result = (byte)(((result & 0x80) != 0) ? ((result << 1) ^ POLINOM) : (result << 1));
				}
			}
			return result;
		}
	}

	public static class HashHelper {
		public static string GetMD5Hash(string input) {
			MD5 md5 = System.Security.Cryptography.MD5.Create();
			byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
			byte[] hash = md5.ComputeHash(inputBytes);
			StringBuilder builder = new StringBuilder();
			for(int i = 0; i < hash.Length; i++) {
				// Two lowercase hex digits per byte turn the 16-byte digest into 32 characters,
				// the form compared against colorHashes.
				builder.Append(hash[i].ToString("x2"));
			}
			return builder.ToString();
		}
	}
}
