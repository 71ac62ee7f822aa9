/*
 * Builds one SHA-256 fingerprint from three fixed files, the Hashes folder and the Check folder
 * manifest under a base path, then signs or verifies it with RSA over a SHA-1 digest. Signing and
 * verifying both recompute the fingerprint from disk, so any file change between them makes
 * verification fail.
 */
using System.IO;
using System.Security.Cryptography;

public sealed class DirectorySigner
{
	string _folder;

	#region Property

	/// <summary>
	/// папка с сертифицируемймы файлами
	/// </summary>
	/// <value>The folder.</value>
	public string BasePath
	{
		get { return _folder; }
		set { _folder = value; }
	}


	#endregion

	#region methods

	public DirectorySigner( string folder)
	{
		BasePath=folder;
	}

	
	public byte[] ComputeFingerprint()
	{
		string hashes=new DirectoryManifest(Path.Combine(BasePath,"Check")).ComputeManifestHashString();
		var hashFile1 = Path.Combine( BasePath, "File1").HashFileString();
		var hashFile2 = Path.Combine( BasePath, "File2").HashFileString();
		var hashFile3 = Path.Combine( BasePath, "File3").HashFileString();
		var hashDirs=Path.Combine( BasePath, "Hashes").HashDirectoryString();
		
		// The hex strings are joined in this fixed order; reordering them changes the fingerprint
		// and invalidates every existing signature.
		return  ( hashFile1 + hashFile2 + hashDirs + hashes + hashFile3 ).HashString();
	}

	public string FingerprintHash()
	{
		return ComputeFingerprint().ToHexString();
	}

	public string SignFingerprint( string keys)
	{
		using ( var csp = new RSACryptoServiceProvider ())
		{
			csp.FromXmlString (keys);
			return csp.SignData( ComputeFingerprint(), new SHA1CryptoServiceProvider ()).ToHexString();
		}
	}

	public bool VerifySignature( string signHex, string publicKey)
	{
		using ( var csp = new RSACryptoServiceProvider ())
		{
			csp.FromXmlString( publicKey);
			return csp.VerifyData( ComputeFingerprint(), new SHA1CryptoServiceProvider(), signHex.ExtractBytes());
		}
	}

	#endregion
}
