/*
 * Makes the readers and writers for the page files of an encrypted wiki location (one whose
 * folder holds the flag file .wikidataenc). Each file is encrypted on its own, in place, in this
 * format:
 *
 *   bytes  0-15  salt
 *   bytes 16-31  check value
 *   bytes 32-47  IV, random for each write
 *   bytes 48-    the text as UTF-8, AES-256 in CBC mode with PKCS7 padding
 *
 * Key and check value are the first 32 and the next 16 of 48 bytes that PBKDF2 (Rfc2898DeriveBytes,
 * HMAC-SHA256, 10000 iterations) derives from the password and the salt. A wrong password gives
 * another check value, so CreateDecrypterStream knows it when it opens the file. The salt is chosen
 * once per factory and the keys are kept per salt, so a location is not derived again for every page.
 * A reader decrypts the whole file into memory and the file is closed before it is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace Windows_Mobile_Wiki
{
	class CryptoStreamFactory
	{
		private const int SALT_LENGTH = 16;
		private const int KEY_LENGTH = 32;
		private const int CHECK_LENGTH = 16;
		private const int IV_LENGTH = 16;
		private const int HEADER_LENGTH = SALT_LENGTH + CHECK_LENGTH + IV_LENGTH;
		private const int ITERATIONS = 10000;

		private String password;
		private byte[] writeSalt = new byte[SALT_LENGTH];
		//Key followed by check value, for each salt met so far (keyed by the salt in base64)
		private Dictionary<String, byte[]> derivedKeys = new Dictionary<String, byte[]>();
		private RandomNumberGenerator random = RandomNumberGenerator.Create();
		private Aes aes = Aes.Create();

		private StreamWriter encryptWriter = null;
		//Readers still open, in the order they were opened
		private List<StreamReader> decryptors = new List<StreamReader>();

		public CryptoStreamFactory(String password)
		{
			this.password = password;
			random.GetBytes(writeSalt);
		}

		/// <summary>
		/// Forgets the password, the derived keys and the open readers
		/// </summary>
		public void Close()
		{
			password = null;
			derivedKeys.Clear();
			decryptors.Clear();
			aes.Clear();
		}

		/// <summary>
		/// Returns the key followed by the check value for the given salt
		/// </summary>
		private byte[] DeriveKeys(byte[] salt)
		{
			String saltname = Convert.ToBase64String(salt);
			if (!derivedKeys.ContainsKey(saltname))
			{
				Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, salt, ITERATIONS, HashAlgorithmName.SHA256);
				derivedKeys[saltname] = kdf.GetBytes(KEY_LENGTH + CHECK_LENGTH);
			}
			return derivedKeys[saltname];
		}

		private static byte[] Slice(byte[] source, int start, int length)
		{
			byte[] part = new byte[length];
			Array.Copy(source, start, part, 0, length);
			return part;
		}

		/// <summary>
		/// Creates or truncates the file and returns a writer whose text is stored encrypted.
		/// The caller finishes with CloseEncryptor rather than closing the writer.
		/// </summary>
		public StreamWriter CreateEncrypterStream(String path)
		{
			byte[] keys = DeriveKeys(writeSalt);
			byte[] iv = new byte[IV_LENGTH];
			random.GetBytes(iv);

			FileStream file = new FileStream(path, FileMode.Create);
			file.Write(writeSalt, 0, SALT_LENGTH);
			file.Write(keys, KEY_LENGTH, CHECK_LENGTH);
			file.Write(iv, 0, IV_LENGTH);
			CryptoStream cs = new CryptoStream(file, aes.CreateEncryptor(Slice(keys, 0, KEY_LENGTH), iv), CryptoStreamMode.Write);
			encryptWriter = new StreamWriter(cs);
			return encryptWriter;
		}

		/// <summary>
		/// Flushes the writer, writes the cipher's last block and closes the file
		/// </summary>
		public void CloseEncryptor()
		{
			//Closing the writer closes the CryptoStream, which finishes the cipher and closes the file
			encryptWriter.Close();
			encryptWriter = null;
		}

		/// <summary>
		/// Returns a reader of the decrypted text of a file
		/// </summary>
		/// <returns>null if the password is wrong or the file cannot be decrypted</returns>
		public StreamReader CreateDecrypterStream(String path)
		{
			byte[] data = File.ReadAllBytes(path);
			if (data.Length < HEADER_LENGTH)
			{
				return null;
			}
			byte[] keys = DeriveKeys(Slice(data, 0, SALT_LENGTH));
			for (int i = 0; i < CHECK_LENGTH; i++)
			{
				if (data[SALT_LENGTH + i] != keys[KEY_LENGTH + i])
				{
					return null;
				}
			}

			byte[] text;
			try
			{
				ICryptoTransform decryptor = aes.CreateDecryptor(Slice(keys, 0, KEY_LENGTH), Slice(data, SALT_LENGTH + CHECK_LENGTH, IV_LENGTH));
				text = decryptor.TransformFinalBlock(data, HEADER_LENGTH, data.Length - HEADER_LENGTH);
			}
			catch (CryptographicException)
			{
				return null;
			}
			StreamReader sr = new StreamReader(new MemoryStream(text));
			decryptors.Add(sr);
			return sr;
		}

		/// <summary>
		/// Closes the reader opened last. Readers that are open together (an inner page read
		/// while its outer page is still open) are closed inner-first.
		/// </summary>
		public void CloseDecryptor()
		{
			//Nothing is open when the last reader was a plain one, given after a wrong password
			if (decryptors.Count > 0)
			{
				decryptors[decryptors.Count - 1].Close();
				decryptors.RemoveAt(decryptors.Count - 1);
			}
		}

		/// <summary>
		/// Closes the given reader, also a plain one this factory did not make
		/// </summary>
		public void CloseDecryptor(StreamReader sr)
		{
			decryptors.Remove(sr);
			sr.Close();
		}
	}
}
