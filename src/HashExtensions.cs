/*
 * Extension helpers that hash strings, files and folders, defaulting to SHA-256 through SHA256Cng,
 * and convert between bytes and lowercase hex.
 */
using System;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public static class HashExtensions
{
	public static byte[] HashString<T>(this string source) where T : HashAlgorithm, new()
	{
		return new T().ComputeHash(Encoding.UTF8.GetBytes(source));
	}

	public static byte[] HashString(this string source)
	{
		return source.HashString<SHA256Cng>();
	}

	public static string DoubleHash(this string str)
	{
		return str.HashString().ToHexString();
	}

	public static byte[] HashFile<T>(this string fileName) where T : HashAlgorithm, new()
	{
		return new T().ComputeHash(File.ReadAllBytes(fileName));
	}

	public static string HashFileString<T>(this string fileName) where T : HashAlgorithm, new()
	{
		return fileName.HashFile<T>().ToHexString();
	}

	public static byte[] HashFile(this string fileName)
	{
		return fileName.HashFile<SHA256Cng>();
	}

	public static string HashFileString(this string fileName)
	{
		return fileName.HashFile().ToHexString();
	}

	public static byte[] HashDirectory<T>(this string path) where T : HashAlgorithm, new()
	{
		string str = string.Empty;
		// Only top-level files are read; each adds its hex hash followed by its bare name, and the
		// joined text is hashed with SHA256Cng whatever T is.
		foreach (string file in Directory.GetFiles(path))
			str += file.HashFileString<T>() + Path.GetFileName(file);
		return str.HashString();
	}

	public static byte[] HashDirectory(this string path)
	{
		return path.HashDirectory<SHA256Cng>();
	}

	public static string HashDirectoryString(this string path)
	{
		return path.HashDirectory().ToHexString();
	}

	/// <summary>
	/// Parses two hex digits per byte, so "0aff" gives {0x0A, 0xFF}; an odd-length string makes the
	/// last Substring throw.
	/// </summary>
	public static byte[] ExtractBytes(this string str)
	{
		return Enumerable.Range(0, str.Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(str.Substring(x, 2), 16)).ToArray();
	}

	public static string ToHexString(this byte[] source)
	{
		// For example {0x0A, 0xFF} becomes "0A-FF" from BitConverter, then "0aff".
		return BitConverter.ToString(source).Replace("-", string.Empty).ToLower();
	}
}
