/*
 * Lists the top-level files of a folder with their names and sizes, then hashes that list together
 * with each file's last 120 bytes, so a change to any name, size or file tail changes the SHA-256
 * result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public sealed class DirectoryManifest
{
	List<FileEntry> _files;
	
	public DirectoryManifest( string path="")
	{
		Files=new List<FileEntry>();
		if (Directory.Exists( path))
			LoadFiles(path);
	}
	
	/// <summary>
	/// Returns the final 120 bytes as dash-separated hex; for a shorter file reading starts at 0
	/// and the unread part of the buffer stays zero.
	/// </summary>
	static string FileEnd(string fileName)
	{
		using( var stream = File.OpenRead(fileName))
		{
			var tail = new byte[120];
			stream.Position= Math.Max( 0, stream.Length - tail.Length);
			stream.Read( tail, 0, tail.Length);
			
			return BitConverter.ToString( tail);
		}
	}

	public List<FileEntry> Files
	{
		get { return _files; }
		set { _files = value; }
	}
	
	public void LoadFiles(string folder)
	{
		Files.Clear();
		
		foreach( var file in new DirectoryInfo( folder).GetFiles())
			Files.Add( new FileEntry{ Name=file.Name, FullName= file.FullName, Size= file.Length});
	}
	
	public byte[] ComputeManifestHash()
	{
		
		string manifest=string.Empty;
		
		foreach( var element in Files)
			manifest+=element.Name + element.Size + FileEnd(element.FullName);
		return SHA256.Create().ComputeHash( Encoding.UTF8.GetBytes(manifest));
	}
	
	public string ComputeManifestHashString()
	{
		return ComputeManifestHash().ToHexString();
	}
}
