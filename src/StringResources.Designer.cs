[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class StringResources
{
	private static global::System.Resources.ResourceManager resourceMan;
	private static global::System.Globalization.CultureInfo resourceCulture;
	
	[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
	internal StringResources()
	{
	}
	
	/// <summary>
	///   Returns the cached ResourceManager instance used by this class.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	internal static global::System.Resources.ResourceManager GetResourceManager()
	{
		if ((resourceMan == null))
		{
			resourceMan = new global::System.Resources.ResourceManager("AvAPlayerLuncher.Properties.Resources", typeof(StringResources).Assembly);
		}
		return resourceMan;
	}
	
	/// <summary>
	///   Returns the culture used for resource lookups.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	internal static global::System.Globalization.CultureInfo GetCulture()
	{
		return resourceCulture;
	}
	
	/// <summary>
	///   Overrides the current thread's CurrentUICulture property for all
	///   resource lookups using this strongly typed resource class.
	/// </summary>
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	internal static void SetCulture(global::System.Globalization.CultureInfo value)
	{
		resourceCulture = value;
	}
	
	/// <summary>
	///   Looks up the RSA public key used to verify the signature.
	/// </summary>
	internal static string GetLocalizedString()
	{
		return GetResourceManager().GetString("LickDirPublicKey", resourceCulture);
	}
}
