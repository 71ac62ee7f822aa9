/*
 * Tests the directory signing, manifest and hash helpers against files in a fresh temp folder,
 * plus an end-to-end run of the launcher assembly under mono. The constructor seeds five
 * fingerprinted files whose content is their own relative path, and Dispose removes the folder.
 * Run starts a child process inside that folder and returns its exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using Xunit;

public sealed class JobTests : IDisposable
{
	/// <summary>
	/// Expected digest of "abc"; both DoubleHash on the string and HashFileString on a file holding
	/// "abc" must produce it.
	/// </summary>
	const string AbcSha256 = "ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad";
	/// <summary>
	/// The two entries in subfolders need Hashes and Check created before the constructor writes
	/// them.
	/// </summary>
	static readonly string[] Fingerprinted = { "File1", "File2", "File3", "Hashes/h", "Check/c" };

	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own random folder.
	/// </summary>
	readonly string _folder = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName());

	public JobTests()
	{
		Directory.CreateDirectory( Path.Combine( _folder, "Hashes"));
		Directory.CreateDirectory( Path.Combine( _folder, "Check"));
		foreach( var name in Fingerprinted)
			Write( name, name);
	}

	public void Dispose()
	{
		Directory.Delete( _folder, true);
	}

	void Write( string name, string text)
	{
		File.WriteAllText( Path.Combine( _folder, name), text);
	}

	int Run( string program, string arguments)
	{
		// The working directory makes relative paths such as signature.sign and marker resolve
		// inside the test folder. WaitForExit has no timeout, so a hung child blocks the test.
		using( var process = Process.Start( new ProcessStartInfo( program, arguments){ WorkingDirectory= _folder, UseShellExecute= false}))
		{
			process.WaitForExit();
			return process.ExitCode;
		}
	}

	[Fact]
	public void LauncherStartsNoPlayerWithoutTheShippedKeysSignature()
	{
		var signer = new DirectorySigner( _folder);
		using( var shipped = new RSACryptoServiceProvider())
		using( var key = new RSACryptoServiceProvider( 2048))
		{
			var shippedKey = StringResources.GetLocalizedString();
			shipped.FromXmlString( shippedKey);
			Assert.True( shipped.PublicOnly);
			// Signed with a freshly generated key, so verification against the shipped public key
			// must fail.
			var sign = signer.SignFingerprint( key.ToXmlString( true));
			Write( "signature.sign", sign);
			Assert.False( signer.VerifySignature( sign, shippedKey));
		}
		// If the launcher ever started this script, marker would appear in the folder.
		Write( "AvAPlayer.exe", "#!/bin/sh\ntouch marker\n");
		Assert.Equal( 0, Run( "chmod", "+x AvAPlayer.exe"));
		var launcher = "\"" + typeof( DirectorySigner).Assembly.Location + "\"";

		// The launcher runs once with the foreign signature present and once with none. Both runs
		// must exit 0, and neither may leave marker.
		Assert.Equal( 0, Run( "mono", launcher));
		File.Delete( Path.Combine( _folder, "signature.sign"));
		Assert.Equal( 0, Run( "mono", launcher));
		Assert.False( File.Exists( Path.Combine( _folder, "marker")));
	}

	[Fact]
	public void FingerprintChangesWithEachFingerprintedFile()
	{
		var signer = new DirectorySigner( _folder);
		Assert.Equal( signer.FingerprintHash(), signer.FingerprintHash());
		foreach( var name in Fingerprinted)
		{
			var before = signer.FingerprintHash();
			Write( name, name.ToUpper());
			Assert.NotEqual( before, signer.FingerprintHash());
		}
		File.Delete( Path.Combine( _folder, "File1"));
		// A missing fingerprinted file makes the fingerprint throw instead of being skipped.
		Assert.Throws<FileNotFoundException>( () => signer.ComputeFingerprint());
	}

	[Fact]
	public void SignatureVerifiesOnlyForTheSignedFolderAndKey()
	{
		var signer = new DirectorySigner( _folder);
		using( var key = new RSACryptoServiceProvider( 2048))
		using( var other = new RSACryptoServiceProvider( 2048))
		{
			var sign = signer.SignFingerprint( key.ToXmlString( true));
			Assert.True( signer.VerifySignature( sign, key.ToXmlString( false)));
			Assert.False( signer.VerifySignature( sign, other.ToXmlString( false)));
			// Changing file content after signing breaks verification, so the signature covers the
			// fingerprint of the files and not only the key.
			Write( "File2", "changed");
			Assert.False( signer.VerifySignature( sign, key.ToXmlString( false)));
		}
	}

	[Fact]
	public void ManifestListsFilesAndHashesTheirEnds()
	{
		var check = Path.Combine( _folder, "Check");
		var manifest = new DirectoryManifest( check);
		var entry = Assert.Single( manifest.Files);
		Assert.Equal( "c", entry.Name);
		Assert.Equal( 7, entry.Size);
		// A folder that does not exist gives an empty list rather than an exception.
		Assert.Empty( new DirectoryManifest( Path.Combine( _folder, "none")).Files);

		Write( "Check/c", new string( 'a', 200));
		manifest.LoadFiles( check);
		var before = manifest.ComputeManifestHashString();
		// Only the last of 200 bytes changes, and LoadFiles is not called again. The hash still
		// differs, so content is read when the hash is computed.
		Write( "Check/c", new string( 'a', 199) + "b");
		Assert.NotEqual( before, manifest.ComputeManifestHashString());
	}

	[Fact]
	public void HashHelpersGiveKnownDigests()
	{
		Write( "File1", "abc");
		Assert.Equal( AbcSha256, "abc".DoubleHash());
		Assert.Equal( AbcSha256, Path.Combine( _folder, "File1").HashFileString());
		Assert.Equal( "a9993e364706816aba3e25717850c26c9cd0d89d", "abc".HashString<SHA1Managed>().ToHexString());
		// The round trip covers a zero byte, a single-digit nibble and 0xFF.
		var bytes = new byte[]{ 0, 15, 171, 255};
		Assert.Equal( bytes, bytes.ToHexString().ExtractBytes());
	}
}
