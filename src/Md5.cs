using System.Security.Cryptography;
using System.Text;

/// <summary>
/// MD5 of a text, used for the score server's password and request hashes.
/// </summary>
public static class Md5 {
	
	/// <summary>
	/// Lowercase hex of the MD5 of the UTF-8 bytes of strToEncrypt.
	/// </summary>
	public static string Md5Sum (string strToEncrypt) {
		byte[] hashBytes = MD5.HashData (Encoding.UTF8.GetBytes (strToEncrypt));
		StringBuilder hashString = new StringBuilder ();
		foreach (byte b in hashBytes)
			hashString.Append (b.ToString ("x2"));
		return hashString.ToString ();
	}
}
