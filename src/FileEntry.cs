/// <summary>
/// Holds one file's short name, full path and byte length for a manifest.
/// </summary>
public sealed class FileEntry
{
	#region Property

	public string Name {
		get;
		set;
	}

	public string FullName {
		get;
		set;
	}

	public long Size {
		get;
		set;
	}

	#endregion
	
	#region Methods

	public FileEntry()
	{
		
	}

	#endregion
}
