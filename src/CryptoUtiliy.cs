/*
 * DES encryption and decryption of byte arrays and strings, all using the fixed IV strIV and a
 * caller-supplied key encoded as UTF-8. The string variants use UTF-8 for plaintext and Base64 for
 * ciphertext, so DecryptDES(string) reverses EncryptDES(string). Every method catches any
 * exception and returns its input unchanged, so a failed call hands back the original value.
 */
using System.IO;
using System.Text;
using System.Security.Cryptography;


public class CryptoUtiliy{

	/// <summary>
	/// Shared initialization vector for all four methods; DES needs it to encode to exactly 8
	/// bytes.
	/// </summary>
	public const string strIV = "IVHOLDER";

	public static byte[] EncryptDes(byte[] content, string strkey)
	{
		try
		{
			// The key must also encode to 8 bytes; any other length makes creating the encryptor
			// throw, and the input comes back as it is.
			var deskey = Encoding.UTF8.GetBytes(strkey);
			var desIv = Encoding.UTF8.GetBytes(strIV);
			
			// 创建des对象
			var des = new DESCryptoServiceProvider();
			// 创建内存流
			var result = new MemoryStream();
			
			// 创建加密流
			using (var stream = new CryptoStream(result, des.CreateEncryptor(deskey, desIv), CryptoStreamMode.Write))
			{
				// 加密DES
				stream.Write(content, 0, content.Length);
				// Writes the final padded block; under the default PKCS7 padding 16 bytes in give
				// 24 out.
				stream.FlushFinalBlock();
			}
			return result.ToArray();
		}
		catch (System.Exception)
		{
			return content;
		}
	}
	
	public static byte[] DecryptDES(byte[] content, string strKey)
	{
		try
		{
			var desIv = Encoding.UTF8.GetBytes(strIV);
			var deskey = Encoding.UTF8.GetBytes(strKey);
			
			// 创建des对象
			var des = new DESCryptoServiceProvider();
			// 创建内存流
			var result = new MemoryStream();
			
			// 创建解密流
			using (var stream = new CryptoStream(result, des.CreateDecryptor(deskey, desIv), CryptoStreamMode.Write))
			{
				// 解密DES
				stream.Write(content, 0, content.Length);
				// A wrong key or damaged data usually fails the padding check here, which lands in
				// the catch.
				stream.FlushFinalBlock();
			}
			return result.ToArray();
		}
		catch (System.Exception)
		{
			return content;
		}
	}

	public static string EncryptDES(string content, string strkey)
	{
		try
		{
			var deskey = Encoding.UTF8.GetBytes(strkey);
			var desIv = Encoding.UTF8.GetBytes(strIV);
			var contentBytes = Encoding.UTF8.GetBytes(content);
			
			// 创建des对象
			var des = new DESCryptoServiceProvider();
			// 创建内存流
			var result = new MemoryStream();
			
			// 创建加密流
			using (var stream = new CryptoStream(result, des.CreateEncryptor(deskey, desIv), CryptoStreamMode.Write))
			{
				// 加密DES
				stream.Write(contentBytes, 0, contentBytes.Length);
				stream.FlushFinalBlock();
			}
			return System.Convert.ToBase64String(result.ToArray());
		}
		catch (System.Exception)
		{
			return content;
		}
	}
	
	public static string DecryptDES(string content, string strKey)
	{
		try
		{
			// Input that is not valid Base64 throws here, so it is returned unchanged.
			var contentBytes = System.Convert.FromBase64String(content);
			var desIv = Encoding.UTF8.GetBytes(strIV);
			var deskey = Encoding.UTF8.GetBytes(strKey);
			
			// 创建des对象
			var des = new DESCryptoServiceProvider();
			// 创建内存流
			var result = new MemoryStream();
			
			// 创建解密流
			using (var stream = new CryptoStream(result, des.CreateDecryptor(deskey, desIv), CryptoStreamMode.Write))
			{
				// 解密DES
				stream.Write(contentBytes, 0, contentBytes.Length);
				stream.FlushFinalBlock();
			}
			return Encoding.UTF8.GetString(result.ToArray());
		}
		catch (System.Exception)
		{
			return content;
		}
	}

}
