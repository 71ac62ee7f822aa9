/*
 * Checks the working folder's signature against a public key read from resources and starts the
 * player only on a match; any exception ends silently.
 */
using System;
using System.IO;
using System.Diagnostics;

internal static class LicenseChecker
{
	static void Main()
	{
		var crypter    = new DirectorySigner( Environment.CurrentDirectory);
		try
		{
			if( crypter.VerifySignature( File.ReadAllText( "signature.sign"), StringResources.GetLocalizedString()))
				Process.Start( "AvAPlayer.exe");
		}
		catch
		{
		}
	}
}
